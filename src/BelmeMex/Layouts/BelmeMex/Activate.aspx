<%@ Page Language="C#" Inherits="BelmeMex.Layouts.BelmeMex.Activate, BelmeMex" %>
<!DOCTYPE html>
<html>
<head><title>DocuSign activation</title></head>
<body>
    <p><%= Response.StatusCode == 200 ? "The DocuSign API password is stored for this site." : HttpUtility.HtmlEncode(Response.StatusCode + " " + Response.StatusDescription) %></p>
</body>
</html>

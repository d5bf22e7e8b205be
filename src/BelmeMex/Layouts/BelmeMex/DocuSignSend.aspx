<%@ Page Language="C#" Inherits="BelmeMex.Layouts.BelmeMex.DocuSignSend, BelmeMex" %>
<!DOCTYPE html>
<html>
<head>
    <title>DocuSign</title>
    <script type="text/javascript" src="docusign.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <iframe id="DocuSignIFrame" runat="server" style="width:100%;height:90vh;border:0"></iframe>
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="EvbeZa.Layouts.BelmeMex.DocusignConnector, BelmeMex" %>
<%@ Register TagPrefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%@ Register TagPrefix="wssuc" TagName="InputFormSection" Src="InputFormSection.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DocuSign for this library</title></head>
<body>
    <form id="form1" runat="server">
        <wssuc:InputFormSection ID="ifsNew" runat="server" />
        <asp:Label ID="txtErr" runat="server" ForeColor="Red" />
        <p><SharePoint:InputFormCheckBox ID="DoDocusign" runat="server" Text="Enable DocuSign for this library" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSave_Click" />
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="BelmeMex.Layouts.BelmeMex.DocuSignLogin, BelmeMex" %>
<!DOCTYPE html>
<html>
<head>
    <title>DocuSign login</title>
    <script type="text/javascript" src="docusign.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Log in to DocuSign</h2>
        <asp:Label ID="errorMessage" runat="server" ForeColor="Red" Visible="false" />
        <div style="display:<%= ShowAccountSelectionDialog ? "none" : "block" %>">
            <p>Email <asp:TextBox ID="dsLogin" runat="server" />
                <asp:RequiredFieldValidator ID="EmailRequired" runat="server" ControlToValidate="dsLogin" ErrorMessage="Email is required." Display="Dynamic" />
                <asp:RegularExpressionValidator ID="EmailFormat" runat="server" ControlToValidate="dsLogin" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Enter a valid email." Display="Dynamic" /></p>
            <p>Password <asp:TextBox ID="dsPassword" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="PasswordRequired" runat="server" ControlToValidate="dsPassword" ErrorMessage="Password is required." Display="Dynamic" /></p>
            <asp:Button ID="saveButton" runat="server" Text="Log in" OnClick="OnSaveLoginClick" />
            <button id="loginCancelButton" runat="server" type="submit" causesvalidation="false" onserverclick="OnCancelLoginClick">Cancel</button>
            <p><asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="OnProvisionClick">Create a new DocuSign account</asp:LinkButton></p>
        </div>
        <div style="display:<%= ShowAccountSelectionDialog ? "block" : "none" %>">
            <p>Your login belongs to several DocuSign accounts. Choose one:</p>
            <select id="accountSelectionList" runat="server"></select>
            <asp:Button ID="saveSelButton" runat="server" Text="Use this account" CausesValidation="false" OnClick="OnSaveLoginSelectionClick" />
        </div>
        <button id="loginCloseButton" runat="server" type="submit" causesvalidation="false" onserverclick="OnCloseLoginClick">Close</button>
    </form>
</body>
</html>

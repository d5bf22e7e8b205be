<%@ Page Language="C#" Inherits="BelmeMex.Layouts.BelmeMex.DocuSignProvision, BelmeMex" %>
<!DOCTYPE html>
<html>
<head>
    <title>New DocuSign account</title>
    <script type="text/javascript" src="docusign.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Create a DocuSign account</h2>
        <asp:Panel ID="errorMessagePanel" runat="server"><asp:Label ID="errorMessage" runat="server" ForeColor="Red" /></asp:Panel>
        <p>Company <asp:TextBox ID="dsCompanyNameProv" runat="server" />
            <asp:RequiredFieldValidator ID="CompanyNameRequired" runat="server" ControlToValidate="dsCompanyNameProv" ErrorMessage="Company name is required." Display="Dynamic" /></p>
        <p>First name <asp:TextBox ID="dsFirstNameProv" runat="server" />
            <asp:RequiredFieldValidator ID="FirstNameRequired" runat="server" ControlToValidate="dsFirstNameProv" ErrorMessage="First name is required." Display="Dynamic" /></p>
        <p>Last name <asp:TextBox ID="dsLastNameProv" runat="server" />
            <asp:RequiredFieldValidator ID="LastNameRequired" runat="server" ControlToValidate="dsLastNameProv" ErrorMessage="Last name is required." Display="Dynamic" /></p>
        <p>Email <asp:TextBox ID="dsEmailProv" runat="server" />
            <asp:RequiredFieldValidator ID="EmailRequiredProv" runat="server" ControlToValidate="dsEmailProv" ErrorMessage="Email is required." Display="Dynamic" />
            <asp:RegularExpressionValidator ID="EmailFormatProv" runat="server" ControlToValidate="dsEmailProv" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Enter a valid email." Display="Dynamic" /></p>
        <p>Password <asp:TextBox ID="dsPasswordProv" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="PasswordRequiredProv" runat="server" ControlToValidate="dsPasswordProv" ErrorMessage="Password is required." Display="Dynamic" />
            <asp:RegularExpressionValidator ID="PasswordRegex" runat="server" ControlToValidate="dsPasswordProv" ValidationExpression="^.{6,}$" ErrorMessage="The password needs at least 6 characters." Display="Dynamic" /></p>
        <p>Confirm password <asp:TextBox ID="dsPasswordProv2" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="Password2RequiredProv" runat="server" ControlToValidate="dsPasswordProv2" ErrorMessage="Confirm the password." Display="Dynamic" />
            <asp:CompareValidator ID="PasswordCompare" runat="server" ControlToValidate="dsPasswordProv2" ControlToCompare="dsPasswordProv" ErrorMessage="The passwords do not match." Display="Dynamic" /></p>
        <asp:Button ID="saveButton" runat="server" Text="Create account" OnClick="OnSaveClick" />
        <button id="cancelButton" runat="server" type="submit" causesvalidation="false" onserverclick="OnCancelClick">Cancel</button>
        <button id="provisioningCloseButton" runat="server" type="submit" causesvalidation="false" onserverclick="OnCloseClick">Close</button>
        <p><asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="OnExistingClick">I already have a DocuSign account</asp:LinkButton></p>
    </form>
</body>
</html>

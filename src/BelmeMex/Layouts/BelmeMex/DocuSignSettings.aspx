<%@ Page Language="C#" Inherits="BelmeMex.Layouts.BelmeMex.DocuSignSettings, BelmeMex" %>
<!DOCTYPE html>
<html>
<head>
    <title>DocuSign settings</title>
    <script type="text/javascript" src="docusign.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h2>DocuSign settings</h2>
        <asp:Label ID="errorMessage" runat="server" ForeColor="Red" Visible="false" />

        <h3>DocuSign account</h3>
        <p>Administrator email: <asp:Label ID="dsAdminEmail" runat="server" /></p>
        <details <%= ShowLoginDialog ? "open" : "" %>>
            <summary>Log in with a DocuSign account</summary>
            <p>Email <asp:TextBox ID="dsLoginSettings" runat="server" />
                <asp:RequiredFieldValidator ID="EmailRequired" runat="server" ControlToValidate="dsLoginSettings" ValidationGroup="login" ErrorMessage="Email is required." Display="Dynamic" />
                <asp:RegularExpressionValidator ID="EmailFormat" runat="server" ControlToValidate="dsLoginSettings" ValidationGroup="login" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Enter a valid email." Display="Dynamic" /></p>
            <p>Password <asp:TextBox ID="dsPasswordSettings" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="PasswordRequired" runat="server" ControlToValidate="dsPasswordSettings" ValidationGroup="login" ErrorMessage="Password is required." Display="Dynamic" /></p>
            <p><input type="checkbox" id="dsResetDSAccount" runat="server" /> Reset the DocuSign account
                <asp:CheckBox ID="dsRemoveDSStatusRecords" runat="server" Text="Remove the DocuSign status records" /></p>
            <asp:Button ID="saveButton" runat="server" Text="Log in" ValidationGroup="login" OnClick="OnSaveLoginClick" />
            <button id="loginSettingsCloseButton" runat="server" type="submit" causesvalidation="false" onserverclick="OnCancelClick">Close</button>
            <asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="OnProvisionClick">Create a new DocuSign account</asp:LinkButton>
        </details>
        <div style="display:<%= ShowAccountSelectionDialog ? "block" : "none" %>">
            <p>Your login belongs to several DocuSign accounts. Choose one:</p>
            <select id="accountSelectionSettingsList" runat="server"></select>
            <asp:Button ID="saveSelSettingsButton" runat="server" Text="Use this account" OnClick="OnSaveLoginSelectionClick" />
        </div>

        <h3>Environment</h3>
        <asp:DropDownList ID="dsSetDSEnv" runat="server" />
        <asp:Button ID="environmentSaveButton" runat="server" Text="Save" OnClick="OnSaveClick" />

        <h3>Proxy</h3>
        <p>Proxy URL <asp:TextBox ID="dsProxy" runat="server" /> User <asp:TextBox ID="dsProxyUserId" runat="server" />
            Password <asp:TextBox ID="dsProxyPassword" runat="server" TextMode="Password" />
            <asp:Button ID="ProxyHiddenButton" runat="server" Text="Save proxy" OnClick="OnSaveProxyClick" /></p>

        <h3>Certificate of completion</h3>
        <asp:CheckBox ID="dsIncludeCoC" runat="server" Text="Include the certificate of completion with the signed document" />
        <asp:Button ID="cocSaveButton" runat="server" Text="Save" OnClick="OnSaveClick" />

        <h3>DocuSign users</h3>
        <asp:CheckBox ID="dsUserCreationCheckbox" runat="server" Text="Create DocuSign users for SharePoint users automatically" />
        <asp:Button ID="UserCreationButton" runat="server" Text="Save" OnClick="OnSaveClick" />

        <h3>Signed documents</h3>
        <p>Storage: <asp:Label ID="DocStorageSetting" runat="server" /></p>
        <details <%= ShowDocumentStorageDialog ? "open" : "" %>>
            <summary>Change the storage location</summary>
            <asp:RadioButton ID="DocuSignFolder" runat="server" GroupName="storage" AutoPostBack="true" OnCheckedChanged="CustomLocation_CheckedChanged" Text="In a dedicated folder in the originating library" /><br />
            <asp:RadioButton ID="OriginalFolder" runat="server" GroupName="storage" AutoPostBack="true" OnCheckedChanged="CustomLocation_CheckedChanged" Text="In the folder of the original document" /><br />
            <asp:RadioButton ID="CustomLocation" runat="server" GroupName="storage" AutoPostBack="true" OnCheckedChanged="CustomLocation_CheckedChanged" Text="In a location I select now" />
            <asp:Panel ID="StorageWarningHeader" runat="server"><p>Choose a site, then a library or folder. Everyone who sends with DocuSign needs to be able to add documents there.</p></asp:Panel>
            <asp:Table ID="CustomLibrarySelectionTable" runat="server">
                <asp:TableRow>
                    <asp:TableCell>Site<br /><asp:ListBox ID="SiteList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SiteList_SelectedIndexChanged" /></asp:TableCell>
                    <asp:TableCell>Library or folder<br /><asp:ListBox ID="LibraryList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="LibraryList_SelectedIndexChanged" /></asp:TableCell>
                </asp:TableRow>
            </asp:Table>
            <button id="SaveDocsButton" runat="server" type="submit" onserverclick="OnSaveClick">Save</button>
            <asp:Button ID="storageCancelButton" runat="server" Text="Cancel" OnClick="OnCancelClick" />
        </details>

        <h3>Naming of signed documents</h3>
        <p>Naming: <asp:Label ID="dsNaming" runat="server" /></p>
        <asp:RadioButton ID="TimestampRadio" runat="server" GroupName="naming" /><br />
        <asp:RadioButton ID="RecipientsRadio" runat="server" GroupName="naming" /><br />
        <asp:RadioButton ID="SenderRadio" runat="server" GroupName="naming" /><br />
        <asp:Button ID="signedDocumentNamingSaveButton" runat="server" Text="Save" OnClick="OnSaveClick" />

        <h3>Versioning of signed documents</h3>
        <p>Versioning: <asp:Label ID="dsVersioning" runat="server" /></p>
        <asp:RadioButton ID="NewDocumentRadio" runat="server" GroupName="versioning" Text="New document" /><br />
        <asp:RadioButton ID="NewVersionRadio" runat="server" GroupName="versioning" Text="New version" /><br />
        <asp:Button ID="signedDocumentVersionSettingsSaveButton" runat="server" Text="Save" OnClick="OnSaveClick" />

        <p>Version <asp:Label ID="dsVersion" runat="server" /></p>
        <asp:CheckBox ID="secureStoreCheck" runat="server" style="display:none" />
        <asp:Button ID="ContinueToSharepointButton" runat="server" Text="Continue to SharePoint" OnClick="ContinueToSharepointButton_Click" />
        <asp:Button ID="configureCancelButton" runat="server" Text="Cancel" OnClick="ConfigureDialogCancel" />
    </form>
</body>
</html>

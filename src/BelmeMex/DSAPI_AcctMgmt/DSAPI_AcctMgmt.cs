namespace BelmeMex.DSAPI_AcctMgmt {
    using System.Xml.Serialization;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class CreditCardInformation {
        
        private string ccNumberField;
        
        private string ccExpirationMonthField;
        
        private string ccExpirationYearField;
        
        private string ccUserNameField;
        
        private string ccTypeField;

        public string ccNumber {
            get {
                return this.ccNumberField;
            }
            set {
                this.ccNumberField = value;
            }
        }

        public string ccExpirationMonth {
            get {
                return this.ccExpirationMonthField;
            }
            set {
                this.ccExpirationMonthField = value;
            }
        }

        public string ccExpirationYear {
            get {
                return this.ccExpirationYearField;
            }
            set {
                this.ccExpirationYearField = value;
            }
        }

        public string ccUserName {
            get {
                return this.ccUserNameField;
            }
            set {
                this.ccUserNameField = value;
            }
        }

        public string ccType {
            get {
                return this.ccTypeField;
            }
            set {
                this.ccTypeField = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class Signature {
        
        private string stampFontField;
        
        private SignatureType signatureTypeField;
        
        private string signatureNameField;
        
        private string signatureTextField;
        
        private Image signatureImageField;
        
        private string initialsTextField;
        
        private Image initialsImageField;
        
        private System.DateTime createdField;
        
        private System.DateTime adoptedField;
        
        private bool adoptedFieldSpecified;

        public string StampFont {
            get {
                return this.stampFontField;
            }
            set {
                this.stampFontField = value;
            }
        }

        public SignatureType SignatureType {
            get {
                return this.signatureTypeField;
            }
            set {
                this.signatureTypeField = value;
            }
        }

        public string SignatureName {
            get {
                return this.signatureNameField;
            }
            set {
                this.signatureNameField = value;
            }
        }

        public string SignatureText {
            get {
                return this.signatureTextField;
            }
            set {
                this.signatureTextField = value;
            }
        }

        public Image SignatureImage {
            get {
                return this.signatureImageField;
            }
            set {
                this.signatureImageField = value;
            }
        }

        public string InitialsText {
            get {
                return this.initialsTextField;
            }
            set {
                this.initialsTextField = value;
            }
        }

        public Image InitialsImage {
            get {
                return this.initialsImageField;
            }
            set {
                this.initialsImageField = value;
            }
        }

        public System.DateTime Created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }

        public System.DateTime Adopted {
            get {
                return this.adoptedField;
            }
            set {
                this.adoptedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdoptedSpecified {
            get {
                return this.adoptedFieldSpecified;
            }
            set {
                this.adoptedFieldSpecified = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class ChangePasswordArg {
        
        private string emailAddressField;
        
        private string oldPasswordField;
        
        private string newPasswordField;
        
        private string forgottenPasswordQuestionField;
        
        private string forgottenPasswordAnswerField;
        
        private string forgottenPasswordQuestion2Field;
        
        private string forgottenPasswordAnswer2Field;
        
        private string forgottenPasswordQuestion3Field;
        
        private string forgottenPasswordAnswer3Field;
        
        private string forgottenPasswordQuestion4Field;
        
        private string forgottenPasswordAnswer4Field;

        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }

        public string OldPassword {
            get {
                return this.oldPasswordField;
            }
            set {
                this.oldPasswordField = value;
            }
        }

        public string NewPassword {
            get {
                return this.newPasswordField;
            }
            set {
                this.newPasswordField = value;
            }
        }

        public string ForgottenPasswordQuestion {
            get {
                return this.forgottenPasswordQuestionField;
            }
            set {
                this.forgottenPasswordQuestionField = value;
            }
        }

        public string ForgottenPasswordAnswer {
            get {
                return this.forgottenPasswordAnswerField;
            }
            set {
                this.forgottenPasswordAnswerField = value;
            }
        }

        public string ForgottenPasswordQuestion2 {
            get {
                return this.forgottenPasswordQuestion2Field;
            }
            set {
                this.forgottenPasswordQuestion2Field = value;
            }
        }

        public string ForgottenPasswordAnswer2 {
            get {
                return this.forgottenPasswordAnswer2Field;
            }
            set {
                this.forgottenPasswordAnswer2Field = value;
            }
        }

        public string ForgottenPasswordQuestion3 {
            get {
                return this.forgottenPasswordQuestion3Field;
            }
            set {
                this.forgottenPasswordQuestion3Field = value;
            }
        }

        public string ForgottenPasswordAnswer3 {
            get {
                return this.forgottenPasswordAnswer3Field;
            }
            set {
                this.forgottenPasswordAnswer3Field = value;
            }
        }

        public string ForgottenPasswordQuestion4 {
            get {
                return this.forgottenPasswordQuestion4Field;
            }
            set {
                this.forgottenPasswordQuestion4Field = value;
            }
        }

        public string ForgottenPasswordAnswer4 {
            get {
                return this.forgottenPasswordAnswer4Field;
            }
            set {
                this.forgottenPasswordAnswer4Field = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class MembershipSummary {
        
        private string accountNameField;
        
        private string accountIdField;
        
        private string userNameField;
        
        private string userIdField;
        
        private UserType userTypeField;
        
        private UserStatus userStatusField;
        
        private string planNameField;
        
        private string pgpField;

        public string AccountName {
            get {
                return this.accountNameField;
            }
            set {
                this.accountNameField = value;
            }
        }

        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }

        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }

        public UserType UserType {
            get {
                return this.userTypeField;
            }
            set {
                this.userTypeField = value;
            }
        }

        public UserStatus UserStatus {
            get {
                return this.userStatusField;
            }
            set {
                this.userStatusField = value;
            }
        }

        public string PlanName {
            get {
                return this.planNameField;
            }
            set {
                this.planNameField = value;
            }
        }

        public string Pgp {
            get {
                return this.pgpField;
            }
            set {
                this.pgpField = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class SeatDiscount {
        
        private string beginSeatCountField;
        
        private string endSeatCountField;
        
        private decimal seatDiscountPercentField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BeginSeatCount {
            get {
                return this.beginSeatCountField;
            }
            set {
                this.beginSeatCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string EndSeatCount {
            get {
                return this.endSeatCountField;
            }
            set {
                this.endSeatCountField = value;
            }
        }

        public decimal SeatDiscountPercent {
            get {
                return this.seatDiscountPercentField;
            }
            set {
                this.seatDiscountPercentField = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class Plan {
        
        private string planNameField;
        
        private PaymentCycle paymentCycleField;
        
        private PaymentMethod paymentMethodField;
        
        private decimal perSeatPriceField;
        
        private decimal otherDiscountPercentField;
        
        private decimal supportIncidentFeeField;
        
        private decimal supportPlanFeeField;
        
        private string includedSeatsField;
        
        private bool enableSupportField;
        
        private bool enableSupportFieldSpecified;
        
        private string pgpIdField;
        
        private SeatDiscount[] seatDiscountsField;

        public string PlanName {
            get {
                return this.planNameField;
            }
            set {
                this.planNameField = value;
            }
        }

        public PaymentCycle PaymentCycle {
            get {
                return this.paymentCycleField;
            }
            set {
                this.paymentCycleField = value;
            }
        }

        public PaymentMethod PaymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
            }
        }

        public decimal PerSeatPrice {
            get {
                return this.perSeatPriceField;
            }
            set {
                this.perSeatPriceField = value;
            }
        }

        public decimal OtherDiscountPercent {
            get {
                return this.otherDiscountPercentField;
            }
            set {
                this.otherDiscountPercentField = value;
            }
        }

        public decimal SupportIncidentFee {
            get {
                return this.supportIncidentFeeField;
            }
            set {
                this.supportIncidentFeeField = value;
            }
        }

        public decimal SupportPlanFee {
            get {
                return this.supportPlanFeeField;
            }
            set {
                this.supportPlanFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string IncludedSeats {
            get {
                return this.includedSeatsField;
            }
            set {
                this.includedSeatsField = value;
            }
        }

        public bool EnableSupport {
            get {
                return this.enableSupportField;
            }
            set {
                this.enableSupportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableSupportSpecified {
            get {
                return this.enableSupportFieldSpecified;
            }
            set {
                this.enableSupportFieldSpecified = value;
            }
        }

        public string PgpId {
            get {
                return this.pgpIdField;
            }
            set {
                this.pgpIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SeatDiscount[] SeatDiscounts {
            get {
                return this.seatDiscountsField;
            }
            set {
                this.seatDiscountsField = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class MemberResult {
        
        private string userIdField;
        
        private string encryptedPasswordField;
        
        private string membershipIdField;
        
        private bool successField;
        
        private RequestError errorField;

        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }

        public string EncryptedPassword {
            get {
                return this.encryptedPasswordField;
            }
            set {
                this.encryptedPasswordField = value;
            }
        }

        public string MembershipId {
            get {
                return this.membershipIdField;
            }
            set {
                this.membershipIdField = value;
            }
        }

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }

        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class MemberSettings {
        
        private bool canManageAccountField;
        
        private bool canManageAccountFieldSpecified;
        
        private bool canSendEnvelopeField;
        
        private bool canSendEnvelopeFieldSpecified;
        
        private bool canSendAPIRequestsField;
        
        private bool canSendAPIRequestsFieldSpecified;
        
        private bool aPIAccountWideAccessField;
        
        private bool aPIAccountWideAccessFieldSpecified;
        
        private bool enableVaultingField;
        
        private bool enableVaultingFieldSpecified;
        
        private MemberSettingsVaultingMode vaultingModeField;
        
        private bool vaultingModeFieldSpecified;
        
        private bool enableTransactionPointField;
        
        private bool enableTransactionPointFieldSpecified;
        
        private bool enableSequentialSigningAPIField;
        
        private bool enableSequentialSigningAPIFieldSpecified;
        
        private bool enableSequentialSigningUIField;
        
        private bool enableSequentialSigningUIFieldSpecified;
        
        private bool enableDSProField;
        
        private bool enableDSProFieldSpecified;
        
        private bool powerFormAdminField;
        
        private bool powerFormAdminFieldSpecified;
        
        private bool powerFormUserField;
        
        private bool powerFormUserFieldSpecified;
        
        private MemberSettingsCanEditSharedAddressBook canEditSharedAddressBookField;
        
        private bool canEditSharedAddressBookFieldSpecified;
        
        private MemberSettingsCanManageTemplates canManageTemplatesField;
        
        private bool canManageTemplatesFieldSpecified;
        
        private bool enableSignOnPaperOverrideField;
        
        private bool enableSignOnPaperOverrideFieldSpecified;

        private bool enableSignerAttachmentsField;

        private bool enableSignerAttachmentsFieldSpecified;

        private bool allowSendOnBehalfOfField;

        private bool allowSendOnBehalfOfFieldSpecified;

        public bool CanManageAccount {
            get {
                return this.canManageAccountField;
            }
            set {
                this.canManageAccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanManageAccountSpecified {
            get {
                return this.canManageAccountFieldSpecified;
            }
            set {
                this.canManageAccountFieldSpecified = value;
            }
        }

        public bool CanSendEnvelope {
            get {
                return this.canSendEnvelopeField;
            }
            set {
                this.canSendEnvelopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanSendEnvelopeSpecified {
            get {
                return this.canSendEnvelopeFieldSpecified;
            }
            set {
                this.canSendEnvelopeFieldSpecified = value;
            }
        }

        public bool CanSendAPIRequests {
            get {
                return this.canSendAPIRequestsField;
            }
            set {
                this.canSendAPIRequestsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanSendAPIRequestsSpecified {
            get {
                return this.canSendAPIRequestsFieldSpecified;
            }
            set {
                this.canSendAPIRequestsFieldSpecified = value;
            }
        }

        public bool APIAccountWideAccess {
            get {
                return this.aPIAccountWideAccessField;
            }
            set {
                this.aPIAccountWideAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool APIAccountWideAccessSpecified {
            get {
                return this.aPIAccountWideAccessFieldSpecified;
            }
            set {
                this.aPIAccountWideAccessFieldSpecified = value;
            }
        }

        public bool EnableVaulting {
            get {
                return this.enableVaultingField;
            }
            set {
                this.enableVaultingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableVaultingSpecified {
            get {
                return this.enableVaultingFieldSpecified;
            }
            set {
                this.enableVaultingFieldSpecified = value;
            }
        }

        public MemberSettingsVaultingMode VaultingMode {
            get {
                return this.vaultingModeField;
            }
            set {
                this.vaultingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VaultingModeSpecified {
            get {
                return this.vaultingModeFieldSpecified;
            }
            set {
                this.vaultingModeFieldSpecified = value;
            }
        }

        public bool EnableTransactionPoint {
            get {
                return this.enableTransactionPointField;
            }
            set {
                this.enableTransactionPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableTransactionPointSpecified {
            get {
                return this.enableTransactionPointFieldSpecified;
            }
            set {
                this.enableTransactionPointFieldSpecified = value;
            }
        }

        public bool EnableSequentialSigningAPI {
            get {
                return this.enableSequentialSigningAPIField;
            }
            set {
                this.enableSequentialSigningAPIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableSequentialSigningAPISpecified {
            get {
                return this.enableSequentialSigningAPIFieldSpecified;
            }
            set {
                this.enableSequentialSigningAPIFieldSpecified = value;
            }
        }

        public bool EnableSequentialSigningUI {
            get {
                return this.enableSequentialSigningUIField;
            }
            set {
                this.enableSequentialSigningUIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableSequentialSigningUISpecified {
            get {
                return this.enableSequentialSigningUIFieldSpecified;
            }
            set {
                this.enableSequentialSigningUIFieldSpecified = value;
            }
        }

        public bool EnableDSPro {
            get {
                return this.enableDSProField;
            }
            set {
                this.enableDSProField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableDSProSpecified {
            get {
                return this.enableDSProFieldSpecified;
            }
            set {
                this.enableDSProFieldSpecified = value;
            }
        }

        public bool PowerFormAdmin {
            get {
                return this.powerFormAdminField;
            }
            set {
                this.powerFormAdminField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PowerFormAdminSpecified {
            get {
                return this.powerFormAdminFieldSpecified;
            }
            set {
                this.powerFormAdminFieldSpecified = value;
            }
        }

        public bool PowerFormUser {
            get {
                return this.powerFormUserField;
            }
            set {
                this.powerFormUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PowerFormUserSpecified {
            get {
                return this.powerFormUserFieldSpecified;
            }
            set {
                this.powerFormUserFieldSpecified = value;
            }
        }

        public MemberSettingsCanEditSharedAddressBook CanEditSharedAddressBook {
            get {
                return this.canEditSharedAddressBookField;
            }
            set {
                this.canEditSharedAddressBookField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanEditSharedAddressBookSpecified {
            get {
                return this.canEditSharedAddressBookFieldSpecified;
            }
            set {
                this.canEditSharedAddressBookFieldSpecified = value;
            }
        }

        public MemberSettingsCanManageTemplates CanManageTemplates {
            get {
                return this.canManageTemplatesField;
            }
            set {
                this.canManageTemplatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanManageTemplatesSpecified {
            get {
                return this.canManageTemplatesFieldSpecified;
            }
            set {
                this.canManageTemplatesFieldSpecified = value;
            }
        }

        public bool EnableSignOnPaperOverride {
            get {
                return this.enableSignOnPaperOverrideField;
            }
            set {
                this.enableSignOnPaperOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableSignOnPaperOverrideSpecified {
            get {
                return this.enableSignOnPaperOverrideFieldSpecified;
            }
            set {
                this.enableSignOnPaperOverrideFieldSpecified = value;
            }
        }

        public bool EnableSignerAttachments {
            get {
                return this.enableSignerAttachmentsField;
            }
            set {
                this.enableSignerAttachmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableSignerAttachmentsSpecified {
            get {
                return this.enableSignerAttachmentsFieldSpecified;
            }
            set {
                this.enableSignerAttachmentsFieldSpecified = value;
            }
        }

        public bool AllowSendOnBehalfOf {
            get {
                return this.allowSendOnBehalfOfField;
            }
            set {
                this.allowSendOnBehalfOfField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowSendOnBehalfOfSpecified {
            get {
                return this.allowSendOnBehalfOfFieldSpecified;
            }
            set {
                this.allowSendOnBehalfOfFieldSpecified = value;
            }
        }
    }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
                [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/AccountManagement")]
    public class Member {
        
        private string memberEmailAddressField;
        
        private string memberUserNameField;
        
        private string memberPasswordField;
        
        private string memberForgottenPasswordQuestionField;
        
        private string memberForgottenPasswordAnswerField;
        
        private string memberTitleField;
        
        private string memberFirstNameField;
        
        private string memberMiddleNameField;
        
        private string memberLastNameField;
        
        private string memberSuffixField;
        
        private bool enableConnectForUserField;
        
        private bool enableConnectForUserFieldSpecified;
        
        private MemberSettings memberSettingsField;
        
        private bool returnEncryptedPasswordField;
        
        private bool returnEncryptedPasswordFieldSpecified;
        
        private string memberForgottenPasswordQuestion2Field;
        
        private string memberForgottenPasswordAnswer2Field;
        
        private string memberForgottenPasswordQuestion3Field;
        
        private string memberForgottenPasswordAnswer3Field;
        
        private string memberForgottenPasswordQuestion4Field;
        
        private string memberForgottenPasswordAnswer4Field;

        public string MemberEmailAddress {
            get {
                return this.memberEmailAddressField;
            }
            set {
                this.memberEmailAddressField = value;
            }
        }

        public string MemberUserName {
            get {
                return this.memberUserNameField;
            }
            set {
                this.memberUserNameField = value;
            }
        }

        public string MemberPassword {
            get {
                return this.memberPasswordField;
            }
            set {
                this.memberPasswordField = value;
            }
        }

        public string MemberForgottenPasswordQuestion {
            get {
                return this.memberForgottenPasswordQuestionField;
            }
            set {
                this.memberForgottenPasswordQuestionField = value;
            }
        }

        public string MemberForgottenPasswordAnswer {
            get {
                return this.memberForgottenPasswordAnswerField;
            }
            set {
                this.memberForgottenPasswordAnswerField = value;
            }
        }

        public string MemberTitle {
            get {
                return this.memberTitleField;
            }
            set {
                this.memberTitleField = value;
            }
        }

        public string MemberFirstName {
            get {
                return this.memberFirstNameField;
            }
            set {
                this.memberFirstNameField = value;
            }
        }

        public string MemberMiddleName {
            get {
                return this.memberMiddleNameField;
            }
            set {
                this.memberMiddleNameField = value;
            }
        }

        public string MemberLastName {
            get {
                return this.memberLastNameField;
            }
            set {
                this.memberLastNameField = value;
            }
        }

        public string MemberSuffix {
            get {
                return this.memberSuffixField;
            }
            set {
                this.memberSuffixField = value;
            }
        }

        public bool EnableConnectForUser {
            get {
                return this.enableConnectForUserField;
            }
            set {
                this.enableConnectForUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableConnectForUserSpecified {
            get {
                return this.enableConnectForUserFieldSpecified;
            }
            set {
                this.enableConnectForUserFieldSpecified = value;
            }
        }

        public MemberSettings MemberSettings {
            get {
                return this.memberSettingsField;
            }
            set {
                this.memberSettingsField = value;
            }
        }

        public bool ReturnEncryptedPassword {
            get {
                return this.returnEncryptedPasswordField;
            }
            set {
                this.returnEncryptedPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnEncryptedPasswordSpecified {
            get {
                return this.returnEncryptedPasswordFieldSpecified;
            }
            set {
                this.returnEncryptedPasswordFieldSpecified = value;
            }
        }

        public string MemberForgottenPasswordQuestion2 {
            get {
                return this.memberForgottenPasswordQuestion2Field;
            }
            set {
                this.memberForgottenPasswordQuestion2Field = value;
            }
        }

        public string MemberForgottenPasswordAnswer2 {
            get {
                return this.memberForgottenPasswordAnswer2Field;
            }
            set {
                this.memberForgottenPasswordAnswer2Field = value;
            }
        }

        public string MemberForgottenPasswordQuestion3 {
            get {
                return this.memberForgottenPasswordQuestion3Field;
            }
            set {
                this.memberForgottenPasswordQuestion3Field = value;
            }
        }

        public string MemberForgottenPasswordAnswer3 {
            get {
                return this.memberForgottenPasswordAnswer3Field;
            }
            set {
                this.memberForgottenPasswordAnswer3Field = value;
            }
        }

        public string MemberForgottenPasswordQuestion4 {
            get {
                return this.memberForgottenPasswordQuestion4Field;
            }
            set {
                this.memberForgottenPasswordQuestion4Field = value;
            }
        }

        public string MemberForgottenPasswordAnswer4 {
            get {
                return this.memberForgottenPasswordAnswer4Field;
            }
            set {
                this.memberForgottenPasswordAnswer4Field = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace BelmeMex.DSAPI_AcctMgmt {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class GetProvisioningInformationResponseGetProvisioningInformationResult {
        
        private string distributorCodeField;
        
        private string distributorPasswordField;
        
        private string pgpField;
        
        private string planPromoTextField;
        
        private string defaultConnectConfigurationIdField;
        
        private string passwordRuleTextField;
        
        private bool purchaseOrderOrPromoAllowedField;

        private bool purchaseOrderOrPromoAllowedFieldSpecified;

        private bool successField;

        private RequestError errorField;

        /// <remarks/>
        public string DistributorCode {
            get {
                return this.distributorCodeField;
            }
            set {
                this.distributorCodeField = value;
            }
        }

        /// <remarks/>
        public string DistributorPassword {
            get {
                return this.distributorPasswordField;
            }
            set {
                this.distributorPasswordField = value;
            }
        }

        /// <remarks/>
        public string Pgp {
            get {
                return this.pgpField;
            }
            set {
                this.pgpField = value;
            }
        }

        /// <remarks/>
        public string PlanPromoText {
            get {
                return this.planPromoTextField;
            }
            set {
                this.planPromoTextField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DefaultConnectConfigurationId {
            get {
                return this.defaultConnectConfigurationIdField;
            }
            set {
                this.defaultConnectConfigurationIdField = value;
            }
        }

        /// <remarks/>
        public string PasswordRuleText {
            get {
                return this.passwordRuleTextField;
            }
            set {
                this.passwordRuleTextField = value;
            }
        }

        /// <remarks/>
        public bool PurchaseOrderOrPromoAllowed {
            get {
                return this.purchaseOrderOrPromoAllowedField;
            }
            set {
                this.purchaseOrderOrPromoAllowedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurchaseOrderOrPromoAllowedSpecified {
            get {
                return this.purchaseOrderOrPromoAllowedFieldSpecified;
            }
            set {
                this.purchaseOrderOrPromoAllowedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }

        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class GetAccountInformationResponseGetAccountInformationResult {
        
        private string currentPlanIdField;
        
        private string currentPlanNameField;
        
        private System.DateTime currentPlanStartDateField;

        private bool currentPlanStartDateFieldSpecified;

        private System.DateTime currentPlanEndDateField;

        private bool currentPlanEndDateFieldSpecified;

        private System.DateTime currentBillingPeriodStartDateField;

        private bool currentBillingPeriodStartDateFieldSpecified;

        private System.DateTime currentBillingPeriodEndDateField;

        private bool currentBillingPeriodEndDateFieldSpecified;

        private string currentBillingPeriodEnvelopesSentField;

        private string currentBillingPeriodEnvelopesAllowedField;

        private string accountSuspensionStatusField;

        private System.DateTime accountSuspensionDateField;

        private bool accountSuspensionDateFieldSpecified;

        private string accountNameField;

        private string externalAccountIdField;

        private string connectPermissionField;

        private string docusignLandingUrlField;

        private bool successField;

        private RequestError errorField;

        /// <remarks/>
        public string CurrentPlanId {
            get {
                return this.currentPlanIdField;
            }
            set {
                this.currentPlanIdField = value;
            }
        }
        
        /// <remarks/>
        public string CurrentPlanName {
            get {
                return this.currentPlanNameField;
            }
            set {
                this.currentPlanNameField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CurrentPlanStartDate {
            get {
                return this.currentPlanStartDateField;
            }
            set {
                this.currentPlanStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentPlanStartDateSpecified {
            get {
                return this.currentPlanStartDateFieldSpecified;
            }
            set {
                this.currentPlanStartDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime CurrentPlanEndDate {
            get {
                return this.currentPlanEndDateField;
            }
            set {
                this.currentPlanEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentPlanEndDateSpecified {
            get {
                return this.currentPlanEndDateFieldSpecified;
            }
            set {
                this.currentPlanEndDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime CurrentBillingPeriodStartDate {
            get {
                return this.currentBillingPeriodStartDateField;
            }
            set {
                this.currentBillingPeriodStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentBillingPeriodStartDateSpecified {
            get {
                return this.currentBillingPeriodStartDateFieldSpecified;
            }
            set {
                this.currentBillingPeriodStartDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime CurrentBillingPeriodEndDate {
            get {
                return this.currentBillingPeriodEndDateField;
            }
            set {
                this.currentBillingPeriodEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentBillingPeriodEndDateSpecified {
            get {
                return this.currentBillingPeriodEndDateFieldSpecified;
            }
            set {
                this.currentBillingPeriodEndDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CurrentBillingPeriodEnvelopesSent {
            get {
                return this.currentBillingPeriodEnvelopesSentField;
            }
            set {
                this.currentBillingPeriodEnvelopesSentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CurrentBillingPeriodEnvelopesAllowed {
            get {
                return this.currentBillingPeriodEnvelopesAllowedField;
            }
            set {
                this.currentBillingPeriodEnvelopesAllowedField = value;
            }
        }

        /// <remarks/>
        public string AccountSuspensionStatus {
            get {
                return this.accountSuspensionStatusField;
            }
            set {
                this.accountSuspensionStatusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime AccountSuspensionDate {
            get {
                return this.accountSuspensionDateField;
            }
            set {
                this.accountSuspensionDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountSuspensionDateSpecified {
            get {
                return this.accountSuspensionDateFieldSpecified;
            }
            set {
                this.accountSuspensionDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string AccountName {
            get {
                return this.accountNameField;
            }
            set {
                this.accountNameField = value;
            }
        }

        /// <remarks/>
        public string ExternalAccountId {
            get {
                return this.externalAccountIdField;
            }
            set {
                this.externalAccountIdField = value;
            }
        }

        /// <remarks/>
        public string ConnectPermission {
            get {
                return this.connectPermissionField;
            }
            set {
                this.connectPermissionField = value;
            }
        }

        /// <remarks/>
        public string DocusignLandingUrl {
            get {
                return this.docusignLandingUrlField;
            }
            set {
                this.docusignLandingUrlField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class AuthenticateMemberResponseAuthenticateMemberResult {
        
        private string userIdField;
        
        private string accountIdField;
        
        private bool usesAPIField;

        private bool usesAPIFieldSpecified;

        private MemberSettings memberSettingsField;
        
        private bool successField;
        
        private RequestError errorField;
        
        /// <remarks/>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        public bool UsesAPI {
            get {
                return this.usesAPIField;
            }
            set {
                this.usesAPIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsesAPISpecified {
            get {
                return this.usesAPIFieldSpecified;
            }
            set {
                this.usesAPIFieldSpecified = value;
            }
        }

        /// <remarks/>
        public MemberSettings MemberSettings {
            get {
                return this.memberSettingsField;
            }
            set {
                this.memberSettingsField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class AuthenticateMemberExResponseAuthenticateMemberExResult {
        
        private string userIdField;
        
        private string accountIdField;
        
        private bool usesAPIField;

        private bool usesAPIFieldSpecified;

        private MemberSettings memberSettingsField;
        
        private bool successField;
        
        private RequestError errorField;
        
        /// <remarks/>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        public bool UsesAPI {
            get {
                return this.usesAPIField;
            }
            set {
                this.usesAPIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsesAPISpecified {
            get {
                return this.usesAPIFieldSpecified;
            }
            set {
                this.usesAPIFieldSpecified = value;
            }
        }

        /// <remarks/>
        public MemberSettings MemberSettings {
            get {
                return this.memberSettingsField;
            }
            set {
                this.memberSettingsField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class CloseMembersResponseCloseMembersResult {
        
        private bool successField;

        private MemberResult[] membersField;

        private System.DateTime dateStampField;

        private RequestError errorField;

        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Member", IsNullable=false)]
        public MemberResult[] Members {
            get {
                return this.membersField;
            }
            set {
                this.membersField = value;
            }
        }

        /// <remarks/>
        public System.DateTime DateStamp {
            get {
                return this.dateStampField;
            }
            set {
                this.dateStampField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class ActivateSalesforceInstanceResponseActivateSalesforceInstanceResult {
        
        private string accountIdField;
        
        private string siteIdField;
        
        private string userIdField;
        
        private string membershipIdField;
        
        private string encryptedPasswordField;
        
        private bool successField;
        
        private RequestError errorField;
        
        /// <remarks/>
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        public string SiteId {
            get {
                return this.siteIdField;
            }
            set {
                this.siteIdField = value;
            }
        }
        
        /// <remarks/>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public string MembershipId {
            get {
                return this.membershipIdField;
            }
            set {
                this.membershipIdField = value;
            }
        }
        
        /// <remarks/>
        public string EncryptedPassword {
            get {
                return this.encryptedPasswordField;
            }
            set {
                this.encryptedPasswordField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class GetSignaturesResponseGetSignaturesResult {
        
        private string userIdField;
        
        private Signature[] signaturesField;
        
        private bool successField;
        
        private RequestError errorField;
        
        /// <remarks/>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Signature[] Signatures {
            get {
                return this.signaturesField;
            }
            set {
                this.signaturesField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.docusign.net/API/AccountManagement")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public partial class SetSignatureImagesResponseSetSignatureImagesResult {
        
        private string userIdField;
        
        private Signature[] signaturesField;
        
        private bool successField;
        
        private RequestError errorField;
        
        /// <remarks/>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Signature[] Signatures {
            get {
                return this.signaturesField;
            }
            set {
                this.signaturesField = value;
            }
        }
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public RequestError Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
}

#pragma warning restore 1591

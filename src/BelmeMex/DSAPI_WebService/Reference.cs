namespace BelmeMex.DSAPI_WebService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class IDCheckInformationInput {
        
        private AddressInformationInput addressInformationInputField;
        
        private DOBInformationInput dOBInformationInputField;
        
        private SSN4InformationInput sSN4InformationInputField;
        
        private SSN9InformationInput sSN9InformationInputField;
        
        /// <remarks/>
        public AddressInformationInput AddressInformationInput {
            get {
                return this.addressInformationInputField;
            }
            set {
                this.addressInformationInputField = value;
            }
        }
        
        /// <remarks/>
        public DOBInformationInput DOBInformationInput {
            get {
                return this.dOBInformationInputField;
            }
            set {
                this.dOBInformationInputField = value;
            }
        }
        
        /// <remarks/>
        public SSN4InformationInput SSN4InformationInput {
            get {
                return this.sSN4InformationInputField;
            }
            set {
                this.sSN4InformationInputField = value;
            }
        }
        
        /// <remarks/>
        public SSN9InformationInput SSN9InformationInput {
            get {
                return this.sSN9InformationInputField;
            }
            set {
                this.sSN9InformationInputField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class AddressInformationInput {
        
        private AddressInformation addressInformationField;
        
        private DisplayLevelCode displayLevelField;
        
        private bool displayLevelFieldSpecified;
        
        private bool receiveInResponseField;
        
        private bool receiveInResponseFieldSpecified;
        
        /// <remarks/>
        public AddressInformation AddressInformation {
            get {
                return this.addressInformationField;
            }
            set {
                this.addressInformationField = value;
            }
        }
        
        /// <remarks/>
        public DisplayLevelCode DisplayLevel {
            get {
                return this.displayLevelField;
            }
            set {
                this.displayLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayLevelSpecified {
            get {
                return this.displayLevelFieldSpecified;
            }
            set {
                this.displayLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ReceiveInResponse {
            get {
                return this.receiveInResponseField;
            }
            set {
                this.receiveInResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiveInResponseSpecified {
            get {
                return this.receiveInResponseFieldSpecified;
            }
            set {
                this.receiveInResponseFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class DOBInformationInput {
        
        private DOBInformation dOBInformationField;
        
        private DisplayLevelCode displayLevelField;
        
        private bool displayLevelFieldSpecified;
        
        private bool receiveInResponseField;
        
        private bool receiveInResponseFieldSpecified;
        
        /// <remarks/>
        public DOBInformation DOBInformation {
            get {
                return this.dOBInformationField;
            }
            set {
                this.dOBInformationField = value;
            }
        }
        
        /// <remarks/>
        public DisplayLevelCode DisplayLevel {
            get {
                return this.displayLevelField;
            }
            set {
                this.displayLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayLevelSpecified {
            get {
                return this.displayLevelFieldSpecified;
            }
            set {
                this.displayLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ReceiveInResponse {
            get {
                return this.receiveInResponseField;
            }
            set {
                this.receiveInResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiveInResponseSpecified {
            get {
                return this.receiveInResponseFieldSpecified;
            }
            set {
                this.receiveInResponseFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class SSN4InformationInput {
        
        private SSN4Information sSN4InformationField;
        
        private DisplayLevelCode displayLevelField;
        
        private bool displayLevelFieldSpecified;
        
        private bool receiveInResponseField;
        
        private bool receiveInResponseFieldSpecified;
        
        /// <remarks/>
        public SSN4Information SSN4Information {
            get {
                return this.sSN4InformationField;
            }
            set {
                this.sSN4InformationField = value;
            }
        }
        
        /// <remarks/>
        public DisplayLevelCode DisplayLevel {
            get {
                return this.displayLevelField;
            }
            set {
                this.displayLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayLevelSpecified {
            get {
                return this.displayLevelFieldSpecified;
            }
            set {
                this.displayLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ReceiveInResponse {
            get {
                return this.receiveInResponseField;
            }
            set {
                this.receiveInResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiveInResponseSpecified {
            get {
                return this.receiveInResponseFieldSpecified;
            }
            set {
                this.receiveInResponseFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class SSN9InformationInput {
        
        private SSN9Information sSN9InformationField;
        
        private DisplayLevelCode displayLevelField;
        
        private bool displayLevelFieldSpecified;
        
        /// <remarks/>
        public SSN9Information SSN9Information {
            get {
                return this.sSN9InformationField;
            }
            set {
                this.sSN9InformationField = value;
            }
        }
        
        /// <remarks/>
        public DisplayLevelCode DisplayLevel {
            get {
                return this.displayLevelField;
            }
            set {
                this.displayLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayLevelSpecified {
            get {
                return this.displayLevelFieldSpecified;
            }
            set {
                this.displayLevelFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class SSN9Information {
        
        private string sSN9Field;
        
        /// <remarks/>
        public string SSN9 {
            get {
                return this.sSN9Field;
            }
            set {
                this.sSN9Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class CorrectionStatus {
        
        private EnvelopeSettings envelopeSettingsCorrectionStatusField;
        
        private RecipientCorrectionStatus[] recipientCorrectionStatusesField;
        
        private Reminders remindersField;
        
        private Expirations expirationsField;
        
        /// <remarks/>
        public EnvelopeSettings EnvelopeSettingsCorrectionStatus {
            get {
                return this.envelopeSettingsCorrectionStatusField;
            }
            set {
                this.envelopeSettingsCorrectionStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public RecipientCorrectionStatus[] RecipientCorrectionStatuses {
            get {
                return this.recipientCorrectionStatusesField;
            }
            set {
                this.recipientCorrectionStatusesField = value;
            }
        }
        
        /// <remarks/>
        public Reminders Reminders {
            get {
                return this.remindersField;
            }
            set {
                this.remindersField = value;
            }
        }
        
        /// <remarks/>
        public Expirations Expirations {
            get {
                return this.expirationsField;
            }
            set {
                this.expirationsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class EnvelopeSettings {
        
        private bool autoNavigationField;
        
        private bool autoNavigationFieldSpecified;
        
        private bool envelopeIdStampingField;
        
        private bool envelopeIdStampingFieldSpecified;
        
        /// <remarks/>
        public bool AutoNavigation {
            get {
                return this.autoNavigationField;
            }
            set {
                this.autoNavigationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoNavigationSpecified {
            get {
                return this.autoNavigationFieldSpecified;
            }
            set {
                this.autoNavigationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool EnvelopeIdStamping {
            get {
                return this.envelopeIdStampingField;
            }
            set {
                this.envelopeIdStampingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvelopeIdStampingSpecified {
            get {
                return this.envelopeIdStampingFieldSpecified;
            }
            set {
                this.envelopeIdStampingFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class Correction {
        
        private string envelopeIDField;
        
        private EnvelopeSettings envelopeSettingsCorrectionField;
        
        private RecipientCorrection[] recipientCorrectionsField;
        
        private Reminders remindersField;
        
        private Expirations expirationsField;
        
        /// <remarks/>
        public string EnvelopeID {
            get {
                return this.envelopeIDField;
            }
            set {
                this.envelopeIDField = value;
            }
        }
        
        /// <remarks/>
        public EnvelopeSettings EnvelopeSettingsCorrection {
            get {
                return this.envelopeSettingsCorrectionField;
            }
            set {
                this.envelopeSettingsCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public RecipientCorrection[] RecipientCorrections {
            get {
                return this.recipientCorrectionsField;
            }
            set {
                this.recipientCorrectionsField = value;
            }
        }
        
        /// <remarks/>
        public Reminders Reminders {
            get {
                return this.remindersField;
            }
            set {
                this.remindersField = value;
            }
        }
        
        /// <remarks/>
        public Expirations Expirations {
            get {
                return this.expirationsField;
            }
            set {
                this.expirationsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class RecipientEmailNotification {
        
        private string subjectField;
        
        private string emailBlurbField;
        
        private SupportedLanguage languageField;
        
        private bool languageFieldSpecified;
        
        /// <remarks/>
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        public string EmailBlurb {
            get {
                return this.emailBlurbField;
            }
            set {
                this.emailBlurbField = value;
            }
        }
        
        /// <remarks/>
        public SupportedLanguage Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class RecipientCaptiveInfo {
        
        private string clientUserIdField;
        
        /// <remarks/>
        public string ClientUserId {
            get {
                return this.clientUserIdField;
            }
            set {
                this.clientUserIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class RecipientSignatureInfo {
        
        private string signatureNameField;
        
        private string signatureInitialsField;
        
        private FontStyleCode fontStyleField;
        
        /// <remarks/>
        public string SignatureName {
            get {
                return this.signatureNameField;
            }
            set {
                this.signatureNameField = value;
            }
        }
        
        /// <remarks/>
        public string SignatureInitials {
            get {
                return this.signatureInitialsField;
            }
            set {
                this.signatureInitialsField = value;
            }
        }
        
        /// <remarks/>
        public FontStyleCode FontStyle {
            get {
                return this.fontStyleField;
            }
            set {
                this.fontStyleField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class RecipientPhoneAuthentication {
        
        private bool recipMayProvideNumberField;
        
        private bool recipMayProvideNumberFieldSpecified;
        
        private bool validateRecipProvidedNumberField;
        
        private bool validateRecipProvidedNumberFieldSpecified;
        
        private bool recordVoicePrintField;
        
        private bool recordVoicePrintFieldSpecified;
        
        private string[] senderProvidedNumbersField;
        
        /// <remarks/>
        public bool RecipMayProvideNumber {
            get {
                return this.recipMayProvideNumberField;
            }
            set {
                this.recipMayProvideNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecipMayProvideNumberSpecified {
            get {
                return this.recipMayProvideNumberFieldSpecified;
            }
            set {
                this.recipMayProvideNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ValidateRecipProvidedNumber {
            get {
                return this.validateRecipProvidedNumberField;
            }
            set {
                this.validateRecipProvidedNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidateRecipProvidedNumberSpecified {
            get {
                return this.validateRecipProvidedNumberFieldSpecified;
            }
            set {
                this.validateRecipProvidedNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool RecordVoicePrint {
            get {
                return this.recordVoicePrintField;
            }
            set {
                this.recordVoicePrintField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordVoicePrintSpecified {
            get {
                return this.recordVoicePrintFieldSpecified;
            }
            set {
                this.recordVoicePrintFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SenderProvidedNumber", IsNullable=false)]
        public string[] SenderProvidedNumbers {
            get {
                return this.senderProvidedNumbersField;
            }
            set {
                this.senderProvidedNumbersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    public class Recipient {
        
        private string idField;
        
        private string userNameField;
        
        private string signerNameField;
        
        private string emailField;
        
        private RecipientTypeCode typeField;
        
        private string accessCodeField;
        
        private bool addAccessCodeToEmailField;
        
        private bool addAccessCodeToEmailFieldSpecified;
        
        private bool requireIDLookupField;
        
        private bool requireIDLookupFieldSpecified;
        
        private string iDCheckConfigurationNameField;
        
        private DeliveryMethod deliveryMethodField;
        
        private bool deliveryMethodFieldSpecified;
        
        private string faxNumberField;
        
        private bool liveIDRecipientAuthenticationField;
        
        private bool liveIDRecipientAuthenticationFieldSpecified;
        
        private bool facebookRecipientAuthenticationField;
        
        private bool facebookRecipientAuthenticationFieldSpecified;
        
        private bool linkedinRecipientAuthenticationField;
        
        private bool linkedinRecipientAuthenticationFieldSpecified;
        
        private bool googleRecipientAuthenticationField;
        
        private bool googleRecipientAuthenticationFieldSpecified;
        
        private bool salesforceRecipientAuthenticationField;
        
        private bool salesforceRecipientAuthenticationFieldSpecified;
        
        private bool twitterRecipientAuthenticationField;
        
        private bool twitterRecipientAuthenticationFieldSpecified;
        
        private bool yahooRecipientAuthenticationField;
        
        private bool yahooRecipientAuthenticationFieldSpecified;
        
        private bool openIDRecipientAuthenticationField;
        
        private bool openIDRecipientAuthenticationFieldSpecified;
        
        private bool anySocialIDRecipientAuthenticationField;
        
        private bool anySocialIDRecipientAuthenticationFieldSpecified;
        
        private RecipientPhoneAuthentication phoneAuthenticationField;
        
        private RecipientSignatureInfo signatureInfoField;
        
        private RecipientCaptiveInfo captiveInfoField;
        
        private string[] customFieldsField;
        
        private ushort routingOrderField;
        
        private bool routingOrderFieldSpecified;
        
        private IDCheckInformationInput iDCheckInformationInputField;
        
        private bool autoNavigationField;
        
        private bool autoNavigationFieldSpecified;
        
        private Attachment[] recipientAttachmentField;
        
        private string noteField;
        
        private string roleNameField;
        
        private bool templateLockedField;
        
        private bool templateLockedFieldSpecified;
        
        private bool templateRequiredField;
        
        private bool templateRequiredFieldSpecified;
        
        private bool templateAccessCodeRequiredField;
        
        private bool templateAccessCodeRequiredFieldSpecified;
        
        private bool defaultRecipientField;
        
        private bool defaultRecipientFieldSpecified;
        
        private RecipientEmailNotification emailNotificationField;
        
        private bool agentCanEditEmailField;
        
        private bool agentCanEditEmailFieldSpecified;
        
        private bool agentCanEditNameField;
        
        private bool agentCanEditNameFieldSpecified;
        
        private bool signInEachLocationField;
        
        private bool signInEachLocationFieldSpecified;
        
        private string[] excludedDocumentsField;
        
        private string requireSignerCertificateField;
        
        private bool inheritEmailNotificationConfigurationField;
        
        private bool inheritEmailNotificationConfigurationFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string SignerName {
            get {
                return this.signerNameField;
            }
            set {
                this.signerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public RecipientTypeCode Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccessCode {
            get {
                return this.accessCodeField;
            }
            set {
                this.accessCodeField = value;
            }
        }
        
        /// <remarks/>
        public bool AddAccessCodeToEmail {
            get {
                return this.addAccessCodeToEmailField;
            }
            set {
                this.addAccessCodeToEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddAccessCodeToEmailSpecified {
            get {
                return this.addAccessCodeToEmailFieldSpecified;
            }
            set {
                this.addAccessCodeToEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool RequireIDLookup {
            get {
                return this.requireIDLookupField;
            }
            set {
                this.requireIDLookupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequireIDLookupSpecified {
            get {
                return this.requireIDLookupFieldSpecified;
            }
            set {
                this.requireIDLookupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string IDCheckConfigurationName {
            get {
                return this.iDCheckConfigurationNameField;
            }
            set {
                this.iDCheckConfigurationNameField = value;
            }
        }
        
        /// <remarks/>
        public DeliveryMethod DeliveryMethod {
            get {
                return this.deliveryMethodField;
            }
            set {
                this.deliveryMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryMethodSpecified {
            get {
                return this.deliveryMethodFieldSpecified;
            }
            set {
                this.deliveryMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string FaxNumber {
            get {
                return this.faxNumberField;
            }
            set {
                this.faxNumberField = value;
            }
        }
        
        /// <remarks/>
        public bool LiveIDRecipientAuthentication {
            get {
                return this.liveIDRecipientAuthenticationField;
            }
            set {
                this.liveIDRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiveIDRecipientAuthenticationSpecified {
            get {
                return this.liveIDRecipientAuthenticationFieldSpecified;
            }
            set {
                this.liveIDRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool FacebookRecipientAuthentication {
            get {
                return this.facebookRecipientAuthenticationField;
            }
            set {
                this.facebookRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacebookRecipientAuthenticationSpecified {
            get {
                return this.facebookRecipientAuthenticationFieldSpecified;
            }
            set {
                this.facebookRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool LinkedinRecipientAuthentication {
            get {
                return this.linkedinRecipientAuthenticationField;
            }
            set {
                this.linkedinRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LinkedinRecipientAuthenticationSpecified {
            get {
                return this.linkedinRecipientAuthenticationFieldSpecified;
            }
            set {
                this.linkedinRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool GoogleRecipientAuthentication {
            get {
                return this.googleRecipientAuthenticationField;
            }
            set {
                this.googleRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GoogleRecipientAuthenticationSpecified {
            get {
                return this.googleRecipientAuthenticationFieldSpecified;
            }
            set {
                this.googleRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool SalesforceRecipientAuthentication {
            get {
                return this.salesforceRecipientAuthenticationField;
            }
            set {
                this.salesforceRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesforceRecipientAuthenticationSpecified {
            get {
                return this.salesforceRecipientAuthenticationFieldSpecified;
            }
            set {
                this.salesforceRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TwitterRecipientAuthentication {
            get {
                return this.twitterRecipientAuthenticationField;
            }
            set {
                this.twitterRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwitterRecipientAuthenticationSpecified {
            get {
                return this.twitterRecipientAuthenticationFieldSpecified;
            }
            set {
                this.twitterRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool YahooRecipientAuthentication {
            get {
                return this.yahooRecipientAuthenticationField;
            }
            set {
                this.yahooRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YahooRecipientAuthenticationSpecified {
            get {
                return this.yahooRecipientAuthenticationFieldSpecified;
            }
            set {
                this.yahooRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool OpenIDRecipientAuthentication {
            get {
                return this.openIDRecipientAuthenticationField;
            }
            set {
                this.openIDRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OpenIDRecipientAuthenticationSpecified {
            get {
                return this.openIDRecipientAuthenticationFieldSpecified;
            }
            set {
                this.openIDRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool AnySocialIDRecipientAuthentication {
            get {
                return this.anySocialIDRecipientAuthenticationField;
            }
            set {
                this.anySocialIDRecipientAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySocialIDRecipientAuthenticationSpecified {
            get {
                return this.anySocialIDRecipientAuthenticationFieldSpecified;
            }
            set {
                this.anySocialIDRecipientAuthenticationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public RecipientPhoneAuthentication PhoneAuthentication {
            get {
                return this.phoneAuthenticationField;
            }
            set {
                this.phoneAuthenticationField = value;
            }
        }
        
        /// <remarks/>
        public RecipientSignatureInfo SignatureInfo {
            get {
                return this.signatureInfoField;
            }
            set {
                this.signatureInfoField = value;
            }
        }
        
        /// <remarks/>
        public RecipientCaptiveInfo CaptiveInfo {
            get {
                return this.captiveInfoField;
            }
            set {
                this.captiveInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("CustomField", IsNullable=false)]
        public string[] CustomFields {
            get {
                return this.customFieldsField;
            }
            set {
                this.customFieldsField = value;
            }
        }
        
        /// <remarks/>
        public ushort RoutingOrder {
            get {
                return this.routingOrderField;
            }
            set {
                this.routingOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoutingOrderSpecified {
            get {
                return this.routingOrderFieldSpecified;
            }
            set {
                this.routingOrderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IDCheckInformationInput IDCheckInformationInput {
            get {
                return this.iDCheckInformationInputField;
            }
            set {
                this.iDCheckInformationInputField = value;
            }
        }
        
        /// <remarks/>
        public bool AutoNavigation {
            get {
                return this.autoNavigationField;
            }
            set {
                this.autoNavigationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoNavigationSpecified {
            get {
                return this.autoNavigationFieldSpecified;
            }
            set {
                this.autoNavigationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Attachment[] RecipientAttachment {
            get {
                return this.recipientAttachmentField;
            }
            set {
                this.recipientAttachmentField = value;
            }
        }
        
        /// <remarks/>
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <remarks/>
        public string RoleName {
            get {
                return this.roleNameField;
            }
            set {
                this.roleNameField = value;
            }
        }
        
        /// <remarks/>
        public bool TemplateLocked {
            get {
                return this.templateLockedField;
            }
            set {
                this.templateLockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateLockedSpecified {
            get {
                return this.templateLockedFieldSpecified;
            }
            set {
                this.templateLockedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TemplateRequired {
            get {
                return this.templateRequiredField;
            }
            set {
                this.templateRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateRequiredSpecified {
            get {
                return this.templateRequiredFieldSpecified;
            }
            set {
                this.templateRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TemplateAccessCodeRequired {
            get {
                return this.templateAccessCodeRequiredField;
            }
            set {
                this.templateAccessCodeRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateAccessCodeRequiredSpecified {
            get {
                return this.templateAccessCodeRequiredFieldSpecified;
            }
            set {
                this.templateAccessCodeRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool DefaultRecipient {
            get {
                return this.defaultRecipientField;
            }
            set {
                this.defaultRecipientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultRecipientSpecified {
            get {
                return this.defaultRecipientFieldSpecified;
            }
            set {
                this.defaultRecipientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public RecipientEmailNotification EmailNotification {
            get {
                return this.emailNotificationField;
            }
            set {
                this.emailNotificationField = value;
            }
        }
        
        /// <remarks/>
        public bool AgentCanEditEmail {
            get {
                return this.agentCanEditEmailField;
            }
            set {
                this.agentCanEditEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AgentCanEditEmailSpecified {
            get {
                return this.agentCanEditEmailFieldSpecified;
            }
            set {
                this.agentCanEditEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool AgentCanEditName {
            get {
                return this.agentCanEditNameField;
            }
            set {
                this.agentCanEditNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AgentCanEditNameSpecified {
            get {
                return this.agentCanEditNameFieldSpecified;
            }
            set {
                this.agentCanEditNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool SignInEachLocation {
            get {
                return this.signInEachLocationField;
            }
            set {
                this.signInEachLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SignInEachLocationSpecified {
            get {
                return this.signInEachLocationFieldSpecified;
            }
            set {
                this.signInEachLocationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DocumentID", DataType="positiveInteger", IsNullable=false)]
        public string[] ExcludedDocuments {
            get {
                return this.excludedDocumentsField;
            }
            set {
                this.excludedDocumentsField = value;
            }
        }
        
        /// <remarks/>
        public string RequireSignerCertificate {
            get {
                return this.requireSignerCertificateField;
            }
            set {
                this.requireSignerCertificateField = value;
            }
        }
        
        /// <remarks/>
        public bool InheritEmailNotificationConfiguration {
            get {
                return this.inheritEmailNotificationConfigurationField;
            }
            set {
                this.inheritEmailNotificationConfigurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InheritEmailNotificationConfigurationSpecified {
            get {
                return this.inheritEmailNotificationConfigurationFieldSpecified;
            }
            set {
                this.inheritEmailNotificationConfigurationFieldSpecified = value;
            }
        }
    }
}

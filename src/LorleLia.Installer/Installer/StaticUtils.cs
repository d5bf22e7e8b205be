/*
 * Holds fixed values for the integration API and a matching encrypt/decrypt pair for local
 * settings. Encrypt and Decrypt each create a fresh AesManaged instance, wrap it in a Crypto
 * object initialised with the same private key constant, and return the converted string, so text
 * produced by Encrypt can be read back by Decrypt.
 */
namespace DocuSign.Integration.LorleLia.Installer
{
    class StaticUtils
    {
        //Encrypt key for local settings
        private const string sneaky = "YOUR_ENCRYPTION_KEY";
        
        //Needed for Integration API 
        public const string SharePointIntegratorKey = "YOUR_INTEGRATOR_KEY";
        public const string DistributorCode = "YOUR_DISTRIBUTOR_CODE";
        public const string DistributorDefaultPlanID_Production = "YOUR_PRODUCTION_PLAN_ID"; 
        public const string DistributorDefaultPlanID_Demo = "YOUR_DEMO_PLAN_ID";
        public const string PlanName = "DocuSign for Sharepoint";



        //simple decrypter
        public static string Decrypt(string encrypted)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(encrypted))
            {
                using (System.Security.Cryptography.AesManaged aes = new System.Security.Cryptography.AesManaged())
                {
                    // Any exception from Crypto is swallowed, so a failed decrypt returns an empty
                    // string, the same result as null or empty input.
                    try
                    {
                        DocuSign.Integrations.Encryption.Crypto crypto = new DocuSign.Integrations.Encryption.Crypto(aes);
                        crypto.Init(sneaky);
                        result = crypto.Decrypt(encrypted);
                    }
                    catch {}
                }
            }
            return result;
        }

        //simple encrypter
        public static string Encrypt(string clear)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(clear))
            {
                using (System.Security.Cryptography.AesManaged aes = new System.Security.Cryptography.AesManaged())
                {
                    // As in Decrypt, a failure leaves result empty, so callers cannot tell a
                    // failed encrypt from empty input.
                    try
                    {
                        DocuSign.Integrations.Encryption.Crypto crypto = new DocuSign.Integrations.Encryption.Crypto(aes);
                        crypto.Init(sneaky);
                        result = crypto.Encrypt(clear);
                    }
                    catch {  }
                }
            }
            return result;
        }

    }
}

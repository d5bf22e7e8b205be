/*
 * Turns an ActiveUser into Base64-encoded UTF-8 JSON and reverses it. Decrypt also accepts raw
 * JSON.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace DocuSign.Integrations.Authentication.Security
{
    public class JsonAccountEncryptor : ITokenEncryptor
    {
        public Identity.ActiveUser Decrypt(string token)
        {
            Identity.ActiveUser account;

            try
            {
                // If Base64 decoding or parsing fails, the token is parsed again as plain JSON. If
                // that also fails, the exception reaches the caller.
                var bytes = Convert.FromBase64String(token);
                var json = Encoding.UTF8.GetString(bytes);
                account = JsonConvert.DeserializeObject<Identity.ActiveUser>(json);
            }
            catch
            {
                account = JsonConvert.DeserializeObject<Identity.ActiveUser>(token);
            }

            return account;
        }

        public Identity.SecurityToken Encrypt(Identity.ActiveUser account)
        {
            var token = new Identity.SecurityToken();
            // Only Name and the five short-keyed fields are written; the computed properties are
            // ignored.
            var json = JsonConvert.SerializeObject(account);

            var bytes = Encoding.UTF8.GetBytes(json);
            var base64 = Convert.ToBase64String(bytes);

            token.Token = base64;

            return token;
        }
    }
}

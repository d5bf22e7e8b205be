namespace DocuSign.Integrations.Encryption
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Crypto class provides an interface to DocuSign's symmetric encryption methods.
    /// </summary>
    public class Crypto
    {
        #region Properties

        /// <summary>
        /// Gets or sets symmetric algorithm used by the crypto module
        /// </summary>
        private SymmetricAlgorithm Algorithm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the encryption module has been initialized or not
        /// </summary>
        private bool Initialized { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Crypto" /> class
        /// </summary>
        /// <param name="algorithm">The symmetric cipher to use for encrypt/decrypt operations</param>
        public Crypto(SymmetricAlgorithm algorithm)
        {
            if (algorithm == null)
            {
                throw new ArgumentNullException("algorithm");
            }

            // Set up the symmetric algorithm
            this.Algorithm = algorithm;
            // Encrypt and Decrypt throw until Init succeeds.
            this.Initialized = false;

            // Wipe the key and iv to make sure that there's nothing in them.
            this.Algorithm.Key = new byte[this.Algorithm.Key.Length];
            this.Algorithm.IV = new byte[this.Algorithm.IV.Length];
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the cipher with the given key
        /// </summary>
        /// <param name="key">The DocuSign transparent key used to bring up encryption services</param>
        public void Init(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("key is null or empty");
            }

            // Put the encoded key into the Algorithm.
            try
            {
                // key is the Base64 text made by CryptoKey.GenerateNewKey. If the stored key or IV
                // length doesn't suit the algorithm, the Key or IV setter throws and the exception
                // propagates from here.
                CryptoKey cryptoKey = new CryptoKey(this.Algorithm);
                if (cryptoKey.ReadBase64Key(key))
                {
                    this.Algorithm.Key = cryptoKey.Key;
                    this.Algorithm.IV = cryptoKey.IV;
                    this.Initialized = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // On a fresh instance, ReadBase64Key returning false ends here as
            // IndexOutOfRangeException rather than a bool.
            if (!this.Initialized)
            {
                throw new IndexOutOfRangeException("Cryptography not initialized");
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Encrypt the input data
        /// </summary>
        /// <param name="data">String of input data to encrypt</param>
        /// <returns>A Base64 encoded string containing the encrypted information, or an empty string if encryption failed</returns>
        public string Encrypt(string data)
        {
            // Unlike Decrypt, empty or null input throws here instead of passing through.
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentException("data is null or empty");
            }

            if (!this.Initialized)
            {
                throw new IndexOutOfRangeException("Crypto has not been initialized");
            }

            string result = string.Empty;
            byte[] clearText = Encoding.UTF8.GetBytes(data);
            // A Read-mode CryptoStream pulls plaintext through the encryptor; the padded final
            // block appears only once the source is exhausted, which the loop waits for with read
            // == 0.
            using (ICryptoTransform transform = this.Algorithm.CreateEncryptor())
            {
                using (MemoryStream clearTextStream = new MemoryStream(clearText))
                {
                    using (CryptoStream cs = new CryptoStream(clearTextStream, transform, CryptoStreamMode.Read))
                    {
                        using (MemoryStream encryptedStream = new MemoryStream())
                        {
                            int read;
                            const int bufferCount = 1024;
                            byte[] buffer = new byte[bufferCount];
                            do
                            {
                                read = cs.Read(buffer, 0, bufferCount);
                                if (read != 0)
                                {
                                    encryptedStream.Write(buffer, 0, read);
                                }
                            }
                            while (read > 0);

                            // Convert encrypted data into a base64-encoded string.
                            if (encryptedStream.Length > 0)
                            {
                                // GetBuffer avoids a copy, and Length keeps unused capacity out of
                                // the output. Example: with AES defaults (16-byte blocks, PKCS7),
                                // 20 bytes of UTF-8 become 32 bytes of ciphertext and 44 Base64
                                // characters.
                                result = Convert.ToBase64String(encryptedStream.GetBuffer(), 0, (int)encryptedStream.Length);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Decrypt the input data
        /// </summary>
        /// <param name="data">The data to decrypt</param>
        /// <returns>The plain text data, or the given data if decryption failed</returns>
        public string Decrypt(string data)
        {
            // Null or empty input comes back unchanged, even before Init.
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            if (!this.Initialized)
            {
                throw new IndexOutOfRangeException("Crypto has not been initialized");
            }
            try
            {
                string plaintext = string.Empty;
                ICryptoTransform transform = this.Algorithm.CreateDecryptor();
                using (MemoryStream decryptedStream = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(decryptedStream, transform, CryptoStreamMode.Write))
                    {
                        byte[] encryptedData = new byte[data.Length];
                        // Input that isn't valid Base64 is taken as plaintext and returned
                        // unchanged.
                        try
                        {                       
                            encryptedData = Convert.FromBase64CharArray(data.ToCharArray(), 0, data.Length);
                        }
                        catch
                        {
                            // Not encrypted, return the data as given
                            return data;
                        }
                        try
                        {
                            cs.Write(encryptedData, 0, encryptedData.Length);
                            // FlushFinalBlock processes the last block and strips the padding;
                            // without it decryptedStream would lack the final bytes. A wrong key
                            // or bad padding throws here and, like every failure in this method,
                            // returns the input unchanged, so callers cannot tell failed
                            // decryption from plaintext.
                            cs.FlushFinalBlock();
                            System.Text.Encoding encoder = new UTF8Encoding();
                            plaintext = encoder.GetString(decryptedStream.ToArray());
                            return plaintext;
                        }
                        catch
                        {
                            // Not encrypted, return the data as given
                            return data;
                        }
                    }
                }
            }
            catch
            {
                // Not encrypted, return the data as given
                return data;
            }
        }

        #endregion
    }
}

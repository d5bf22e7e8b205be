namespace DocuSign.Integrations.Encryption
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// CryptoKey class handles everything related to keys for encryption
    /// </summary>
    public class CryptoKey
    {
        #region Public Properties
        /// <summary>
        /// Gets a byte array containing the key used by the crypto module
        /// </summary>
        public byte[] Key { get; private set; }

        /// <summary>
        /// Gets a byte array containing the initialization vector (IV) used by the crypto module
        /// </summary>
        public byte[] IV { get; private set; }
        /// <summary>
        /// Gets or sets the symmetric encryption algorithm
        /// </summary>
        private SymmetricAlgorithm Algorithm { get; set; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CryptoKey" /> class
        /// </summary>
        /// <param name="algorithm">The symmetric cipher algorithm</param>
        public CryptoKey(SymmetricAlgorithm algorithm)
        {
            if (algorithm == null)
            {
                throw new ArgumentNullException("algorithm is null");
            }

            this.Algorithm = algorithm;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Generates a new key and iv, stores them privately, and returns a string containing the key that may be read back with this class.
        /// </summary>
        /// <returns>A string key</returns>
        public string GenerateNewKey()
        {
            // The layout written below, with each length an Int32 (4 bytes, little-endian from
            // BinaryWriter), is: length, confusion1, key length, key, length, confusion2, IV
            // length, IV, length, confusion3. ReadKey must read in the same order.
            this.Algorithm.GenerateIV();
            this.Algorithm.GenerateKey();
            this.Key = this.Algorithm.Key;
            this.IV = this.Algorithm.IV;

            // Each confusion block is 128 to 255 bytes, since the upper bound is exclusive.
            // Example: a 32-byte key, a 16-byte IV and blocks of 130, 200 and 140 bytes give 20 +
            // 32 + 16 + 470 = 538 bytes before Base64.
            byte[] confusion1 = GenerateConfusion();
            byte[] confusion2 = GenerateConfusion();
            byte[] confusion3 = GenerateConfusion();

            string keyString = string.Empty;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (BinaryWriter writer = new BinaryWriter(memoryStream))
                    {
                        writer.Write(confusion1.Length);
                        writer.Write(confusion1);
                        writer.Write(this.Key.Length);
                        writer.Write(this.Key);
                        writer.Write(confusion2.Length);
                        writer.Write(confusion2);
                        writer.Write(this.IV.Length);
                        writer.Write(this.IV);
                        writer.Write(confusion3.Length);
                        writer.Write(confusion3);
                        writer.Flush();

                        // Convert key data into a base64-encoded string.
                        byte[] keyBytes = memoryStream.GetBuffer();
                        keyString = Convert.ToBase64String(keyBytes);
                    }
                }
            }
            catch
            {
            }

            // Any failure while encoding returns an empty string, while Key and IV stay set.
            return keyString;
        }

        /// <summary>
        /// Reads a base64 string encoded with GenerateNewKey to create a valid key
        /// </summary>
        /// <param name="base64Key">Base64 encoded string containing a crypto key</param>
        /// <returns>A value indicating whether the Key was read successfully</returns>
        public bool ReadBase64Key(string base64Key)
        {
            bool result = false;
            // Null, empty, invalid Base64 or an unreadable layout all give false; nothing is
            // thrown.
            if (!string.IsNullOrEmpty(base64Key))
            {
                try
                {
                    // Convert base64 string back into a byte array.
                    byte[] keyData = this.Base64Decode(base64Key);

                    // Read the byte array in to populate the key
                    if (keyData != null)
                    {
                        using (MemoryStream memoryStream = new MemoryStream(keyData))
                        {
                            result = this.ReadKey(memoryStream);
                        }
                    }
                }
                catch
                {
                }
            }

            return result;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Read the key parameters from the given stream.
        /// </summary>
        /// <param name="stream">The stream instance containing the encoded key</param>
        /// <returns>A value indicating the result</returns>
        private bool ReadKey(Stream stream)
        {
            bool result = false;

            try
            {
                // Disposing the reader also closes the stream passed in.
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // ReadInt32 throws when fewer than 4 bytes remain, and a negative length makes
                    // ReadBytes throw; both give false. ReadBytes returns fewer bytes at the end
                    // of the stream instead of throwing, so truncated data can yield a short Key
                    // or IV with the result still true.
                    int length = reader.ReadInt32();
                    // The confusion blocks are read only to skip past them.
                    byte[] confusion1 = reader.ReadBytes(length);

                    int keyLength = reader.ReadInt32();
                    this.Key = reader.ReadBytes(keyLength);

                    length = reader.ReadInt32();
                    byte[] confusion2 = reader.ReadBytes(length);

                    int ivLength = reader.ReadInt32();
                    this.IV = reader.ReadBytes(ivLength);
                    // The trailing confusion3 block is never read.
                    result = true;
                }

            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Generates confusion in the key before encoding it
        /// </summary>
        /// <returns>Array of bytes containing random data</returns>
        private byte[] GenerateConfusion()
        {
            Random rand = new Random();
            int count = rand.Next(128, 256);
            byte[] confusion = new byte[count];
            for (int i = 0; i < count; i++)
            {
                confusion[i] = (byte)rand.Next(256);
            }

            return confusion;
        }

        /// <summary>
        /// Decodes a base64 string into a byte array
        /// </summary>
        /// <param name="encodedStr">The base64 encoded string to decode</param>
        /// <returns>An array of bytes containing the data after decoding</returns>
        private byte[] Base64Decode(string encodedStr)
        {
            if (string.IsNullOrEmpty(encodedStr))
            {
                return null;
            }
            return Convert.FromBase64String(encodedStr);
        }

        #endregion
    }
}

/*
 * Encrypts strings with a SymmetricAlgorithm supplied by the caller, and exchanges its keys as a
 * single Base64 string. CryptoKey.GenerateNewKey creates a fresh key and IV, packs them between
 * blocks of random filler bytes into length-prefixed binary, and Base64-encodes the result;
 * ReadBase64Key parses that layout back. Crypto must be given such a string through Init before
 * Encrypt or Decrypt, which otherwise throw. Encrypt returns Base64 ciphertext of the UTF-8 text.
 * Decrypt returns the plain text, or the input unchanged when it is empty, is not Base64, or
 * cannot be decrypted with the current key.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace DocuSign.Integrations.Encryption
{
	public class Crypto
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Crypto"/> class.
		/// </summary>
		/// <param name="algorithm">The algorithm.</param>
		/// <exception cref="System.ArgumentNullException">algorithm</exception>
		public Crypto(SymmetricAlgorithm algorithm)
		{
			if (algorithm == null)
			{
				throw new ArgumentNullException("algorithm");
			}
			Algorithm = algorithm;
			Initialized = false;

			// The algorithm's key and IV are replaced by zero-filled arrays of the same lengths.
			// Initialized stays false, so Encrypt and Decrypt refuse to run until Init loads a key
			// string.
			var emptyKey = new byte[Algorithm.Key.Length];
			var emptyIV = new byte[Algorithm.IV.Length];

			for (int i = 0; i < Algorithm.Key.Length; i++)
			{
				emptyKey[i] = 0;
			}

			for (int i = 0; i < Algorithm.IV.Length; i++)
			{
				emptyIV[i] = 0;
			}

			Algorithm.Key = emptyKey;
			Algorithm.IV = emptyIV;
		}

		private SymmetricAlgorithm Algorithm { get; set; }
		private bool Initialized { get; set; }

		/// <summary>
		/// Initializes the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentException">key is null or empty</exception>
		/// <exception cref="System.IndexOutOfRangeException">Cryptography not initialized</exception>
		public void Init(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentException("key is null or empty");
			}


			try
			{
				var cKey = new CryptoKey(Algorithm);
				// The key and IV reach the algorithm only when the whole string parses; a false
				// result leaves Initialized false, and the check below throws.
				if (cKey.ReadBase64Key(key))
				{
					Algorithm.Key = cKey.Key;
					Algorithm.IV = cKey.IV;
					Initialized = true;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			if (!Initialized)
			{
				throw new IndexOutOfRangeException("Cryptography not initialized");
			}
		}

		/// <summary>
		/// Encrypts the specified data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentException">data is null or empty</exception>
		/// <exception cref="System.IndexOutOfRangeException">Crypto has not been initialized</exception>
		public string Encrypt(string data)
		{
			if (string.IsNullOrEmpty(data))
			{
				throw new ArgumentException("data is null or empty");
			}

			if (!Initialized)
			{
				throw new IndexOutOfRangeException("Crypto has not been initialized");
			}

			string retVal = string.Empty;


			byte[] plainBytes = Encoding.UTF8.GetBytes(data);

			// The CryptoStream reads plaintext from the memory stream and yields ciphertext,
			// drained 1024 bytes at a time; the final padded block appears only once the source is
			// exhausted.
			using (var encryptor = Algorithm.CreateEncryptor())
			{
				using (MemoryStream stream = new MemoryStream(plainBytes))
				{
					using (CryptoStream cs = new CryptoStream(stream, encryptor, CryptoStreamMode.Read))
					{

						using (var readBackStream = new MemoryStream())
						{
							int readBytes;
							byte[] buffer = new byte[1024];
							do
							{
								readBytes = cs.Read(buffer, 0, 1024);
								if (readBytes != 0)
								{
									readBackStream.Write(buffer, 0, readBytes);
								}
							}
							while (readBytes > 0);

							if (readBackStream.Length > 0)
							{
								// GetBuffer can be longer than the data written, so only Length
								// bytes are encoded. With a 16-byte block and PKCS7 padding, the
								// 5-byte text "hello" becomes 16 cipher bytes, which is 24 Base64
								// characters.
								retVal = Convert.ToBase64String(readBackStream.GetBuffer(), 0, (int)readBackStream.Length);
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Decrypts the specified data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns></returns>
		/// <exception cref="System.IndexOutOfRangeException">Crypto has not been initialized</exception>
		public string Decrypt(string data)
		{
			// Empty input is returned before the Initialized check, so it never throws.
			if (string.IsNullOrEmpty(data))
			{
				return data;
			}

			if (!Initialized)
			{
				throw new IndexOutOfRangeException("Crypto has not been initialized");
			}
			try
			{
				string unencrypted = string.Empty;
				var decryptor = Algorithm.CreateDecryptor();
				using (MemoryStream retrievedStream = new MemoryStream())
				{
					using (var ics = new CryptoStream(retrievedStream, decryptor, CryptoStreamMode.Write))
					{
						byte[] encrypted = new byte[data.Length];
						try
						{
							// Input that is not valid Base64 is returned as is, so plain values
							// pass through unchanged.
							encrypted = Convert.FromBase64CharArray(data.ToCharArray(), 0, data.Length);
						}
						catch
						{
							return data;
						}
						try
						{
							ics.Write(encrypted, 0, encrypted.Length);
							// FlushFinalBlock strips the padding and throws when the key or the
							// data does not match; that case also returns the input instead of
							// failing.
							ics.FlushFinalBlock();

							Encoding utf8 = new UTF8Encoding();
							unencrypted = utf8.GetString(retrievedStream.ToArray());

							return unencrypted;
						}
						catch
						{
							return data;
						}

					}
				}
			}
			catch
			{
				return data;
			}
		}
	}

	/// <summary>
	/// Encryption key encapsulation with a few usefull methods
	/// </summary>
	public class CryptoKey
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CryptoKey"/> class.
		/// </summary>
		/// <param name="algorithm">The algorithm.</param>
		/// <exception cref="System.ArgumentNullException">algorithm is null</exception>
		public CryptoKey(SymmetricAlgorithm algorithm)
		{
			if (algorithm == null)
			{
				throw new ArgumentNullException("algorithm is null");
			}

			Algorithm = algorithm;
		}

		public byte[] Key { get; private set; }
		public byte[] IV { get; private set; }

		private SymmetricAlgorithm Algorithm { get; set; }

		/// <summary>
		/// Generates a new key.
		/// </summary>
		/// <returns></returns>
		public string GenerateNewKey()
		{
			// This regenerates the algorithm object's own key and IV, so any Crypto holding the
			// same algorithm object sees the new values too.
			Algorithm.GenerateIV();
			Algorithm.GenerateKey();

			Key = Algorithm.Key;
			IV = Algorithm.IV;

			byte[] firstConfusion = GenerateConfusion();
			byte[] secondConfusion = GenerateConfusion();
			byte[] thirdConfusion = GenerateConfusion();

			string base64String = string.Empty;
			try
			{
				using (MemoryStream stream = new MemoryStream())
				{
					using (BinaryWriter writer = new BinaryWriter(stream))
					{
						// Layout: each block is a 4-byte Int32 length followed by its bytes, in
						// the order filler, key, filler, IV, filler. For a 32-byte key and a
						// 16-byte IV, that is 20 length bytes, 48 key and IV bytes, and three
						// fillers of 128–255 bytes each.
						writer.Write(firstConfusion.Length);
						writer.Write(firstConfusion);
						writer.Write(Key.Length);
						writer.Write(Key);
						writer.Write(secondConfusion.Length);
						writer.Write(secondConfusion);
						writer.Write(IV.Length);
						writer.Write(IV);
						writer.Write(thirdConfusion.Length);
						writer.Write(thirdConfusion);
						writer.Flush();

						base64String = Convert.ToBase64String(stream.GetBuffer());
					}
				}
			}
			catch { }

			return base64String;
		}

		/// <summary>
		/// Reads a base64 encoded string and populates the IV and Key properties
		/// </summary>
		/// <param name="base64Key">The base64 key.</param>
		/// <returns></returns>
		public bool ReadBase64Key(string base64Key)
		{
			bool ret = false;
			if (!string.IsNullOrEmpty(base64Key))
			{
				try
				{
					byte[] binaryKey = Base64Decode(base64Key);
					if (binaryKey != null)
					{
						using (var memStream = new MemoryStream(binaryKey))
						{
							ret = ReadKey(memStream);
						}
					}
				}
				catch
				{ }
			}

			return ret;
		}

		private bool ReadKey(Stream stream)
		{
			bool ret = false;
			try
			{
				using (var reader = new BinaryReader(stream))
				{
					// Reads the layout that GenerateNewKey writes. The first two filler blocks are
					// read and discarded, and the third is never read. A truncated stream throws
					// and the method returns false, though Key may already have been set.
					int len = reader.ReadInt32();
					byte[] confusion = reader.ReadBytes(len);
					len = reader.ReadInt32();
					Key = reader.ReadBytes(len);
					len = reader.ReadInt32();
					confusion = reader.ReadBytes(len);
					len = reader.ReadInt32();
					IV = reader.ReadBytes(len);
					ret = true;
				}
			}
			catch { }

			return ret;
		}

		private byte[] GenerateConfusion()
		{
			Random rand = new Random();
			// The upper bound of Next is exclusive, so filler lengths range from 128 to 255.
			int length = rand.Next(128, 256);

			byte[] ret = new byte[length];
			for (int i = 0; i < length; i++)
			{
				ret[i] = (byte)rand.Next(256);
			}

			return ret;
		}

		private byte[] Base64Decode(string encodedStr)
		{
			if (string.IsNullOrEmpty(encodedStr))
			{
				return null;
			}

			// Invalid Base64 throws FormatException here, which ReadBase64Key catches and turns
			// into a false result.
			return Convert.FromBase64String(encodedStr);
		}
	}
}

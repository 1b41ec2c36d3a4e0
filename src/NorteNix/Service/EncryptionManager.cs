/*
 * Verifies server-signed data and encrypts or decrypts strings and byte arrays with a symmetric
 * cipher. VerifyAsymetric hashes the data with SHA-1 and checks the signature against an RSA
 * public key read from the resources. EncryptString and DecryptString add UTF-8 and Base64
 * conversion around EncryptByte and DecryptByte. The two byte methods share one static Key and IV
 * with Rijndael defaults, so each reverses the other. The byte and verify methods log failures and
 * return null or false instead of throwing.
 */
namespace NorteNix.Service
{
    using Protection;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    public class EncryptionManager
    {
        private static string LogSource = StringTable.Get(0x1856e);
        /// <summary>
        /// Key and IV are 16 bytes each and are used by both byte methods, so changing either makes
        /// earlier ciphertext undecryptable.
        /// </summary>
        private static byte[] Key = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f };
        private static byte[] IV = new byte[] { 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x1b, 0x1c, 0x1d, 0x1e, 0x1f };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool VerifyAsymetric(byte[] OrjDataFromServer, byte[] ImzaFromServer)
        {
            SHA1Managed managed = new SHA1Managed();
            try
            {
                byte[] rgbHash = managed.ComputeHash(OrjDataFromServer);
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(0x400))
                {
                    // Only a public key is imported, so this provider can verify a signature but
                    // cannot create one.
                    provider.FromXmlString(Properties.Resources.Public);
                    // The algorithm OID looked up here must match the hash that produced rgbHash,
                    // or VerifyHash returns false.
                    return provider.VerifyHash(rgbHash, CryptoConfig.MapNameToOID(StringTable.Get(0x1850c)), ImzaFromServer);
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteLog(LogSource, StringTable.Get(0x18518), exception.Message, EventLogEntryType.Error);
            }
            finally
            {
                managed.Dispose();
                managed = null;
            }
            // This line is reached only after an exception, because a bad signature already
            // returns false above.
            return false;
        }

        /// <summary>
        /// When EncryptByte fails it returns null, and Convert.ToBase64String then throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptString(string Decrypted) => 
            Convert.ToBase64String(EncryptByte(Encoding.UTF8.GetBytes(Decrypted)));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptString(string Encrypted) => 
            Encoding.UTF8.GetString(DecryptByte(Convert.FromBase64String(Encrypted)));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] DecryptByte(byte[] encryptedByte)
        {
            byte[] buffer = null;
            try
            {
                RijndaelManaged managed = new RijndaelManaged();
                ICryptoTransform transform = managed.CreateDecryptor(Key, IV);
                MemoryStream stream = new MemoryStream(encryptedByte);
                CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Read);
                // After padding is removed, the plaintext is never longer than the ciphertext, so
                // this size is enough. For example, 32 cipher bytes hold at most 31 plain bytes.
                byte[] buffer2 = new byte[encryptedByte.Length];
                int count = stream2.Read(buffer2, 0, buffer2.Length);
                buffer = new byte[count];
                Array.Copy(buffer2, 0, buffer, 0, count);
            }
            catch (Exception exception)
            {
                LogManager.WriteLog(LogSource, StringTable.Get(0x1853a), exception.Message, EventLogEntryType.Error);
            }
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] EncryptByte(byte[] plainByte)
        {
            byte[] buffer = null;
            try
            {
                RijndaelManaged managed = new RijndaelManaged();
                ICryptoTransform transform = managed.CreateEncryptor(Key, IV);
                MemoryStream stream = new MemoryStream();
                CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Write);
                stream2.Write(plainByte, 0, plainByte.Length);
                // This writes the padded last block. Without it the tail would be lost. For
                // example, 5 plain bytes become 16 cipher bytes, and 16 plain bytes become 32.
                stream2.FlushFinalBlock();
                buffer = stream.ToArray();
            }
            catch (Exception exception)
            {
                LogManager.WriteLog(LogSource, StringTable.Get(0x18554), exception.Message, EventLogEntryType.Error);
            }
            return buffer;
        }
    }
}

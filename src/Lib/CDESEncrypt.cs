/*
 * Encrypts strings with DES and writes the ciphertext as uppercase hex, and reverses that step.
 * The DES key and IV are both the ASCII bytes of the first eight lowercase hex characters of the
 * key string's MD5 from CMD5Helper. The one-argument overloads use a fixed key string and put a
 * "JY" marker in front of the ciphertext, which the matching Decrypt checks for and strips before
 * decoding the rest.
 */
using System;
using System.Security.Cryptography;

namespace GalveBex
{
    /// <summary>
    /// DES 加密 解密类 由于DES密钥必须是8位 此处使用密钥的MD5值 为32位16进制 取前8位作为字符串密钥
    /// </summary>
    public class CDESEncrypt
    {
        public static string Encrypt(string Text)
        {
            // The JY prefix is what the one-argument Decrypt looks for; text without it decrypts
            // to an empty string.
            return "JY" + CDESEncrypt.Encrypt(Text, "DES_KEY_PLACEHOLDER");
        }
        #region DES加密、解密
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Encrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(Text);
            // CMD5Helper.MD5 returns 32 lowercase hex characters, and the first eight become the 8
            // key bytes DES needs. Key and IV are the same bytes, so the same plaintext and key
            // always give the same ciphertext.
            descsp.Key = System.Text.Encoding.ASCII.GetBytes(CMD5Helper.MD5(sKey).Substring(0, 8));
            descsp.IV = System.Text.Encoding.ASCII.GetBytes(CMD5Helper.MD5(sKey).Substring(0, 8));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, descsp.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block; without it the output would lose its
            // tail. With the default PKCS7 padding the ciphertext is a multiple of 8 bytes, e.g. 5
            // input bytes give 8 bytes, or 16 hex characters.
            cs.FlushFinalBlock();
            System.Text.StringBuilder ret = new System.Text.StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Two uppercase hex digits per byte, so the result is twice the ciphertext length.
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        public static string Decrypt(string Text)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                // Null, empty and unmarked input all return an empty string rather than throwing.
                if (!Text.StartsWith("JY"))
                {
                    return "";
                }
                return CDESEncrypt.Decrypt(Text.Substring(2), "DES_KEY_PLACEHOLDER");
            }
            return "";
        }
        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Decrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider ds = new DESCryptoServiceProvider();
            // Each byte takes two hex characters, and an odd trailing character is dropped. A pair
            // that is not hex makes Convert.ToInt32 throw.
            Int32 len = (Text.Length / 2);
            byte[] inputByteArray = new byte[len];
            Int32 x, i;
            for (x = 0; x < len; x++)
            {
                i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                inputByteArray[x] = (byte)i;
            }
            ds.Key = System.Text.Encoding.ASCII.GetBytes(CMD5Helper.MD5(sKey).Substring(0, 8));
            ds.IV = System.Text.Encoding.ASCII.GetBytes(CMD5Helper.MD5(sKey).Substring(0, 8));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ds.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // A ciphertext whose length is not a multiple of 8, or a different key, can fail the
            // padding check here with a CryptographicException, which is not caught.
            cs.FlushFinalBlock();
            // Uses Encoding.Default as Encrypt does, so text only comes back unchanged when both
            // sides run with the same default encoding.
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }
        #endregion
    }
}

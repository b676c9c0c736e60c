/*
 * Holds two symmetric schemes over one fixed key. EncodeAES encrypts with AES in CBC mode and a
 * fixed IV, while ApiEncrypt and ApiDecrypt run 3DES in ECB mode. All of them exchange UTF-8 text
 * as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace IxraTix.Interface
{
    /// <summary>
    /// AES及3DES加密解密帮助类。
    /// </summary>
    internal class EncryptionHelper
    {
        internal static string EncodeAES(string text)
        {
            var aes = new RijndaelManaged();

            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = 128;//128, 192,256为密钥长度,密钥长度必须是8的倍数
            aes.BlockSize = 128;//128, 192,256为块大小，块大小必须是8的倍数

            // Assigning Key resets KeySize, so the key's own length decides the final key size.
            // The IV must be 16 bytes to match the 128-bit block.
            aes.Key = GetSecretKey();
            aes.IV = GetSecretIV();

            // The using block disposes the cipher after the single TransformFinalBlock call has
            // padded and encrypted the whole input.
            using (aes)
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);
                byte[] result = encryptor.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(result);
            }
        }

        private static byte[] GetSecretKey()
        {
            return System.Text.Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_24BYTES!");
        }
        private static byte[] GetSecretIV()
        {
            return System.Text.Encoding.UTF8.GetBytes("IV_PLACEHOLDER16");
        }

        ///// <summary>
        ///// 加密
        ///// </summary>
        ///// <param name="plainText"></param>
        ///// <returns></returns>
        internal static string ApiEncrypt(string plainText)
        {
            // Blank input returns an empty string instead of ciphertext, so blank values
            // round-trip to empty.
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return string.Empty;
            }
            return Encrypt(plainText);
        }

        ///// <summary>
        ///// 解密
        ///// </summary>
        ///// <param name="cipherText"></param>
        ///// <returns></returns>
        internal static string ApiDecrypt(string cipherText)
        {
            // Blank input yields an empty string. Any other text must be Base64 produced by
            // ApiEncrypt, or the decoding or unpadding throws.
            if (string.IsNullOrWhiteSpace(cipherText))
            {
                return string.Empty;
            }
            return Decrypt(cipherText);
        }

        private static string Encrypt(string plainText)
        {
            using (var cryptoProvider = new TripleDESCryptoServiceProvider())
            {
                cryptoProvider.Mode = CipherMode.ECB;
                cryptoProvider.Padding = PaddingMode.PKCS7;
                // The key bytes are copied into a zero-filled 24-byte buffer, so a shorter key is
                // padded with zeros. ECB mode takes no IV.
                var bKey = new byte[24];
                byte[] buff = GetSecretKey();
                Array.Copy(buff, bKey, buff.Length);
                cryptoProvider.Key = bKey;
                var cryptoTransform = cryptoProvider.CreateEncryptor();
                var toEncryptArray = Encoding.UTF8.GetBytes(plainText);
                var result = cryptoTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(result);
            }
        }

        private static string Decrypt(string cipherText)
        {
            using (var cryptoProvider = new TripleDESCryptoServiceProvider())
            {
                cryptoProvider.Mode = CipherMode.ECB;
                cryptoProvider.Padding = PaddingMode.PKCS7;
                var bKey = new byte[24];
                byte[] buff = GetSecretKey();
                Array.Copy(buff, bKey, buff.Length);
                cryptoProvider.Key = bKey;
                var cryptoTransform = cryptoProvider.CreateDecryptor();
                // Reverses Encrypt with the same padded key: Base64 decode, then 3DES decrypt and
                // PKCS7 unpad, then UTF-8 decode.
                var toDecryptArray = Convert.FromBase64String(cipherText);
                var result = cryptoTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                return Encoding.UTF8.GetString(result);

            }
        }

    }
}

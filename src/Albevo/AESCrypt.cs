/*
 * Encrypts and decrypts strings with AES in CBC mode with PKCS7 padding, using the UTF-8 bytes of
 * the key and IV text directly. Encrypt returns the ciphertext as Base64 and Decrypt expects that
 * Base64 back, so the pair round-trips when both get the same key and IV.
 */
using System.Security.Cryptography;
using System;
using System.Text;
using UnityEngine;


namespace Albevo
{
    public class AESCrypt
    {
        // Encrypt
        public static string Encrypt(string toEncrypt, string key, string iv)
        {
            // The key must come to 16, 24 or 32 UTF-8 bytes. Byte count decides, not character
            // count, so non-ASCII characters change the length.
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] ivArray = UTF8Encoding.UTF8.GetBytes(iv);
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;

            // The IV must be 16 bytes, the default Rijndael block size.
            rDel.IV = ivArray;
            // CBC Mode and Pkcs7 same as Pkcs5
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
                toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        // Decrypt

        public static string Decrypt(string toDecrypt, string key, string iv)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);

            byte[] ivArray = UTF8Encoding.UTF8.GetBytes(iv);

            // FromBase64String throws a FormatException on text that is not valid Base64.
            byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);

            RijndaelManaged rDel = new RijndaelManaged();

            rDel.Key = keyArray;
            rDel.IV = ivArray;

            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            // With a wrong key or IV, the padding check on the final block usually fails and this
            // throws a CryptographicException.
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0,
              toDecryptArray.Length);

            return UTF8Encoding.UTF8.GetString(resultArray);

        }
    }
}

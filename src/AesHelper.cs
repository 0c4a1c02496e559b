/*
 * Encrypts and decrypts strings with 128-bit Rijndael in CBC mode, taking the key from a password
 * string and the IV from a UTF-8 string. Encryption pads with zero bytes and passes the ciphertext
 * to ByteHelper.ToHex, while decryption reads its input as Base64 and strips PKCS7 padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>  
/// AES 加密(高级加密标准，是下一代的加密算法标准，速度快，安全级别高，目前 AES 标准的一个实现是 Rijndael 算法)  
/// </summary>  
public class AesHelper
{

    public static string AESEncrypt(string text, string password, string iv)
    {
        SymmetricAlgorithm aesProvider = new RijndaelManaged();
        aesProvider.Mode = CipherMode.CBC;
        aesProvider.Padding = PaddingMode.Zeros;
        aesProvider.KeySize = 128;
        aesProvider.BlockSize = 128;
        byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
        // The key is always 16 bytes: the password's UTF-8 bytes are copied in and cut off at 16,
        // and any remaining slots stay zero, so "abc" gives three bytes then thirteen zeros.
        byte[] keyBytes = new byte[16];
        int length = passwordBytes.Length;
        if (length > keyBytes.Length)
            length = keyBytes.Length;
        Array.Copy(passwordBytes, keyBytes, length);
        aesProvider.Key = keyBytes;
        byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
        // With a 128-bit block the IV must be exactly 16 bytes, so iv has to encode to 16 UTF-8
        // bytes or this assignment throws.
        aesProvider.IV = ivBytes;
        ICryptoTransform cryptoTransform = aesProvider.CreateEncryptor();
        byte[] plainBytes = Encoding.UTF8.GetBytes(text);
        return ByteHelper.ToHex(cryptoTransform.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
    }

    public static string AESDecrypt(string text, string password, string iv)
    {
        SymmetricAlgorithm aesProvider = new RijndaelManaged();
        aesProvider.Mode = CipherMode.CBC;
        aesProvider.Padding = PaddingMode.PKCS7;
        aesProvider.KeySize = 128;
        aesProvider.BlockSize = 128;
        byte[] inputBuffer = Convert.FromBase64String(text);
        byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
        byte[] keyBytes = new byte[16];
        int length = passwordBytes.Length;
        if (length > keyBytes.Length)
            length = keyBytes.Length;
        Array.Copy(passwordBytes, keyBytes, length);
        aesProvider.Key = keyBytes;
        byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
        aesProvider.IV = ivBytes;
        ICryptoTransform cryptoTransform = aesProvider.CreateDecryptor();
        byte[] plainBytes = cryptoTransform.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
        return Encoding.UTF8.GetString(plainBytes);
    }
}

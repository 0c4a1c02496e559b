using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>  
/// AES 加密(高级加密标准，是下一代的加密算法标准，速度快，安全级别高，目前 AES 标准的一个实现是 Rijndael 算法)  
/// </summary>  
public class AesHelper
{

    /// <summary>
    /// The key is the UTF-8 bytes of password, cut or zero-filled to 16: "abc" gives 61 62 63
    /// followed by 13 zero bytes, and a longer password keys on its first 16 bytes only. iv must be
    /// exactly 16 UTF-8 bytes, or setting IV throws.
    /// </summary>
    public static string AESEncrypt(string text, string password, string iv)
    {
        SymmetricAlgorithm aesProvider = new RijndaelManaged();
        aesProvider.Mode = CipherMode.CBC;
        // Zero padding fills to a multiple of 16 bytes: 5 bytes of text give 16 bytes, which is 32
        // hex characters. Text already a multiple of 16 gets no extra block.
        aesProvider.Padding = PaddingMode.Zeros;
        // The sizes are set before Key and IV because changing KeySize clears Key and changing
        // BlockSize clears IV.
        aesProvider.KeySize = 128;
        aesProvider.BlockSize = 128;
        byte[] bytes1 = Encoding.UTF8.GetBytes(password);
        byte[] bytes2 = new byte[16];
        int length = bytes1.Length;
        if (length > bytes2.Length)
            length = bytes2.Length;
        Array.Copy(bytes1, bytes2, length);
        aesProvider.Key = bytes2;
        byte[] bytes3 = Encoding.UTF8.GetBytes(iv);
        aesProvider.IV = bytes3;
        ICryptoTransform cryptoTransform = aesProvider.CreateEncryptor();
        byte[] bytes4 = Encoding.UTF8.GetBytes(text);
        return ByteHelper.ToHex(cryptoTransform.TransformFinalBlock(bytes4, 0, bytes4.Length));
    }

    /// <summary>
    /// The input must be Base64 whose bytes are a multiple of 16 and end in valid PKCS7 padding, or
    /// Convert or TransformFinalBlock throws. Key and IV follow the same rules as AESEncrypt.
    /// </summary>
    public static string AESDecrypt(string text, string password, string iv)
    {
        SymmetricAlgorithm aesProvider = new RijndaelManaged();
        aesProvider.Mode = CipherMode.CBC;
        aesProvider.Padding = PaddingMode.PKCS7;
        aesProvider.KeySize = 128;
        aesProvider.BlockSize = 128;
        byte[] inputBuffer = Convert.FromBase64String(text);
        byte[] bytes1 = Encoding.UTF8.GetBytes(password);
        byte[] bytes2 = new byte[16];
        int length = bytes1.Length;
        if (length > bytes2.Length)
            length = bytes2.Length;
        Array.Copy(bytes1, bytes2, length);
        aesProvider.Key = bytes2;
        byte[] bytes3 = Encoding.UTF8.GetBytes(iv);
        aesProvider.IV = bytes3;
        ICryptoTransform cryptoTransform = aesProvider.CreateDecryptor();
        byte[] bytes4 = cryptoTransform.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
        return Encoding.UTF8.GetString(bytes4);
    }
}

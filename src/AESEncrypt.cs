/*
 * Encrypts and decrypts ASCII strings with AES in CFB mode and passes ciphertext around as Base64
 * text. The public Encrypt and Decrypt both hash the fixed password with SHA-256 into a 32-byte
 * key and build a 16-byte IV. They pass these to the private helpers, which write the bytes
 * through a CryptoStream into a MemoryStream. Because both sides derive the same key and IV,
 * Decrypt(Encrypt(s)) gives back s for ASCII input.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class AESEncrypt
{
    //AES

    private const string password = "CHANGE_ME_AES_PASSWORD";
	
	private static string EncryptString(string plainText, byte[] key, byte[] iv)
    {
        using Aes aesAlg = Aes.Create();

        aesAlg.Mode = CipherMode.CFB;

		var betterKey = new byte[32];
        // Copies exactly 32 bytes for an AES-256 key: a shorter key makes Array.Copy throw, and a
        // longer one is cut to its first 32 bytes.
        Array.Copy(key, 0, betterKey, 0, 32);
        
		aesAlg.Key = betterKey; 
		aesAlg.IV = iv;

        MemoryStream msEncrypt = new MemoryStream();
        using ICryptoTransform encryptor = aesAlg.CreateEncryptor();

        CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

        // Characters outside ASCII become '?' here, so such text does not survive a round trip.
        byte[] toEncryptedArray = Encoding.ASCII.GetBytes(plainText);

        csEncrypt.Write(toEncryptedArray, 0, toEncryptedArray.Length);
        // FlushFinalBlock pushes out the final bytes, so msEncrypt must be read only after this
        // call.
        csEncrypt.FlushFinalBlock();

        byte[] encrypted = msEncrypt.ToArray();

        msEncrypt.Close();
        csEncrypt.Close();

        return (Convert.ToBase64String(encrypted, 0, encrypted.Length));
    }

    private static string DecryptString(string cipherText, byte[] key, byte[] iv)
    {
        using Aes aesAlg = Aes.Create();

        aesAlg.Mode = CipherMode.CFB;

		var betterKey = new byte[32];
        Array.Copy(key, 0, betterKey, 0, 32);

        aesAlg.Key = betterKey; 
		aesAlg.IV = iv;

        MemoryStream msDecrypt = new MemoryStream();
        using ICryptoTransform decryptor = aesAlg.CreateDecryptor();

        CryptoStream csEncrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write);

        string result = string.Empty;

        try
        {
            // Invalid Base64 throws a FormatException here; the finally block still closes both
            // streams, and the exception reaches the caller.
            byte[] fromEncryptedArray = Convert.FromBase64String(cipherText);

            csEncrypt.Write(fromEncryptedArray, 0, fromEncryptedArray.Length);
            csEncrypt.FlushFinalBlock();

            byte[] encrypted = msDecrypt.ToArray();

            result = Encoding.ASCII.GetString(encrypted, 0, encrypted.Length);
        }
        finally
        {
            msDecrypt.Close();
            csEncrypt.Close();
        }


        return result;
    }

    public static string Encrypt(string stringToEncrypt)
    {
        using SHA256 sha256 = SHA256.Create();
        byte[] hashClient = sha256.ComputeHash(Encoding.ASCII.GetBytes(password));
        byte[] iv = new byte[16];

        return EncryptString(stringToEncrypt, hashClient, iv);
    }

    public static string Decrypt(string stringToDecrypt)
    {
        using SHA256 sha256 = SHA256.Create();
        byte[] hashClient = sha256.ComputeHash(Encoding.ASCII.GetBytes(password));
        byte[] iv = new byte[16];
        return DecryptString(stringToDecrypt, hashClient, iv);
    }
}

/*
 * Produces the MD5 digest of a string's UTF-8 bytes, written as 32 lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Hashes values with MD5
/// </summary> 

public static class MD5Script
{
    /// <summary>
    /// Hashes the given input as a lowercase hex string
    /// </summary> 
    /// <param name="strToEncrypt">string to hash</param> 
    public static string Encrypt(string strToEncrypt)
    {
        byte[] byt = new UTF8Encoding().GetBytes(strToEncrypt);
        using MD5CryptoServiceProvider crypto = new MD5CryptoServiceProvider();
        byte[] bb = crypto.ComputeHash(byt);
        // Starts as null; concatenation treats null as empty, so the first += leaves just the
        // first byte's two digits.
        string enc = null;
        for (int i = 0; i < bb.Length; i++)
        {
            // Each byte is padded to two hex digits, so for example 0x05 appends "05".
            enc += Convert.ToString(bb[i], 16).PadLeft(2, '0');
        }
        return enc.PadLeft(32, '0');
    }

}

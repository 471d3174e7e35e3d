/*
 * Wraps XOREncryptionDecryption's Encode and Decode behind password-taking static calls, and
 * Decrypt returns the caller's fallback whenever decoding yields an empty string.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Cryp
{
    public static string Encrypt(string data, string password)
    {
        return XOREncryptionDecryption.Encode(data, password);
    }

    public static string Decrypt(string data, string password, string defaut)
    {
        var result = XOREncryptionDecryption.Decode(data, password);
        if (result != string.Empty)
        {
            return result;
        }
        return defaut;
    }
}

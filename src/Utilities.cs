/*
 * Holds the PlayerPrefs key names for the stored check values, and the MD5 helper that produces
 * those values.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class Utilities
{
    // Verify Link Infomation
    public static string moneyVerifyField = "2sQtVhi5L4";
    public static string carListStrVerifyField = "lX6Me0eLTV";
    public static string playerCarVerifyField = "Uhkqe1jhJi";

    // Verify
    public static int randomNumber = 822601;
    public static string randomString = "YOUR_SALT_HERE";

    public static string Md5Sum(string strToEncrypt)
    {
        // randomString is appended before hashing, so changing it makes every stored balance check
        // fail, and PlayerMoney then resets the balance on the next load.
        strToEncrypt = strToEncrypt + randomString;
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // hash bytes
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);
        md5.Clear();

        // Convert the hash bytes to a string (base 16)
        string hashString = string.Empty;

        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, so the 16-byte MD5 result gives 32
            // characters.
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }
}

using System;
using System.Text;

/// <summary>
/// Decodes a save value written by Encrypter.
/// </summary>
public class Decrypter {

    public static string fDecrypt(string value) {
        return Encoding.UTF8.GetString(Convert.FromBase64String(value));
    }
}

using System;
using System.Text;

/// <summary>
/// Encodes a save value (base64 of its UTF-8 bytes); Decrypter reverses it.
/// </summary>
public class Encrypter {

    public static string fEncrypt(string value) {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
    }
}

/*
 * Hashes a string with SHA-256 and returns the digest as lowercase hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace BusinessLayer.Utils;

public class Encrypt
{
    //Metodo para codificar en SHA256
    public static string GetSHA256(string str)
    {
        SHA256 sha256 = SHA256.Create();
        var asciiEncoding = new ASCIIEncoding();

        var stream = (byte[]) null;
        var sb = new StringBuilder();
        stream = sha256.ComputeHash(asciiEncoding.GetBytes(str));

        for (int i = 0; i < stream.Length; i++)
        {
            // The x2 format writes each byte as two lowercase hex digits, so the 32-byte digest
            // always becomes a 64-character string.
            sb.AppendFormat("{0:x2}", stream[i]);
        }

        return sb.ToString();

    }
}

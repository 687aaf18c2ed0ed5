// Stand-in for the payment gateway's integration kit (CCA.Util.CCACrypto), which can't be had here.
// Encrypt hex-encodes the request; Decrypt plays the gateway's answer to it: the order comes back unpaid.
using System;
using System.Text;

namespace CCA.Util
{
    public class CCACrypto
    {
        public string Encrypt(string plainText, string workingKey)
        {
            return BitConverter.ToString(Encoding.UTF8.GetBytes(plainText)).Replace("-", "");
        }

        public string Decrypt(string encText, string workingKey)
        {
            encText = encText ?? "";
            byte[] bytes = new byte[encText.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(encText.Substring(i * 2, 2), 16);
            return Encoding.UTF8.GetString(bytes) + "&order_status=Unpaid&status_message=Unpaid";
        }
    }
}

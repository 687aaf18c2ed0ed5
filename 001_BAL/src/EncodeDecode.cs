/*
 * Reversibly turns text into characters from the _b64 alphabet and back again. Encode XORs each
 * character with the repeating key, adds the key length and writes the result as 8 bits. It then
 * emits one alphabet character per 4-bit nibble, at index nibble*4 plus a position counter that
 * cycles from 0 to 3. Decode undoes both steps in reverse order. DecodeString accepts either a
 * plain integer or an encoded one.
 */
using System;   

namespace BAL
{
    public class EncodeDecode
    {

        static string _b64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijk.mnopqrstuvwxyz-123456789+/=";
        static string key = "YOUR_ENCODING_KEY";


        public static string Encode(string data)
        {
            int keyIndex = 0;
            string eightBitResult = "";
            foreach (char c in data)
            {
                // Precondition: the shifted value must fit in 8 bits, because DecToBinary throws
                // when its padding count would go negative.
                int dec = (c ^ key[keyIndex]) + key.Length;
                if (++keyIndex >= key.Length)
                {
                    keyIndex = 0;
                }
                eightBitResult += DecToBinary(dec, 8);
            }
            int bitIndex = 0;
            string base64Result = "";
            for (int i = 0; i < eightBitResult.Length; i = i + 4)
            {
                int dec = BinToDec(eightBitResult.Substring(i, 4));
                // Example: nibble 5 at counter 2 maps to index 5*4+2 = 22. The largest index
                // reachable is 15*4+3 = 63.
                base64Result += GetB64FromN(dec * 4 + bitIndex);
                if (++bitIndex > 3)
                {
                    bitIndex = 0;
                }
            }
            return base64Result;
        }

        public static string Decode(string data)
        {
            int keyIndex = 0;
            string eightBitResult = "";
            foreach (char c in data)
            {
                // Inverts the index mapping, so index 22 at counter 2 gives (22-2)/4 = 5. A
                // character not in the alphabet yields -1 from IndexOf, which DecToBinary turns
                // into 0000.
                int dec = (GetNFromB64(c) - keyIndex) / 4;
                eightBitResult += DecToBinary(dec, 4);
                if (++keyIndex > 3)
                {
                    keyIndex = 0;
                }
            }
            int bitIndex = 0;
            string base64Result = "";
            for (int i = 0; i < eightBitResult.Length; i = i + 8)
            {
                // Trailing bits that do not fill a whole byte are dropped.
                if (i + 8 > eightBitResult.Length)
                {
                    break;
                }
                decimal dec = BinToDec(eightBitResult.Substring(i, 8));
                int result = ((int)dec - key.Length) ^ key[bitIndex];
                if (++bitIndex >= key.Length)
                {
                    bitIndex = 0;
                }
                base64Result += new string((char)result, 1);
            }
            return base64Result;
        }

        private static int GetNFromB64(char n)
        {
            return _b64.IndexOf(n);
        }

        private static string GetB64FromN(int n)
        {
            if (n > _b64.Length)
            {
                return "=";
            }
            return new string(_b64[n], 1); ;
        }

        private static string DecToBinary(int value, int length)
        {
            string binValue = "";
            while (value > 0)
            {
                // Digits are gathered least significant first and reversed below. A value of 0 or
                // less produces only padding zeros.
                binValue += (value % 2);
                value /= 2;
            }
            string rstr1 = "";
            foreach (char c in binValue)
                rstr1 = new String(c, 1) + rstr1;
            binValue = rstr1;
            binValue = new string('0', length - binValue.Length) + binValue;
            return binValue;
        }

        private static int BinToDec(string Binary)
        {
            return Convert.ToInt32(Binary, 2);
        }


        public static int DecodeString(string Values)
        {
            int output = 0;
            try
            {
                // Null, empty or whitespace input is treated as 0.
                if (string.IsNullOrWhiteSpace(Values))
                    Values = "0";
                int n;
                if (int.TryParse(Values, out n))
                {
                    output = Convert.ToInt32(Values);
                }
                else
                {
                    output = Convert.ToInt32(EncodeDecode.Decode(Values));
                }
                return output;
            }
            catch (Exception Ex)
            {
                throw new Exception();
            }

        }

    }
}

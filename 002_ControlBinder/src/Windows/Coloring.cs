/*
 * Converts between colors and #RRGGBB strings using hand-written hex parsing and formatting.
 * HexToColor splits the string into three two-digit parts for HexToInt. ColorToHex pads each
 * channel through the two-argument IntToHex, which builds digits from the lowest up and reverses
 * them with ReverseString.
 */
using System;
using System.Drawing;
namespace ControlBinder.Windows
{
    public sealed class Coloring
    {
        public static string ReverseString(string inStr)
        {

            string returnStr = "";
            for (int i = inStr.Length - 1; i >= 0; i--)
            {
                returnStr += inStr[i];
            }

            return returnStr;

        }
        public static int HexToInt(string hexstr)
        {
            int ret, i = 0;
            hexstr = hexstr.ToUpper();
            char[] digit = hexstr.ToCharArray();

            // Walks the digits from the rightmost, weighting each by a power of 16, so 1A gives
            // 1×16 + 10 = 26. Any character outside 0-9 and A-F makes the whole result 0.
            for (ret = (digit.Length - 1); ret >= 0; ret--)
            {
                if ((digit[ret] >= '0') && (digit[ret] <= '9'))
                {
                    i += (digit[ret] - 48) * (int)(Math.Pow(16, (digit.Length - 1 - ret)));
                }

                else if ((digit[ret] >= 'A') && (digit[ret] <= 'F'))
                {
                    i += (digit[ret] - 55) * (int)(Math.Pow(16, (digit.Length - 1 - ret)));
                }

                else
                {
                    i = 0;
                    break;
                }
            }

            return i;
        }

        public static string IntToHex(int hexint)
        {


            int index = 1;
            int cByte;

            string hexval = "";

            // Each pass extracts the next hex digit up, lowest first, and stops once 16 to the
            // power index-1 exceeds hexint+15. For example, 255 yields F then F, giving FF after
            // reversal, and 0 yields 0.
            while ((hexint + 15) > Math.Pow(16, (index - 1)))
            {
                cByte = (int)(hexint % Math.Pow(16, index));
                cByte = (int)(cByte / Math.Pow(16, (index - 1)));

                if (cByte <= 9)
                {
                    hexval += (char)(cByte + 48);
                }
                else
                {
                    hexval += (char)(cByte + 55);
                }

                hexint -= cByte;
                index++;


            }


            return ReverseString(hexval);
        }

        public static string IntToHex(int hexint, int length)
        {
            string hexstr = IntToHex(hexint);
            string extend = "";
            // Pads with leading zeros only, so 10 with length 2 gives 0A, and longer strings are
            // returned as they are.
            if (hexstr.Length < length)
            {
                for (int count = 0; count < length - hexstr.Length; count++)
                {
                    extend += "0";
                }
            }
            return (extend + hexstr);
        }

        public static Color HexToColor(string hexString)
        {

            Color Result;
            int red = 0, green = 0, blue = 0;
            // Anything other than # followed by exactly six characters gives White. #FF8000 gives
            // red 255, green 128 and blue 0.
            if ((hexString.StartsWith("#")) && (hexString.Length == 7))
            {
                red = HexToInt(hexString.Substring(1, 2));
                green = HexToInt(hexString.Substring(3, 2));
                blue = HexToInt(hexString.Substring(5, 2));

                Result = Color.FromArgb(red, green, blue);
            }
            else
            {
                Result = Color.White;
            }
            return Result;
        }

        public static string ColorToHex(Color actColor)
        {
            return ("#" + IntToHex(actColor.R, 2) + IntToHex(actColor.G, 2) + IntToHex(actColor.B, 2));
        }
    }
}

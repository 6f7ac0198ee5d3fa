/*
 * Formats a double as scientific-notation text: a mantissa with one digit before the point, then
 * "E", a sign and an exponent padded to at least two digits. The magnitude is first normalised
 * into [1,10) while the exponent is counted. The mantissa digits are then read by position from
 * the value's default ToString text and cut, not rounded. KXJSF pads the mantissa to a fixed width
 * with zeros, while KXJSFWithoutZ keeps only the digits present. A validNum of 3 keeps two
 * decimals, and any other value keeps three.
 */
using System;
using System.Linq;

namespace DalbeTec.WinformChar
{
    /// <summary>
    /// Science count.
    /// </summary>
    public abstract class ScienceCount
    {
        /// <summary>
        /// Count with science type.
        /// </summary>
        /// <param name="num">Number in.</param>
        /// <param name="validNum">How many numbers before dot. Such as "100E-4", this validNum=3.</param>
        /// <returns>Counted string.</returns>
        public static string KXJSF(double num, int validNum)
        {
            double value = Math.Abs(num);
            // Counts the power of ten removed by the loop below. It becomes the exponent.
            int num2 = 0;
            // Normalises the magnitude into [1,10) while counting the exponent; 0.0123 gives 1.23
            // and -2. Zero stays 0 with exponent 0. Infinity is returned as its own text before this loop.
            if (double.IsInfinity(num))
                return num.ToString();
            while (value >= 10 || value < 1 && value != 0)
            {
                if (value >= 10)
                {
                    value /= 10;
                    ++num2;
                }
                else
                {
                    value *= 10;
                    --num2;
                }
            }
            // Traced: 0.0123 with validNum 3 normalises to 1.23 with exponent -2, giving
            // "1.23E-02". Zero gives "0.00E+00". A negative input only adds the leading "-".
            if (validNum == 3)
                return (num >= 0 ? "" : "-") + ReturnBef3(value, true) + "E" + ReturnAft(num2);
            else
                return (num >= 0 ? "" : "-") + ReturnBef4(value, true) + "E" + ReturnAft(num2);
        }
        /// <summary>
        /// Count with science type.
        /// </summary>
        /// <param name="num">Number in.</param>
        /// <param name="validNum">How many numbers before dot. Such as "100E-4", this validNum=3.</param>
        /// <returns>Counted string.</returns>
        public static string KXJSFWithoutZ(double num, int validNum)
        {
            double value = Math.Abs(num);
            int num2 = 0;
            if (double.IsInfinity(num))
                return num.ToString();
            // Same normalisation as in KXJSF. It ends at once for zero.
            while (value >= 10 || value < 1 && value != 0)
            {
                if (value >= 10)
                {
                    value /= 10;
                    ++num2;
                }
                else
                {
                    value *= 10;
                    --num2;
                }
            }
            // Without padding, 2 gives "2.0E+00" and 2.5 gives "2.5E+00" for either validNum.
            if (validNum == 3)
                return (num >= 0 ? "" : "-") + ReturnBef3(value, false) + "E" + ReturnAft(num2);
            else
                return (num >= 0 ? "" : "-") + ReturnBef4(value, false) + "E" + ReturnAft(num2);
        }

        private static string ReturnBef3(double bef, bool addZero)
        {
            if (bef.ToString() != null)
            {
                // Digits are picked by position: index 0 is the single digit before the separator,
                // and index 2 onward are the decimals. The culture's separator at index 1 is never
                // copied; "." is always written instead.
                char[] chArray = bef.ToString().ToCharArray();
                switch (chArray.Length)
                {
                    // A whole mantissa such as "7" becomes "7.00" when padded and "7.0" when not.
                    case 1:
                    case 2:
                        if (addZero)
                            return string.Concat(chArray[0].ToString(), ".", "00");
                        else
                            return string.Concat(chArray[0].ToString(), ".", "0");
                    case 3:
                        if (addZero)
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), "0");
                        else
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString());
                    // Four or more characters keep the first two decimals and drop the rest
                    // without rounding, so 1.239 gives "1.23". addZero has no effect here.
                    default:
                        return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), chArray[3].ToString());
                }
            }
            else
                return "000";
        }

        private static string ReturnBef4(double bef, bool addZero)
        {
            if (bef.ToString() != null)
            {
                char[] chArray = bef.ToString().ToCharArray();
                switch (chArray.Length)
                {
                    case 1:
                    case 2:
                        if (addZero)
                            return string.Concat(chArray[0].ToString(), ".", "000");
                        else
                            return string.Concat(chArray[0].ToString(), ".", "0");
                    case 3:
                        if (addZero)
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), "00");
                        else
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString());
                    case 4:
                        if (addZero)
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), chArray[3].ToString(), "0");
                        else
                            return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), chArray[3].ToString());
                    default:
                        // Five or more characters keep three decimals, so 9.87654 gives "9.876"
                        // with or without padding.
                        return string.Concat(chArray[0].ToString(), ".", chArray[2].ToString(), chArray[3].ToString(), chArray[4].ToString());
                }
            }
            else
                return "0000";
        }

        private static string ReturnAft(int aft)
        {
            if (aft.ToString() != null)
            {
                string str1;
                // The digit count of the absolute exponent picks the padding.
                int length = Math.Abs(aft).ToString().ToCharArray().Length;
                switch (length)
                {
                    // One digit is padded to two and two digits to three: -2 gives "-02" and 12
                    // gives "+012". Three or more digits are kept as they are.
                    case 1:
                        str1 = string.Concat("0", Math.Abs(aft).ToString().ToCharArray()[0]);
                        break;
                    case 2:
                        str1 = string.Concat("0", Math.Abs(aft).ToString().ToCharArray()[0], Math.Abs(aft).ToString().ToCharArray()[1]);
                        break;
                    default:
                        str1 = Math.Abs(aft).ToString();
                        break;
                }
                // Zero and positive exponents get "+".
                return (aft >= 0 ? "+" : "-") + str1;
            }
            else
                return "+000";
        }

    }
}

/*
 * Computes and checks the check digit of 13-digit codes, and turns such a code into a 16-character
 * ASCII string. CalCulKey does the weighted digit sum and relies on Numeric to reject non-digit
 * input; VerificationKey and CalculEan build on CalCulKey. FormatEan works alone from a lookup
 * table chosen by the first digit, and no state is kept between calls.
 */
using System;
using System.Text;

namespace TemplateObjet.API
{
    public static class Ean13
    {
        /// <summary>
        /// Needs at least one character after trimming. If the remaining digits are invalid,
        /// CalCulKey returns an empty string, which never equals the one-character last digit, so
        /// the result is false.
        /// </summary>
        public static bool VerificationKey(string Ean)
        {
            Ean = Ean.Trim();
            return Ean[Ean.Length - 1].ToString() == CalCulKey(Ean.Substring(0, Ean.Length - 1));
        }
        public static string CalCulKey(string EanSansKey)
        {
            EanSansKey = EanSansKey.Trim();
            // Input over 12 characters, or with any non-digit character, yields an empty string
            // instead of a digit.
            if (EanSansKey.Length > 12 || !Numeric(EanSansKey))
                return "";
            // Left-pads with zeros to exactly 12 digits, so the weights below apply to the same
            // positions for shorter input.
            EanSansKey = "000000000000".Substring(0, 12 - EanSansKey.Length) + EanSansKey;
            int total = 0;
            // Even positions count once and odd positions three times. For 400638133393 the even
            // digits give 4+0+3+1+3+9 = 20, and the odd digits give (0+6+8+3+3+3) × 3 = 69, for a
            // total of 89.
            for (int i = 0; i < 12; i += 2)
            {
                total += Convert.ToInt32(EanSansKey[i].ToString());
            }
            for (int i = 1; i < 12; i += 2)
            {
                total += Convert.ToInt32(EanSansKey[i].ToString()) * 3;
            }
            // Continuing with 89: 10 − 9 = 1, so the key is 1. A total ending in 0 gives 10, which
            // is folded to 0 below so the key stays one digit.
            total = 10 - total % 10;
            if (total == 10)
                total = 0;
            return ((char)(total + 48)).ToString();
        }
        public static string CalculEan(string EanSansKey)
        {
            EanSansKey = EanSansKey.Trim();
            // A 13-character input comes back as is, and its key is not checked. A shorter invalid
            // input gets an empty key, so it comes back trimmed but otherwise unchanged.
            if (EanSansKey.Length == 13)
                return EanSansKey;
            return EanSansKey + CalCulKey(EanSansKey);
        }
        public static bool Numeric(string chaine)
        {
            chaine = chaine.Trim();
            if (chaine.Length == 0)
                return false;
            bool ok = true;
            for (int i = 0; i < chaine.Length; i++)
            {
                // Any character that char.IsNumber accepts passes this test.
                if (!char.IsNumber(chaine, i))
                    ok = false;
            }
            return ok;
        }
        public static string FormatEan(string Ean)
        {
            int FirstNumber = 0;
            byte[] format = new byte[16];
            byte[,] draw = new byte[11, 8];
            draw[1, 1] = (byte)('#');
            draw[2, 1] = (byte)('$');
            draw[3, 1] = (byte)('%');
            draw[4, 1] = (byte)('&');
            draw[5, 1] = (byte)('\'');
            draw[6, 1] = (byte)('(');
            draw[7, 1] = (byte)(')');
            draw[8, 1] = (byte)('*');
            draw[9, 1] = (byte)('+');
            draw[10, 1] = (byte)(',');
            draw[1, 2] = (byte)('0');
            draw[1, 3] = (byte)('0');
            draw[1, 4] = (byte)('0');
            draw[1, 5] = (byte)('0');
            draw[1, 6] = (byte)('0');
            draw[1, 7] = (byte)('0');
            draw[2, 2] = (byte)('0');
            draw[2, 3] = (byte)('0');
            draw[2, 4] = (byte)('A');
            draw[2, 5] = (byte)('0');
            draw[2, 6] = (byte)('A');
            draw[2, 7] = (byte)('A');
            draw[3, 2] = (byte)('0');
            draw[3, 3] = (byte)('0');
            draw[3, 4] = (byte)('A');
            draw[3, 5] = (byte)('A');
            draw[3, 6] = (byte)('0');
            draw[3, 7] = (byte)('A');
            draw[4, 2] = (byte)('0');
            draw[4, 3] = (byte)('0');
            draw[4, 4] = (byte)('A');
            draw[4, 5] = (byte)('A');
            draw[4, 6] = (byte)('A');
            draw[4, 7] = (byte)('0');
            draw[5, 2] = (byte)('0');
            draw[5, 3] = (byte)('A');
            draw[5, 4] = (byte)('0');
            draw[5, 5] = (byte)('0');
            draw[5, 6] = (byte)('A');
            draw[5, 7] = (byte)('A');
            draw[6, 2] = (byte)('0');
            draw[6, 3] = (byte)('A');
            draw[6, 4] = (byte)('A');
            draw[6, 5] = (byte)('0');
            draw[6, 6] = (byte)('0');
            draw[6, 7] = (byte)('A');
            draw[7, 2] = (byte)('0');
            draw[7, 3] = (byte)('A');
            draw[7, 4] = (byte)('A');
            draw[7, 5] = (byte)('A');
            draw[7, 6] = (byte)('0');
            draw[7, 7] = (byte)('0');
            draw[8, 2] = (byte)('0');
            draw[8, 3] = (byte)('A');
            draw[8, 4] = (byte)('0');
            draw[8, 5] = (byte)('A');
            draw[8, 6] = (byte)('0');
            draw[8, 7] = (byte)('A');
            draw[9, 2] = (byte)('0');
            draw[9, 3] = (byte)('A');
            draw[9, 4] = (byte)('0');
            draw[9, 5] = (byte)('A');
            draw[9, 6] = (byte)('A');
            draw[9, 7] = (byte)('0');
            draw[10, 2] = (byte)('0');
            draw[10, 3] = (byte)('A');
            draw[10, 4] = (byte)('A');
            draw[10, 5] = (byte)('0');
            draw[10, 6] = (byte)('A');
            draw[10, 7] = (byte)('0');
            Ean = Ean.Trim();
            // Left-pads to 13 digits. Input longer than 13 characters makes the Substring length
            // negative, and the call throws.
            Ean = "0000000000000".Substring(0, 13 - Ean.Length) + Ean;
            // The first digit selects a table row from 1 to 10, so row 0 and column 0 are never
            // read.
            FirstNumber = Ean[0] - '0' + 1;
            format[0] = draw[FirstNumber, 1];
            format[1] = 33;
            // Each of digits 2 to 7 is added to the row's entry for its position. For first digit
            // 0, row 1 holds '0' throughout, so digit 5 gives 48 + 5 = 53.
            format[2] = (byte)(draw[FirstNumber, 2] + Ean[1] - '0');
            format[3] = (byte)(draw[FirstNumber, 3] + Ean[2] - '0');
            format[4] = (byte)(draw[FirstNumber, 4] + Ean[3] - '0');
            format[5] = (byte)(draw[FirstNumber, 5] + Ean[4] - '0');
            format[6] = (byte)(draw[FirstNumber, 6] + Ean[5] - '0');
            format[7] = (byte)(draw[FirstNumber, 7] + Ean[6] - '0');
            format[8] = 45;
            // Digits 8 to 13 share the fixed base 97 whatever the first digit is, so digit 3 gives
            // 100.
            format[9] = (byte)(97 + Ean[7] - '0');
            format[10] = (byte)(97 + Ean[8] - '0');
            format[11] = (byte)(97 + Ean[9] - '0');
            format[12] = (byte)(97 + Ean[10] - '0');
            format[13] = (byte)(97 + Ean[11] - '0');
            format[14] = (byte)(97 + Ean[12] - '0');
            format[15] = 33;
            return Encoding.ASCII.GetString(format);
        }
    }
}

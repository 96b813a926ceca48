/*
 * Rewrites an integer's decimal digits as Unicode superscript characters, with a superscript minus
 * for negative numbers.
 */
namespace PhotoChemCAD
{
    public static class Superscript
    {
        const string superscriptDigits = "⁰¹²³⁴⁵⁶⁷⁸⁹";

        /// <summary>
        /// Writes the number with superscript digits, so 12 becomes "¹²".
        /// </summary>
        public static string ToSuperscriptNumber(int number)
        {
            string digits = number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            char[] result = new char[digits.Length];
            for (int i = 0; i < digits.Length; i++)
            {
                // Each digit indexes the table by its offset from '0', so '3' gives index 3 and ³.
                // Invariant formatting leaves '-' as the only other character that can appear.
                result[i] = digits[i] == '-' ? '⁻' : superscriptDigits[digits[i] - '0'];
            }
            return new string(result);
        }
    }
}

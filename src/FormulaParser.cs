/*
 * Splits chemical formula strings and reads single terms of them. ParseFormula cuts a formula at
 * the operators *, %, + and - and returns each term with the operator before it, each term ending
 * in '@'. ParseUnit reads one such term into a name, a numeric coefficient and its operator,
 * returned as one comma-separated string. ParseUnitBAK reads a term the same way but folds a
 * leading minus into the coefficient. The character tests and the Mid, Left and Right helpers take
 * positions counted from 1, as the parsing loops do.
 */
using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    class FormulaParser
    {
        public FormulaParser()
        {
        }

        /// <summary>
        /// Rebuilds the formula as a run of terms, each ending in '@', where every term after the
        /// first keeps the delimiter that came before it. For "A+2B-C" the pieces are A, 2B and C,
        /// found at 0, 2 and 5, giving "A@+2B@-C@". A leading delimiter makes an empty first piece
        /// found at 0, so "-A" becomes "@-A@".
        /// </summary>
        public string ParseFormula(string formula)
        {
            string tempStr = "";
            char[] delimiterChars = { '*', '%', '+', '-' };
            int k = 0;

            foreach (string orgChem in formula.Split(delimiterChars))
            {
                // Searching from k, which is just past the previous match and its delimiter, keeps a
                // repeated term from matching an earlier occurrence of the same text.
                k = formula.IndexOf(orgChem, k);

                if (k > 0)
                {
                    tempStr = tempStr + formula.Substring(k - 1, 1) + orgChem + "@";
                }
                else if (k == 0)
                {
                    tempStr = tempStr + orgChem + "@";
                }
                // Skips the term and the one-character delimiter after it, so k lands on the start
                // of the next piece.
                k += orgChem.Length + 1;
            }
            return tempStr;
        }

        /// <summary>
        /// Scans the term from position 1 and returns "name,coefficient,operator". An operator sets
        /// opSign, and the last one seen wins. A capital letter starts the name, which takes every
        /// following letter of either case. A digit starts the coefficient, which is 1 when no
        /// digit is present. A later name or number replaces an earlier one. For "-2Ab" this gives
        /// "Ab,2,-", and an empty term gives ",1,".
        /// </summary>
        public string ParseUnit(string unit)
        {
            string product = unit;
            double coefficient = 1;
            string numeratorDigits, denominatorDigits;
            string chDenominator = "";
            string chInUnit = "";
            string opSign = "";
            string opList = "+-*%";
           
            int j = 1;

            // j counts from 1 to match Mid; the inner loops test j < product.Length before reading
            // j + 1, so Mid never reads past the end.
            while (j <= product.Length)
            {
                string ch = Mid(product, j,1);
                if (opList.IndexOf(ch) >= 0)
                {
                    opSign = ch;
                    j++;
                    continue;
                }
                // The name run stops at the first non-letter and leaves j on its last letter; the
                // j++ at the loop end then moves past it, so "H2" gives the name H and the
                // coefficient 2.
                if (IsCap(ch))
                {
                    chInUnit = ch;
                    while ((j < product.Length))
                    {
                        if (IsLow(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            chInUnit = chInUnit + Mid(product, j, 1);
                        }
                        else if (IsCap(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            chInUnit = chInUnit + Mid(product, j, 1);
                        }
                        else
                        {
                            break;
                        }

                    }
                }
                // Digits and dots up to a '/' form the numerator; on '/' j moves onto the slash
                // and the second loop reads the denominator from the character after it. For
                // "1/2H" the numerator is 1, the denominator 2 and the coefficient 0.5, and H is
                // read as the name on the next pass.
                if (IsNum(ch))
                {
                    numeratorDigits = ch;
                    denominatorDigits = "";
                    while (j < product.Length)
                    {
                        if (IsNum(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            numeratorDigits = numeratorDigits + Mid(product, j, 1);
                        }
                        else if (Mid(product, j + 1, 1) == ".")
                        {
                            j = j + 1;
                            numeratorDigits = numeratorDigits + Mid(product, j, 1);
                        }
                        else if (Mid(product, j + 1, 1) == "/")
                        {
                            chDenominator = "/";
                            j = j + 1;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }

                    while (j < product.Length)
                    {
                        if (IsNum(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            denominatorDigits = denominatorDigits + Mid(product, j, 1);
                        }
                        else if (Mid(product, j + 1, 1) == ".")
                        {
                            j = j + 1;
                            denominatorDigits = denominatorDigits +  Mid(product, j, 1);
                        }
                        else
                        {
                            break;
                        }
                    }


                    // Parsing with the invariant culture makes '.' the decimal point whatever the
                    // machine's locale; a '/' with no digits after it leaves this plain numerator
                    // value.
                    coefficient = double.Parse(numeratorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    if (chDenominator == "/" && denominatorDigits.Length > 0)
                    {
                        coefficient = int.Parse(numeratorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) / double.Parse(denominatorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    
                }
                else if (opList.IndexOf(ch) >= 0)
                {
                    return null;
                }

                j++;
            }
            // The coefficient keeps a '.' decimal point in any culture, so the ',' only separates.
            return chInUnit + "," + coefficient.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + opSign;
        }

        /// <summary>
        /// Same scan as ParseUnit, but '-' makes the coefficient negative and '+' is skipped, while
        /// '*' and '%' are passed over as ordinary characters. The result has only two fields, so
        /// "-3Cl" gives "Cl,-3". Its denominator takes digits only, with no decimal point.
        /// </summary>
        public string ParseUnitBAK(string unit)
        {
            string product = unit;
            double coefficient = 1;
            int sign = 1;
            string numeratorDigits, denominatorDigits;
            string chDenominator = "";

            string chInUnit = "";
            
            int j = 1;

            while (j <= product.Length)
            {
                string ch = Mid(product, j, 1);
                //Sign in front of coefficient
                if (ch == "-")
                {
                    sign = -1;
                    j++;
                    continue;
                }
                else if (ch == "+")
                {
                    j++;
                    continue;
                }
                if (IsCap(ch))
                {
                    chInUnit = ch;
                    while ((j < product.Length))
                    {
                        if (IsLow(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            chInUnit = chInUnit + Mid(product, j, 1);
                        }
                        else if (IsCap(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            chInUnit = chInUnit + Mid(product, j, 1);
                        }
                        else
                        {
                            break;
                        }

                    }
                }
                if (IsNum(ch))
                {
                    numeratorDigits = ch;
                    denominatorDigits = "";
                    while (j < product.Length)
                    {
                        if (IsNum(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            numeratorDigits = numeratorDigits + Mid(product, j, 1);
                        }
                        else if (Mid(product, j + 1, 1) == ".")
                        {
                            j = j + 1;
                            numeratorDigits = numeratorDigits + Mid(product, j, 1);
                        }
                        else if (Mid(product, j + 1, 1) == "/")
                        {
                            chDenominator = "/";
                            j = j + 1;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }

                    while (j < product.Length)
                    {
                        if (IsNum(Mid(product, j + 1, 1)))
                        {
                            j = j + 1;
                            denominatorDigits = denominatorDigits + Mid(product, j, 1);
                        }
                        else
                        {
                            break;
                        }
                    }


                    coefficient = double.Parse(numeratorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    if (chDenominator == "/" && denominatorDigits.Length > 0)
                    {
                        coefficient = int.Parse(numeratorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) / double.Parse(denominatorDigits, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    
                }

                j++;
            }
            // The sign is applied once after the scan, so a minus anywhere in the term negates the
            // final coefficient.
            coefficient = coefficient * sign;
            return chInUnit + "," + coefficient.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tests only the first character, true for ASCII 'A' to 'Z' (65 to 90), so accented
        /// capitals give false; an empty string throws because letter[0] does not exist.
        /// </summary>
        public bool IsCap(string letter)
        {
            bool isCap;
            int ascii = letter[0];
            if (ascii > 64 && ascii < 91)
            {
                isCap = true;
            }
            else
            {
                isCap = false;
            }
            return isCap;
        }

        /// <summary>
        /// True only for ASCII 'a' to 'z' (97 to 122) in the first character; an empty string
        /// throws.
        /// </summary>
        public bool IsLow(string letter)
        {
            bool isLow;
            int ascii = letter[0];
            if (ascii > 96 && ascii < 123)
            {
                isLow = true;
            }
            else
            {
                isLow = false;
            }
            return isLow;
        }

        /// <summary>
        /// True only for ASCII '0' to '9' (48 to 57) in the first character; unlike the other tests
        /// it is static.
        /// </summary>
        public static bool IsNum(string letter)
        {
            bool isNum = false;
            int ascii = letter[0];
            if ((ascii > 47 && ascii < 58))
            {
                isNum = true;
            }
            return isNum;
        }

        /// <summary>
        /// Counts from 1, so Mid("Cl2", 2, 1) is "l". Substring throws if istart is below 1 or the
        /// range runs past the end.
        /// </summary>
        public string Mid(string chem, int istart, int len)
        {
            string mid = chem.Substring(istart - 1, len);
            return mid;
        }

        public int Len(string coefficient2)
        {
            int len=coefficient2.Length;
            return len;
        }
        /// <summary>
        /// Returns the first len characters; a len above the length throws.
        /// </summary>
        public string Left(string tempForm, int len)
        {
            string leftStr = tempForm.Substring(0, len);
            return leftStr;
        }
        /// <summary>
        /// Returns the last len characters, so Right("NaCl", 2) is "Cl"; a len above the length
        /// throws.
        /// </summary>
        public string Right(string tempForm, int len)
        {
            string rightStr = tempForm.Substring(tempForm.Length - len, len);
            return rightStr;
        }
    }
}

/*
 * Converts between integers and Roman numeral strings. ToGreekNumerals writes one decimal digit at
 * a time with CombineGreekS, which builds each digit from its one, five and ten symbols.
 * GetGreekValue reads back only a fixed table of small numerals.
 */
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;
namespace Albevo
{
    public class MyMathf
    {
        static Dictionary<string, int> cm;
        /// <summary>
        /// 将整数解析成字符串形式的罗马数字
        /// </summary>
        public static string ToGreekNumerals(int num)
        {
            // Outside 1 to 3999 the result is "O". The cap keeps the thousands digit at 3 or
            // below, where no five or ten symbol is needed.
            if (num <= 0 || num >= 4000)
            {
                return "O";
            }
            // Symbols come in (one, five, ten) triples starting at even indexes. The empty strings
            // pad the thousands triple.
            string[] baseNum = new[]
            { "I", "V", "X", "L", "C", "D", "M", String.Empty, String.Empty };

            var chars = new StringBuilder();
            // i takes 0, 2, 4 and 6 for ones, tens, hundreds and thousands. Example 1994: IV, then
            // XC, CM and M are each inserted in front, giving MCMXCIV.
            for (int i = 0; i < baseNum.Length - 2; i += 2)
            {
                if (num != 0)
                {
                    chars.Insert(0, CombineGreekS(
                        baseNum[i], baseNum[i + 1], baseNum[i + 2], num % 10));
                    num /= 10;
                }
            }
            return chars.ToString();
        }


        static string CombineGreekS(string smallS, string bigS, string bbS, int num)
        {
            string str = String.Empty;
            switch (num)
            {
                case 0: str = String.Empty; break;
                case 1: str = smallS; break;
                case 2: str = smallS + smallS; break;
                case 3: str = smallS + smallS + smallS; break;
                case 4: str = smallS + bigS; break;
                case 5: str = bigS; break;
                case 6: str = bigS + smallS; break;
                case 7: str = bigS + smallS + smallS; break;
                case 8: str = bigS + smallS + smallS + smallS; break;
                case 9: str = smallS + bbS; break;
                // Not reached from ToGreekNumerals, because num % 10 is always 0 to 9 for positive
                // numbers.
                default: Debug.LogError("Error"); break;
            }
            return str;
        }
        /// <summary>
        /// 转换罗马数字
        /// </summary>
        public static int GetGreekValue(string greekNumerals)
        {
            int num = 0;
            switch (greekNumerals)
            {
                case "I":
                    num = 1;
                    break;
                case "II":
                    num = 2;
                    break;
                case "III":
                    num = 3;
                    break;
                case "IV":
                    num = 4;
                    break;
                case "V":
                    num = 5;
                    break;
                case "VI":
                    num = 6;
                    break;
                case "VII":
                    num = 7;
                    break;
                case "VIII":
                    num = 8;
                    break;
                case "IX":
                    num = 9;
                    break;
                case "X":
                    num = 10;
                    break;
                case "XI":
                    num = 11;
                    break;
                case "XII":
                    num = 12;
                    break;
                case "XIII":
                    num = 13;
                    break;
                case "XIV":
                    num = 14;
                    break;
                case "XV":
                    num = 15;
                    break;
                case "XVI":
                    num = 16;
                    break;
                case "XVII":
                    num = 17;
                    break;
                case "XVIII":
                    num = 18;
                    break;
                default: num = 0; break;
            }
            return num;
        }
    }
}

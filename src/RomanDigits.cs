/*
 * Converts a positive integer to Roman numerals by greedy subtraction over a table that also holds
 * the subtractive pairs such as CM and IV.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

class RomanDigits
{
	public RomanDigits(){}
	
    public static string FromInt(int Number)
    {
        Dictionary<string, int> RomanDigits = new Dictionary<string, int>();
        RomanDigits.Add("M", 1000);
        RomanDigits.Add("CM", 900);
        RomanDigits.Add("D", 500);
        RomanDigits.Add("CD", 400);
        RomanDigits.Add("C", 100);
        RomanDigits.Add("XC", 90);
        RomanDigits.Add("L", 50);
        RomanDigits.Add("XL", 40);
        RomanDigits.Add("X", 10);
        RomanDigits.Add("IX", 9);
        RomanDigits.Add("V", 5);
        RomanDigits.Add("IV", 4);
        RomanDigits.Add("I", 1);
        string result = string.Empty;
        int x = 0;
        // Example: 1994 takes M, CM, XC and IV, giving MCMXCIV. Zero or negative input returns an
        // empty string.
        while (Number > 0)
        {
            // A symbol repeats while its value still fits, as III for 3.
            while (RomanDigits.ElementAt(x).Value <= Number)
            {
                result += RomanDigits.ElementAt(x).Key;
                Number -= RomanDigits.ElementAt(x).Value;
            }
            x++;
        }
        return result;
    }
}

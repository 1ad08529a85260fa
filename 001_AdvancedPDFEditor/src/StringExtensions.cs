/*
 * Left keeps at most the first |maxLength| characters and passes null or empty strings through; a
 * negative length counts as its absolute value, so -3 keeps three.
 */
using System;

public static class StringExtensions
{
    public static string Left(this string value, int maxLength)
    {
        if (!string.IsNullOrEmpty(value))
        {
            maxLength = Math.Abs(maxLength);

            return (value.Length <= maxLength 
                   ? value 
                   : value.Substring(0, maxLength)
                   );
        }
        return value;
    }
}

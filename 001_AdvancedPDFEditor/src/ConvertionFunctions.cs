/*
 * Converts between strings and bytes with a caller-chosen Encoding; a round trip restores the text
 * only when that encoding can represent every character.
 */
using System;
using System.Text;

public static class ConvertionFunctions
{
    public static String FromByteArray(Byte[] byteArray, System.Text.Encoding encoding)
    {
        string decodedStr = encoding.GetString(byteArray);
        return decodedStr;
    }

    public static Byte[] ToByteArray(string encodingStr, System.Text.Encoding encoding)
    {
        Byte[] byteArray = encoding.GetBytes(encodingStr);
        return byteArray;
    }
}

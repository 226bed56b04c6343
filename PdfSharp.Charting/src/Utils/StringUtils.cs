/*
 * Splits text longer than 80 characters into consecutive 80-character chunks joined by line
 * breaks, and returns shorter text unchanged.
 */
using System.Text;

namespace PdfSharp.Charting.Utils
{
    internal static class StringUtils
    {
        private const int MAX_STRING_LENGTH = 80;

        public static string AddBreakLinesToStringIfTooLong(string text)
        {
            if (text.Length > MAX_STRING_LENGTH)
            {
                // Ceiling division: 170 characters gives 2 full chunks plus a remainder of 10, so
                // 3 lines, while exactly 160 gives 2.
                var lines = text.Length / MAX_STRING_LENGTH;
                if ((text.Length % MAX_STRING_LENGTH) != 0)
                    lines++;
                var result = new StringBuilder();
                for (var i = 0; i < lines; i++)
                {
                    // Every chunk except the last gets a trailing line break, so the result never
                    // ends with one.
                    if (i < (lines - 1))
                    {
                        var substr = text.Substring(i * MAX_STRING_LENGTH, MAX_STRING_LENGTH);
                        result.Append(substr);
                        result.AppendLine();
                    }
                    else
                    {
                        var substr = text.Substring(i * MAX_STRING_LENGTH, text.Length - (i * MAX_STRING_LENGTH));
                        result.Append(substr);
                    }
                }
                return result.ToString();
            }
            return text;
        }
    }
}

using System.Collections.Generic;

namespace App.Reports
{
    /// <summary>
    /// Compares texts in natural order: runs of digits compare by their number ("2" before "10"), other
    /// characters by culture-independent ordinal order, ignoring case; Descending reverses the result.
    /// </summary>
    public class NaturalComparer : IComparer<string>
    {
        public enum SortDirection
        {
            Ascending,
            Descending,
        }

        private readonly SortDirection direction;

        public NaturalComparer(SortDirection direction)
        {
            this.direction = direction;
        }

        public int Compare(string x, string y)
        {
            // Null counts as an empty string, so null and "" compare equal and sort before any
            // non-empty text.
            int result = CompareAscending(x ?? string.Empty, y ?? string.Empty);
            return direction == SortDirection.Descending ? -result : result;
        }

        private static int CompareAscending(string x, string y)
        {
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    // With leading zeros gone, the longer run is the larger number, so digit runs
                    // of any length compare without parsing or overflow. For example, "0100"
                    // becomes "100" and sorts after "99".
                    if (numberX.Length != numberY.Length) return numberX.Length.CompareTo(numberY.Length);
                    // Runs of equal length compare digit by digit. Runs that differ only in
                    // leading zeros, such as "007" and "7", compare equal, and scanning goes on.
                    int digits = string.CompareOrdinal(numberX, numberY);
                    if (digits != 0) return digits;
                }
                else
                {
                    int chars = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (chars != 0) return chars;
                    i++;
                    j++;
                }
            }
            // When one text runs out first it sorts first, so "ab" comes before "ab1".
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}

/*
 * Same first and last checks as SequenceValidator, except that the isExcluded flag forces false
 * first.
 */
namespace App.Utilities
{
    /// <summary>
    /// Проверка положения элемента в последовательности с учётом флага.
    /// </summary>
    public static class FlaggedSequenceValidator
    {
        public const int NoSelection = -1;

        public static bool IsLastInFlaggedSequence(bool isExcluded, int count, int index)
        {
            if (isExcluded || count < 1)
            {
                return false;
            }
            // This test needs count above 1, so a lone item still counts as both first and last
            // with no selection; for example, (false, 1, -1) gives true.
            if (index == NoSelection && count > 1)
            {
                return false;
            }
            if (count == 1)
            {
                return true;
            }
            // For example, count 4 and index 3 give true; an out-of-range index such as 5 just
            // gives false.
            return index == count - 1;
        }

        public static bool IsFirstInFlaggedSequence(bool isExcluded, int count, int index)
        {
            if (isExcluded || count < 1)
            {
                return false;
            }
            if (index == NoSelection && count > 1)
            {
                return false;
            }
            if (count == 1)
            {
                return true;
            }
            return index == 0;
        }
    }
}

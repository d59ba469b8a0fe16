/*
 * Tells whether an index is first or last among count items. An empty sequence or a NoSelection
 * (-1) index gives false, and a single-item sequence gives true for any other index.
 */
namespace App.Utilities
{
    /// <summary>
    /// Проверка положения элемента в последовательности.
    /// </summary>
    public static class SequenceValidator
    {
        public const int NoSelection = -1;

        public static bool IsLastInSequence(int count, int index)
        {
            if (count < 1 || index == NoSelection)
            {
                return false;
            }
            if (count == 1)
            {
                return true;
            }
            // For example, count 3 and index 2 give true.
            return index == count - 1;
        }

        public static bool IsFirstInSequence(int count, int index)
        {
            if (count < 1 || index == NoSelection)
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

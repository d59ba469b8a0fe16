using TFlex.Model;

namespace e
{
    /// <summary>The index of a catalogue table's column of the given name, or -1.</summary>
    public static class DatabaseColumns
    {
        public static int IndexOf(InternalDatabase table, string name)
        {
            for (int column = 0; column < table.GetColumnCount(); column++)
            {
                if (table.GetColumnName(column) == name)
                    return column;
            }
            return -1;
        }
    }
}

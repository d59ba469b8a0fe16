namespace A
{
    /// <summary>What a railing dialog's preview is told to show: the preview document's name (A()) and its variables' values (GetRows()).</summary>
    public class DataSource
    {
        private readonly string name;
        private readonly DataRow[] rows;

        public DataSource(string name, DataRow[] rows)
        {
            this.name = name;
            this.rows = rows ?? new DataRow[0];
        }

        public DataRow[] GetRows() => rows;
    }
}

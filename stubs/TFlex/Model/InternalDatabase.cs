// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class InternalDatabase : Database
    {
        private readonly List<string> columns = new List<string>();
        public int GetColumnCount() => columns.Count;
        public string GetColumnName(int index) => columns[index];

        /// <summary>The records of the table, each a row of numbers by column.</summary>
        private readonly List<double[]> records = new List<double[]>();

        public int GetRecordCount() => records.Count;

        /// <summary>The number in the given column of the given record.</summary>
        public double GetRealValue(int column, int record) => records[record][column];

        /// <summary>The text of the given column of the given record: the number it holds, written with the invariant culture.</summary>
        public string GetTextValue(int column, int record) => records[record][column].ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}

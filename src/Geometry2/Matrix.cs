using ac;
namespace Geometry2
{
    using System;
    using TFlex.Drawing;
    using System.Collections.Generic;
    using System.Reflection;
    /// <summary>
    /// Matrixklasse doppelter Genauikeit
    /// </summary>
    [DefaultMember("Item")]
    public class Matrix
    {
        /// <summary>
        /// Anzahl der Spalten
        /// </summary>
        private int columnCount;

        /// <summary>
        /// Anzahl der Zeilen
        /// </summary>
        private int rowCount;

        /// <summary>
        /// Liste der Zeilen als Liste der Spalten
        /// </summary>
        private List<List<double>> values;
        /// <summary>
        /// RowCount returns columnCount and ColumnCount returns rowCount; callers depend on this
        /// swapped naming.
        /// </summary>
        public int RowCount() => columnCount;

        /// <summary>
        /// liefert die Anzahl der Zeilen
        /// </summary>
        public int ColumnCount() => rowCount;

        /// <summary>
        /// liefert true, falls Matrix
        /// quadratisch ist
        /// </summary>
        public bool IsSquare() => columnCount == rowCount;

        /// <summary>
        /// liefert/setzt einen Wert an
        /// einer bestimmten Stelle
        /// </summary>
        public double? GetValue(int row, int column)
        {
            // An index out of range reads as 0, never as null or an exception.
            double? value = 0d;
            if (values.Count > row && values[row].Count > column)
                value = values[row][column];
            return value;
        }

        public void SetValue(int row, int column, double? value)
        {
            double? newValue = value;
            // Null values and out-of-range indexes are ignored without error.
            if (newValue.HasValue && values.Count > row && values[row].Count > column)
                values[row][column] = newValue.Value;
        }

        /// <summary>
        /// liefert die Determinante
        /// der Matrix
        /// </summary>
        public double Determinant()
        {
            // NaN marks a non-square matrix.
            var result = double.NaN;
            if (IsSquare())
            {
                var sumForward = 0d;
                var sumBackward = 0d;
                for (var column = 0; column < columnCount; column++)
                {
                    // Sums of wrapped diagonal products (Sarrus rule), used for 3x3 only.
                    sumForward += DiagonalProduct(column, true);
                    sumBackward += DiagonalProduct(column, false);
                }

                // The wrapped-diagonal rule holds only for 3x3; other sizes use elimination.
                result = columnCount == 3 ? sumForward - sumBackward : EliminationDeterminant();
            }

            return result;
        }

        private double EliminationDeterminant()
        {
            var copy = Clone();
            var determinant = 1.0;
            for (var index = 0; index < rowCount; index++)
            {
                var pivotRow = index;
                for (var candidate = index + 1; candidate < rowCount; candidate++)
                {
                    if (Math.Abs(copy.values[candidate][index]) > Math.Abs(copy.values[pivotRow][index]))
                        pivotRow = candidate;
                }

                if (copy.values[pivotRow][index] == 0.0)
                    return 0.0;
                if (pivotRow != index)
                {
                    copy.SwapRows(index, pivotRow);
                    determinant = -determinant;
                }

                determinant *= copy.values[index][index];
                for (var row = index + 1; row < rowCount; row++)
                    copy.SubtractFromRow(copy.GetScaledRow(index, copy.values[row][index] / copy.values[index][index]), row);
            }

            return determinant;
        }

        /// <summary>
        /// liefert eine Einheitsmatrix
        /// </summary>
        public static Matrix Identity(int columns, int rows)
        {
            // The constructor already puts 1.0 on the diagonal; this loop only sets it again.
            var identity = new Matrix(columns, rows);
            for (var index = 0; index < identity.columnCount; index++)
                identity.SetValue(index, index, 1.0);
            return identity;
        }

        /// <summary>
        /// fügt der Matrix eine Spalte mit
        /// ggf. gesetztem Wert hinzu
        /// </summary>
        /// <param name="value">Wert für die Zeilen</param>
        protected void AddColumn(double value = 0.0)
        {
            if (values == null)
                values = new List<List<double>>();
            values.ForEach(row => row.Add(value));
            columnCount += 1;
        }

        /// <summary>
        /// fügt der Matrix eine Zeile mit
        /// ggf. gesetztem Wert hinzu
        /// </summary>
        /// <param name="value">Wert für die Spalten</param>
        protected void AddRow(double value = 0.0)
        {
            if (values == null)
                values = new List<List<double>>();
            var row = new List<double>();
            for (var column = 0; column < columnCount; column++)
                row.Add(value);
            values.Add(row);
            rowCount += 1;
        }

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public Matrix(int columns, int rows)
        {
            columnCount = columns;
            rowCount = rows;
            values = new List<List<double>>();
            for (var row = 0; row < rowCount; row++)
            {
                List<double> rowValues = null;
                for (var column = 0; column < columnCount; column++)
                {
                    if (rowValues == null)
                        rowValues = new List<double>();
                    // A new matrix starts as identity, not as zeros, so subclasses fill only the
                    // cells they differ in.
                    if (row != column)
                        rowValues.Add(0.0);
                    else
                        rowValues.Add(1.0);
                }

                if (rowValues != null)
                    values.Add(rowValues);
            }
        }

        /// <summary>
        /// Rows may be ragged; columnCount becomes the longest row, and shorter rows read as 0
        /// through GetValue.
        /// </summary>
        public Matrix(double[][] data)
        {
            values = new List<List<double>>();
            for (var row = 0; row <= data.Length - 1; row++)
            {
                var rowValues = new List<double>();
                values.Add(rowValues);
                var column = 0;
                while (column < data[row].Length)
                {
                    rowValues.Add(data[row][column]);
                    if (columnCount < column + 1)
                        columnCount = column + 1;
                    column += 1;
                }
            }

            rowCount = values.Count;
        }

        /// <summary>
        /// liefert die Determinante einer
        /// Spalte oder Zeile
        /// </summary>
        /// <param name="column">Index von Spalte / Zeile</param>
        /// <param name="forward">bei true -> Spalte else Zeile</param>
        /// <returns>Determinante als Winkel nullable</returns>
        private double DiagonalProduct(int column, bool forward = true)
        {
            var product = double.NaN;
            // Starts at 1.0 so the product can accumulate.
            product = 1.0;
            for (var row = 0; row < rowCount; row++)
            {
                var value = GetValue(row, column);
                if (value.HasValue)
                    product *= value.Value;
                // The column steps right (forward) or left and wraps at the edges, tracing one
                // wrapped diagonal.
                column = !forward ? column - 1 : column + 1;
                if (column > columnCount - 1)
                    column = 0;
                else if (column < 0)
                    column = columnCount - 1;
            }

            return product;
        }

        /// <summary>
        /// liefert die Zeile
        /// mit allen elementen multipliziert mit dem Faktor
        /// </summary>
        /// <param name="row">Index der Zeile</param>
        /// <param name="factor">Multiplikator</param>
        protected List<double> GetScaledRow(int row, double factor = 1.0)
        {
            List<double> result = null;
            if (row < rowCount && row >= 0)
            {
                result = new List<double>();
                {
                    var source = values[row];
                    var count = source.Count;
                    for (var column = 0; column < count; column++)
                        result.Add(source[column] * factor);
                }
            }

            return result;
        }

        /// <summary>
        /// addiert eine Zeile
        /// mit allen elementen liste(columnCount)
        /// </summary>
        /// <param name="row">Element der Liste</param>
        /// <param name="index">Index der Zeile</param>
        private void AddToRow(List<double> row, int index)
        {
            if (index >= 0 && index < rowCount && row.Count == columnCount)
            {
                for (var column = 0; column < columnCount; column++)
                    values[index][column] += row[column];
            }
        }

        /// <summary>
        /// subtrahiert Zeile von einer Zeile
        /// </summary>
        /// <param name="row">Element der Liste</param>
        /// <param name="index">Index der Zeile</param>
        private void SubtractFromRow(List<double> row, int index)
        {
            if (index >= 0 && index < values.Count && row.Count == columnCount)
            {
                for (var column = 0; column < columnCount; column++)
                    values[index][column] -= row[column];
            }
        }

        /// <summary>
        /// dividiert eine Zeile
        /// </summary>
        /// <param name="index">Index der Zeile</param>
        /// <param name="divisor">Divisor</param>
        private void DivideRow(int index, double divisor)
        {
            if (index >= 0 && index < rowCount)
            {
                var row = values[index];
                for (var column = 0; column < columnCount; column++)
                    row[column] /= divisor;
            }
        }

        /// <summary>
        /// multipliziert eine Zeile
        /// </summary>
        /// <param name="index">Index der Zeile</param>
        /// <param name="factor">Multiplikator</param>
        private void MultiplyRow(int index, double factor)
        {
            if (index >= 0 && index < rowCount)
            {
                var row = values[index];
                for (var column = 0; column < columnCount; column++)
                    row[column] *= factor;
            }
        }

        /// <summary>
        /// vertauscht gegebene Zeilennummern
        /// </summary>
        /// <param name="first">1. Index Zeile</param>
        /// <param name="second">2. Index Zeile</param>
        private void SwapRows(int first, int second)
        {
            if (first >= 0 && second >= 0 && first < rowCount && second < rowCount && first != second)
            {
                var firstRow = values[first];
                var secondRow = values[second];
                values[first] = secondRow;
                values[second] = firstRow;
            }
        }

        /// <summary>
        /// bereinigt Rundungsfehler in der Matrix
        /// </summary>
        public void RoundTinyValues()
        {
            for (var row = 0; row < values.Count; row++)
            {
                for (var column = 0; column < values[row].Count; column++)
                {
                    // Values between -1e-10 and 1e-10 are set to exactly 0.
                    if (values[row][column] > -1.0E-10 && values[row][column] < 1.0E-10)
                        values[row][column] = 0.0;
                }
            }
        }

        /// <summary>
        /// liefert eine senkrechte
        /// Lösungsspalte als Lös.Vektor
        /// </summary>
        /// <param name="index">Spaltenindex</param>
        public Vector GetColumn(int index)
        {
            Vector result = null;
            if (index < columnCount)
            {
                result = new Vector(rowCount);
                for (var row = 0; row < rowCount; row++)
                    result[row] = values[row][index];
            }

            return result;
        }

        /// <summary>
        /// liefert eine Lösungszeile
        /// als Lösungsvektor
        /// </summary>
        /// <param name="index">Zeilenindex</param>
        public Vector GetRowVector(int index)
        {
            Vector result = null;
            if (index < rowCount)
            {
                result = new Vector(columnCount);
                for (var column = 0; column < columnCount; column++)
                    result[column] = values[index][column];
            }

            return result;
        }

        /// <summary>
        /// liefert die Inverse zur
        /// Matrix als neue Matrix
        /// </summary>
        public Matrix Inverse()
        {
            Matrix result = null;
            var determinant = Determinant();
            // A NaN or zero determinant gives null, so callers must check the result.
            if (!double.IsNaN(determinant) && determinant != 0.0)
            {
                // Gauss-Jordan: every row operation on this matrix is repeated on result, which
                // starts as identity.
                var original = values.ConvertAll(line => new List<double>(line));
                result = Matrix.Identity(columnCount, rowCount);
                for (var index = 0; index < columnCount; index++)
                {
                    // 1. Position setzen
                    var pivot = values[index][index];
                    if (pivot == 0d)
                    {
                        var swapIndex = -1;
                        for (var candidate = index + 1; candidate < rowCount; candidate++)
                        {
                            // Only a nonzero entry of a later row in the pivot column is taken as
                            // the swap candidate.
                            if (values[candidate][index] != 0d)
                            {
                                swapIndex = candidate;
                                break;
                            }
                        }

                        if (swapIndex != -1)
                        {
                            SwapRows(index, swapIndex);
                            result.SwapRows(index, swapIndex);
                        }
                    }

                    pivot = values[index][index];
                    // 2. Division der Zeile mit Wert der gerade 
                    // diagonalen Stelle
                    // auch bei NULL-Zeile
                    if (!double.IsNaN(pivot) && pivot != 0.0)
                    {
                        // Scales the pivot row so its diagonal becomes 1 before elimination below
                        // it.
                        DivideRow(index, pivot);
                        result.DivideRow(index, pivot);
                        var pivotRow = values[index];
                        // 3. Alle Zeilen 
                        // bis auf diejenigen 
                        // die schon feststehen
                        // bearbeiten
                        var count = values.Count;
                        for (var rowIndex = index + 1; rowIndex < count; rowIndex++)
                        {
                            var row = values[rowIndex];
                            // endet dies in einer div by 0 ist eh schon alles zu null in der Zeile
                            if (Math.Abs(pivotRow[index]) > double.Epsilon)
                            {
                                var factor = row[index] / pivotRow[index];
                                SubtractFromRow(GetScaledRow(index, factor), rowIndex);
                                result.SubtractFromRow(result.GetScaledRow(index, factor), rowIndex);
                            }
                        }
                    }
                }

                // Back substitution from the last column upward clears the entries above the
                // diagonal.
                for (var column = columnCount - 1; column >= 1; column -= 1)
                {
                    for (var row = column - 1; row >= 0; row -= 1)
                    {
                        // Wert in Spalte
                        var value = values[row][column];
                        if (value != 0.0 && values[column][column] != 0.0)
                        {
                            var factor = value / values[column][column];
                            SubtractFromRow(GetScaledRow(column, factor), row);
                            result.SubtractFromRow(result.GetScaledRow(column, factor), row);
                        }
                    }
                }

                // alle diagonale Werte auf die
                // Null untersuchen und ggf. 
                // korrigieren
                for (var row = 0; row < rowCount; row++)
                {
                    if (values[row][row] == 0.0)
                    {
                        for (var column = 0; column < columnCount; column++)
                        {
                            if (values[row][column] == 1.0)
                            {
                                SwapRows(row, column);
                                break;
                            }
                        }
                    }
                }

                // Both matrices are cleaned; this instance then gets its old values back.
                result.RoundTinyValues();
                RoundTinyValues();
                values = original;
            }

            return result;
        }

        /// <summary>
        /// hängt den Vektor als neue
        /// Spalte an eine Kopie der Matrix an
        /// </summary>
        public static Matrix operator +(Matrix matrix, Vector vector)
        {
            // Works on a copy; the new last column is filled with the vector, stopping at the
            // shorter of the two lengths.
            var result = matrix.Clone();
            result.AddColumn(0.0);
            for (var row = 0; row < result.ColumnCount() && row < vector.Count; row++)
                result.SetValue(row, result.RowCount() - 1, vector[row]);
            return result;
        }

        /// <summary>
        /// implementierte ToString Funktion
        /// </summary>
        /// <returns>String Ausgabe der Matrix</returns>
        public override string ToString()
        {
            var text = ac.Formatter.C();
            foreach (var row in values)
            {
                text += ac.Formatter.l();
                for (var column = 0; column < row.Count; column++)
                {
                    if (column > 0)
                        text += ac.Formatter.M();
                    text += string.Format(ac.Formatter.m(), row[column]);
                }

                text += ac.Formatter.N();
            }

            return text;
        }

        /// <summary>
        /// Überprüft, ob beide Matrizen gleich sind
        /// </summary>
        public static bool operator ==(Matrix left, Matrix right)
        {
            var leftIsNull = ReferenceEquals(left, null);
            var rightIsNull = ReferenceEquals(right, null);
            if (leftIsNull != rightIsNull)
            {
                return false;
            }
            else if (leftIsNull & rightIsNull)
            {
                return true;
            }

            // Cells are compared exactly, so rounding differences make matrices unequal.
            if (left.rowCount != right.rowCount || left.columnCount != right.columnCount)
                return false;
            var equal = true;
            for (var row = 0; row < left.rowCount; row++)
            {
                for (var column = 0; column < left.columnCount; column++)
                    equal &= left.values[row][column] == right.values[row][column] ? true : false;
            }

            return equal;
        }

        /// <summary>
        /// Überprüft, ob beide Matrizen verschieden sind
        /// </summary>
        public static bool operator !=(Matrix left, Matrix right) => !(left == right);

        /// <summary>
        /// Überprüft, ob das Objekt dieser Matrix entspricht.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is Matrix)
                return this == (Matrix)other;
            return base.Equals(other);
        }

        /// <summary>
        /// liefert den Hashcode
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Multiplikation Matrix * Spalte
        /// liefert neue Spalte
        /// </summary>
        /// <param name="left">Matrix</param>
        /// <param name="right">Spalte</param>
        public static Vector operator *(Matrix left, Vector right)
        {
            Vector result = null;
            if (left.columnCount == right.Count)
            {
                // Result length is the row count.
                result = new Vector(left.rowCount);
                for (var row = 0; row < left.rowCount; row++)
                {
                    var sum = 0.0;
                    for (var column = 0; column < left.values[row].Count; column++)
                        sum += left.values[row][column] * right[column];
                    result[row] = sum;
                }
            }

            return result;
        }

        /// <summary>
        /// Multiplikation Zeile * Matrix
        /// liefert Zeile
        /// </summary>
        /// <param name="left">Spalte</param>
        /// <param name="right">Matrix</param>
        // The vector is taken as a column and turned by the matrix: the product is matrix * vector.
        public static Vector operator *(Vector left, Matrix right) => right * left;

        /// <summary>
        /// Multiplikation Matrix*Matrix
        /// liefert neue Matrix
        /// </summary>
        /// <param name="left">Matrix 1</param>
        /// <param name="right">Matrix 2</param>
        /// <remarks>
        /// rechtsseitig bei Zeile links nur ein Zeile ausgeben
        /// links bei Spalten rechts nur eine Spalte ausgeben
        /// </remarks>
        public static Matrix operator *(Matrix left, Matrix right)
        {
            Matrix result = null;
            if (left.columnCount == right.rowCount)
            {
                // The result has the column count of the right matrix.
                result = new Matrix(right.columnCount, left.rowCount);
                // neue Zeilen durchlaufen
                for (var column = 0; column < right.columnCount; column++)
                {
                    // neue Spalten durchlaufen
                    for (var row = 0; row < left.rowCount; row++)
                    {
                        // Multiplikation durchführen
                        var sum = 0.0;
                        for (var index = 0; index < left.columnCount; index++)
                            sum += left.values[row][index] * right.values[index][column];
                        result.SetValue(row, column, sum);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Multiplikation Matrix 1 & 2
        /// nach Anpassung der Dimensionen
        /// </summary>
        /// <param name="left">Matrix 1</param>
        /// <param name="right">Matrix 2</param>
        /// <remarks>
        /// rechtsseitig bei Zeile links nur ein Zeile ausgeben
        /// links bei Spalten rechts nur eine Spalte ausgeben
        /// </remarks>
        public static Matrix operator &(Matrix left, Matrix right)
        {
            Matrix first = left.Clone();
            Matrix second = right.Clone();
            // Matrizen nipassen
            if (first.columnCount != second.rowCount)
            {
                // The right matrix gets rows with 1 at their last column, and the left gets zero
                // columns, until the dimensions match, as when a 3-vector meets a 4x4 matrix.
                while (first.columnCount > second.rowCount)
                {
                    second.AddRow(0.0);
                    second.values[second.rowCount - 1][second.columnCount - 1] = 1.0;
                }

                while (first.columnCount < second.rowCount)
                    first.AddColumn(0.0);
            }

            return first * second;
        }

        public Matrix Clone()
        {
            // Deep copy through SetValue; nulls never occur because GetValue returns 0 outside the
            // bounds.
            var copy = new Matrix(columnCount, rowCount);
            for (var row = 0; row < rowCount; row++)
            {
                for (var column = 0; column < columnCount; column++)
                    copy.SetValue(row, column, GetValue(row, column));
            }

            return copy;
        }
    }
}

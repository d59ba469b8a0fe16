/*
 * Declares a grid header that exposes its control, column position and column count, and can take
 * rows.
 */
namespace App.Commands
{
    using global::System.Collections.Generic;
    using global::TFlex;
    using global::TFlex.Dialogs;

    public interface IGridHeader
    {
        BaseControl HeaderControl { get; }
        int ColumnIndex { get; }
        int ColumnCount { get; }
        /// <summary>
        /// Takes a weight collection, a column index and any number of header captions.
        /// </summary>
        void Configure(WeightCollection weights, int column, params string[] headers);
        void AddHeaderRows(params IGridRow[] rows);
    }
}

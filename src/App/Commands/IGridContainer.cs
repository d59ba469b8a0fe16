/*
 * Declares a grid that exposes its hosting control and takes rows through a params array.
 */
namespace App.Commands
{
    using global::System;
    using global::TFlex.Dialogs;

    public interface IGridContainer
    {
        BaseControl Host { get; }
        void AddRows(params IGridRow[] rows);
    }
}

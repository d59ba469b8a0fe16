/*
 * Builds a table as a GridControl whose row 0 holds header texts and whose later rows hold the
 * controls of each row's cells. Initialize must run once before SetRows: it creates the grid with
 * one extra row for headers, stores the column and row counts, sets relative column widths from
 * the weights and draws the headers. SetRows then places cell controls into grid rows starting at
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Commands;
using System.Windows.Controls;
using System.Windows.Media;
using TFlex.Dialogs;
using GridLength = System.Windows.GridLength;
using GridUnitType = System.Windows.GridUnitType;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using WPFWindow = TFlex.Dialogs.WPFWindow;

namespace App.Controls
{
  public class GridTable : ITable
  {
    public BaseControl GetControl() => _group;

    private bool _writing;

    private int _columnCount;
    private int _rowCount;
    private IEnumerable<ITableRow> _rows;
    private GridControl _group;
    private WeightCollection _widths;

    private const double _height = 24.0;

    public int GetColumnCount() => this._columnCount;
    public int GetRowCount() => this._rowCount;

    public GridTable()
    {
    }

    public void Initialize(WeightCollection widths, int rowCount, params string[] headers)
    {
      // One grid row more than requested, reserved for the headers in row 0.
      int r1 = rowCount + 1;
      // A second call throws, so the grid, sizes and headers are set only once per table.
      if (this._group != null)
        throw new Exception(Resources2.Labels.TableAlreadyCreated);

      this._group = new GridControl(Resources2.Labels.TableName, r1, widths.Count());
      this._widths = widths;

      this._columnCount = widths.Count();
      this._rowCount = rowCount;
      this.SetWidths(widths);
      this.SetHeaders(headers);
    }

    public void SetRows(params ITableRow[] rows)
    {
      this._rows = rows;
      bool isWrite = this._writing;
      
      this._writing = true;

      int r = 1;
      // Rows beyond the table's row count are ignored, and each row must supply at least as many
      // cells as there are columns, since cells are read by column index.
      int count = Math.Min(this.GetRowCount(), rows.Length);
      for (int rowIndex = 0; rowIndex < count; ++rowIndex)
      {
        var cells = rows[rowIndex].GetCells().ToArray();
        for (int column = 0; column < this.GetColumnCount(); ++column)
        {
          this._group.SetControl(r, column, cells[column].GetControl());
        }
        ++r;
      }
      this._writing = isWrite;
    }

    private void SetWidths(WeightCollection collection)
    {
      double[] widths = collection.ToRatios();
      // Copies one ratio into each column of the grid; weights 2, 1 and 1 give the columns 0.5,
      // 0.25 and 0.25.
      for(int i = 0; i < this._group.WidthRatios.Count; ++i)
      {
        this._group.WidthRatios[i] = widths[i];
      }
    }

    private void SetHeaders(string[] headers)
    {
      for (int i = 0; i < headers.Length; ++i)
      {
        string header = headers[i];

        Grid element = new Grid { Height = _height };

        element.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
        element.RowDefinitions.Add(new RowDefinition());

        TextBlock text = new TextBlock()
        {
          Text = header,
          HorizontalAlignment = HorizontalAlignment.Stretch,
          VerticalAlignment = VerticalAlignment.Center,
          Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255,153,153,153)),
          Background = new SolidColorBrush(Colors.Transparent)
        };

        text.SetValue(Grid.ColumnProperty, 0);
        text.SetValue(Grid.RowProperty, 0);
        element.Children.Add(text);

        // Each header is wrapped as a native control named with a new GUID string and placed in
        // row 0 at the header's column index.
        var value = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(element));
        this._group.SetControl(0, i, value);
      }
    }
  }
}

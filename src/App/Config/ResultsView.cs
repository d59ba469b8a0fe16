/*
 * Lists analysis results in a grid grouped under separator rows, and lets the user filter them and
 * move the 3D view to an item. AddGroup stores each group and adds a separator labelled with the
 * pair's Value. It then adds one ModelRow per ArrowBuilder, each with App_Clicked as its
 * value-changed callback. App_Clicked moves the camera only after SetView has supplied a View3D.
 * Of the three toolbar buttons, one shows every row and the other two show model rows whose
 * feature is flipped or not flipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TFlex.Model.Model3D;
using Localization;
using Localization2;

namespace App.Config
{
  public class ResultsView : UserControl
  {
    private IContainer components = null;
    private Button report_trim_button;
    private Button exceptions_trim_button;
    private Button show_trim_button;
    private DataGridView analysis_data_grid;
    private DataGridViewTextBoxColumn name_column;
    private DataGridViewButtonColumn show_trimmed_column;
    private DataGridViewButtonColumn hide_trimmed_column;
    private DataGridViewButtonColumn show_app_column;
    private DataGridViewButtonColumn hide_app_column;

    private bool _is_filtering;

    public ResultsView()
    {
      Logger.WriteForced(ResourceStrings.ResultsViewCreating());

      InitializeComponent();

      // Only one full row can be selected at a time, and cell tooltips are enabled so the per-cell
      // texts set during formatting appear.
      analysis_data_grid.MultiSelect = false;
      analysis_data_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      analysis_data_grid.ShowCellToolTips = true;

      analysis_data_grid.CellFormatting += new DataGridViewCellFormattingEventHandler(analysis_data_grid_CellFormatting);

      Logger.WriteForced(ResourceStrings.ResultsViewCreated());
    }

    /// <summary>
    /// Column indexes follow the AddRange order in InitializeComponent: 0 is the name, 1 and 2 show
    /// and hide trimmed objects, and 3 and 4 show and hide application objects. The name column
    /// gets no tooltip. A negative row index is the header row and is skipped.
    /// </summary>
    void analysis_data_grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex < 0)
      {
        return;
      }
      DataGridViewCell dataGridViewCell = analysis_data_grid[e.ColumnIndex, e.RowIndex];
      if (dataGridViewCell != null)
      {
        switch (e.ColumnIndex)
        {
          case 1:
            dataGridViewCell.ToolTipText = ResourceStrings.BtnTooltipShowTrimmedObjects();
            break;
          case 2:
            dataGridViewCell.ToolTipText = ResourceStrings2.LocalizedString0342();
            break;
          case 3:
            dataGridViewCell.ToolTipText = ResourceStrings.BtnTooltipShowApplicationObjects();
            break;
          case 4:
            dataGridViewCell.ToolTipText = ResourceStrings.BtnTooltipHideApplicationObjectsTrimmedObjects();
            break;
          default:
            break;
        }
      }
    }

    public bool IsFiltering
    {
      get { return this._is_filtering; }
      set { this._is_filtering = value; }
    }

    public static string captionText = ResourceStrings.LabelTrimExport();
    public static string hintText = ResourceStrings.LabelReport();
    public static string titleText = ResourceStrings.LabelExceptions();
    public static string labelText = ResourceStrings.LabelFilterBringIn();
    public static string promptText = ResourceStrings.LabelShow();

    private TFlex.Model.Model3D.View3D view3d;

    public void SetView(View3D app_view3d)
    {
      this.view3d = app_view3d;
    }

    /// <summary>
    /// Holds every group that has been added; ClearRows leaves this list as it is.
    /// </summary>
    private List<Pair<List<ArrowBuilder>, string>> _apps_points =
      new List<Pair<List<ArrowBuilder>, string>>();

    public void AddGroup(Pair<List<ArrowBuilder>, string> apps_points_cs)
    {
      _apps_points.Add(apps_points_cs);

      analysis_data_grid.Rows.Add(new SeparatorRow(apps_points_cs.Value));

      for (int i = 0; i < apps_points_cs.Key.Count; i++)
      {
        ModelRow point_with_tag = new ModelRow(apps_points_cs.Key[i], analysis_data_grid);
        point_with_tag.AddValueChanged(new ModelRow.ValueChangedHandler(this.App_Clicked));
        analysis_data_grid.Rows.Add(point_with_tag);
      }

      analysis_data_grid.Update();
    }

    private void App_Clicked(ArrowBuilder app_point)
    {
      // Needs a view and at least one vertex; before SetView is called, or for an item without
      // vertices, a click does nothing.
      if (this.view3d != null && app_point.GetVertices() != null && app_point.GetVertices().Length >= 1)
      {
        view3d.MoveCameraToContainPoints(app_point.GetVertices(), 1, true);
      }
    }

    public void ClearRows()
    {
      // Removes separator and model rows alike, so a filter applied afterwards sees an empty grid.
      analysis_data_grid.Rows.Clear();
    }

    private void report_trim_button_Click(object sender, EventArgs e)
    {
      // Shows every row, separators included, which undoes either filter.
      foreach (DataGridViewRow row in analysis_data_grid.Rows)
      {
        row.Visible = true;
      }
      analysis_data_grid.Update();
    }

    private void exceptions_trim_button_Click(object sender, EventArgs e)
    {
      // Only model rows are filtered, so separator rows keep their current visibility. Rows whose
      // face is flipped (trimmed on its frame planes) stay shown.
      for (int i = 0; i < analysis_data_grid.Rows.Count; i++)
      {
        if (analysis_data_grid.Rows[i] is ModelRow)
        {
          ModelRow data_row = analysis_data_grid.Rows[i] as ModelRow;
          if (data_row != null)
          {
            data_row.Visible = data_row.GetModelItem().GetFeature().IsFlipped;
          }
        }
      }

      analysis_data_grid.Update();
    }

    private void show_trim_button_Click(object sender, EventArgs e)
    {
      // The inverse of the exceptions filter: only rows whose face is not flipped stay shown.
      for (int i = 0; i < analysis_data_grid.Rows.Count; i++)
      {
        if (analysis_data_grid.Rows[i] is ModelRow)
        {
          ModelRow data_row = analysis_data_grid.Rows[i] as ModelRow;
          if (data_row != null)
          {
            data_row.Visible = !data_row.GetModelItem().GetFeature().IsFlipped;
          }
        }
      }

      analysis_data_grid.Update();
    }

    private void analysis_control_Load(object sender, EventArgs e)
    {
      Logger.WriteForced(ResourceStrings.ResultsViewLoaded());
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The button hooks, the Load log and the column order that CellFormatting's indexes rely on
    /// are set here. Rows are read-only and 32 pixels high, and the user cannot add, delete or
    /// resize them.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsView));
      this.analysis_data_grid = new System.Windows.Forms.DataGridView();
      this.name_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.show_trimmed_column = new System.Windows.Forms.DataGridViewButtonColumn();
      this.hide_trimmed_column = new System.Windows.Forms.DataGridViewButtonColumn();
      this.show_app_column = new System.Windows.Forms.DataGridViewButtonColumn();
      this.hide_app_column = new System.Windows.Forms.DataGridViewButtonColumn();
      this.report_trim_button = new System.Windows.Forms.Button();
      this.show_trim_button = new System.Windows.Forms.Button();
      this.exceptions_trim_button = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.analysis_data_grid)).BeginInit();
      this.SuspendLayout();
      // 
      // analysis_data_grid
      // 
      this.analysis_data_grid.AllowUserToAddRows = false;
      this.analysis_data_grid.AllowUserToDeleteRows = false;
      this.analysis_data_grid.AllowUserToResizeColumns = false;
      this.analysis_data_grid.AllowUserToResizeRows = false;
      this.analysis_data_grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.analysis_data_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.analysis_data_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name_column,
            this.show_trimmed_column,
            this.hide_trimmed_column,
            this.show_app_column,
            this.hide_app_column});
      this.analysis_data_grid.Location = new System.Drawing.Point(3, 83);
      this.analysis_data_grid.Name = ResourceStrings.GridName();
      this.analysis_data_grid.RowHeadersVisible = false;
      this.analysis_data_grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.analysis_data_grid.RowTemplate.Height = 32;
      this.analysis_data_grid.RowTemplate.ReadOnly = true;
      this.analysis_data_grid.Size = new System.Drawing.Size(294, 590);
      this.analysis_data_grid.TabIndex = 1;
      // 
      // name_column
      // 
      this.name_column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.name_column.HeaderText = ResourceStrings.NameColumnHeader();
      this.name_column.Name = ResourceStrings.NameColumnName();
      this.name_column.ReadOnly = true;
      this.name_column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.name_column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // show_trimmed_column
      // 
      this.show_trimmed_column.HeaderText = ResourceStrings.CachedText004();
      this.show_trimmed_column.Name = ResourceStrings.ShowTrimmedColumnName();
      this.show_trimmed_column.ReadOnly = true;
      this.show_trimmed_column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.show_trimmed_column.ToolTipText = ResourceStrings.BtnTooltipShowTrimmedObjects();
      this.show_trimmed_column.Width = 32;
      // 
      // hide_trimmed_column
      // 
      this.hide_trimmed_column.HeaderText = ResourceStrings.CachedText004();
      this.hide_trimmed_column.Name = ResourceStrings.HideTrimmedColumnName();
      this.hide_trimmed_column.ReadOnly = true;
      this.hide_trimmed_column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.hide_trimmed_column.ToolTipText = ResourceStrings2.LocalizedString0342();
      this.hide_trimmed_column.Width = 32;
      // 
      // show_app_column
      // 
      this.show_app_column.HeaderText = ResourceStrings.CachedText004();
      this.show_app_column.Name = ResourceStrings.ShowAppColumnName();
      this.show_app_column.ReadOnly = true;
      this.show_app_column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.show_app_column.ToolTipText = ResourceStrings.ShowAppColumnTooltip();
      this.show_app_column.Width = 32;
      // 
      // hide_app_column
      // 
      this.hide_app_column.HeaderText = ResourceStrings.CachedText004();
      this.hide_app_column.Name = ResourceStrings.HideAppColumnName();
      this.hide_app_column.ReadOnly = true;
      this.hide_app_column.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.hide_app_column.ToolTipText = ResourceStrings.BtnTooltipHideApplicationObjectsTrimmedObjects();
      this.hide_app_column.Width = 32;
      // 
      // report_trim_button
      // 
      this.report_trim_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.ReportButtonImageKey())));
      this.report_trim_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.report_trim_button.Location = new System.Drawing.Point(29, 13);
      this.report_trim_button.Name = ResourceStrings.ReportButtonName();
      this.report_trim_button.Size = new System.Drawing.Size(64, 64);
      this.report_trim_button.TabIndex = 0;
      this.report_trim_button.UseVisualStyleBackColor = true;
      this.report_trim_button.Click += new System.EventHandler(this.report_trim_button_Click);
      // 
      // show_trim_button
      // 
      this.show_trim_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.ShowButtonImageKey())));
      this.show_trim_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.show_trim_button.Location = new System.Drawing.Point(196, 13);
      this.show_trim_button.Name = ResourceStrings.ShowButtonName();
      this.show_trim_button.Size = new System.Drawing.Size(64, 64);
      this.show_trim_button.TabIndex = 0;
      this.show_trim_button.UseVisualStyleBackColor = true;
      this.show_trim_button.Click += new System.EventHandler(this.show_trim_button_Click);
      // 
      // exceptions_trim_button
      // 
      this.exceptions_trim_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.ExceptionsButtonImageKey())));
      this.exceptions_trim_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.exceptions_trim_button.Location = new System.Drawing.Point(114, 13);
      this.exceptions_trim_button.Name = ResourceStrings.ExceptionsButtonName();
      this.exceptions_trim_button.Size = new System.Drawing.Size(64, 64);
      this.exceptions_trim_button.TabIndex = 0;
      this.exceptions_trim_button.UseVisualStyleBackColor = true;
      this.exceptions_trim_button.Click += new System.EventHandler(this.exceptions_trim_button_Click);
      // 
      // ResultsView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.report_trim_button);
      this.Controls.Add(this.analysis_data_grid);
      this.Controls.Add(this.show_trim_button);
      this.Controls.Add(this.exceptions_trim_button);
      this.Name = ResourceStrings.ResultsViewName();
      this.Size = new System.Drawing.Size(300, 676);
      this.Load += new System.EventHandler(this.analysis_control_Load);
      ((System.ComponentModel.ISupportInitialize)(this.analysis_data_grid)).EndInit();
      this.ResumeLayout(false);
    }
  }
}

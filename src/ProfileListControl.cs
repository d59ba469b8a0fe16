/*
 * Shows the items of an ObjectFilter as rows in a six-column list: a name, four clickable icons
 * and an id. Clicking icon columns 1 to 3 gives the row's item one of three trimming modes on the
 * filter, raises ContentChanged and rebuilds the rows. Column 4 raises ItemActionRequested, and
 * selecting a row raises ItemSelected. Rows are mapped back to items through the id kept in column
 * 5, which GetById resolves. The source is set through the second constructor or
 * UpdateProfileSource, and RefreshRows does nothing while it is null.
 */
using System;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Plugins.Beams;
using BeamOnPathFavorites;

/// <summary>
/// Список элементов.
/// </summary>
public class ProfileListControl : F.WrapperControl<SimpleListControl>
{
    private ObjectFilter? _profileSource;

    public ObjectFilter? GetProfileSource() => this._profileSource;

    private void SetProfileSource(ObjectFilter? d) => this._profileSource = d;

    public event EventHandler<ObjectEventArgs>? ItemSelected;

    public event EventHandler<ObjectEventArgs>? ItemActionRequested;

    public event EventHandler? ContentChanged;

    /// <summary>The selection window's names for subscribing: a row selected, a row's action asked for, the content changed.</summary>
    public void AddContentChanged(EventHandler<ObjectEventArgs> handler) => this.ItemSelected += handler;

    public void AddItemActionRequested(EventHandler<ObjectEventArgs> handler) => this.ItemActionRequested += handler;

    public void AddContentChanged(EventHandler handler) => this.ContentChanged += handler;

    public ProfileListControl(string d) : base(d)
    {
        this.SetupColumns();
        this.GetControl().SelectionChanged += new EventHandler<TFlex.Dialogs.ListControlSelectionChangedEventArgs>(this.OnSelectionChanged);
        this.GetControl().IconClicked += new EventHandler<TFlex.Dialogs.ListControlIconClickedEventArgs>(this.OnIconClicked);
    }

    /// <summary>
    /// The row is taken from the list's current selection, and only the column index comes from the
    /// click event; a negative SelectedRow (nothing selected) ends the handler.
    /// </summary>
    private void OnIconClicked(object? d, TFlex.Dialogs.ListControlIconClickedEventArgs e)
    {
        int f = this.GetControl().SelectedRow;
        if (f < 0)
            return;
        // Null when the row's id cell holds no int or the filter returns nothing for that id, so
        // the click is ignored.
        ObjectEventArgs? g = this.GetRowItem(f);
        if (g == null)
        {
            return;
        }
        // Columns 1, 2 and 3 map to IsolatedTrimming, RowTrimming and ContinuousTrimming. In each
        // case ContentChanged fires first, and RefreshRows then redraws the rows from the filter.
        if (e.ColumnIndex == 1)
        {
            this.GetProfileSource().SetMode(g.A(), SelectionMode.IsolatedTrimming);
            this.RaiseContentChanged();
            this.RefreshRows();
            return;
        }
        if (e.ColumnIndex == 2)
        {
            this.GetProfileSource().SetMode(g.A(), SelectionMode.RowTrimming);
            this.RaiseContentChanged();
            this.RefreshRows();
            return;
        }
        if (e.ColumnIndex == 3)
        {
            this.GetProfileSource().SetMode(g.A(), SelectionMode.ContinuousTrimming);
            this.RaiseContentChanged();
            this.RefreshRows();
            return;
        }
        // Only column 4 with at least one subscriber reaches the action event; clicks in column 0
        // or 5 fall through here and do nothing.
        if (e.ColumnIndex != 4 || this.ItemActionRequested == null)
        {
            return;
        }
        this.ItemActionRequested(this, g);
    }

    private void OnSelectionChanged(object? d, TFlex.Dialogs.ListControlSelectionChangedEventArgs e)
    {
        int f = this.GetControl().SelectedRow;
        if (f < 0)
        {
            return;
        }
        ObjectEventArgs? g = this.GetRowItem(f);
        if (g == null || this.ItemSelected == null)
        {
            return;
        }
        this.ItemSelected(this, g);
    }

    /// <summary>
    /// Reads the id from column 5 and asks the filter for it. For example, a cell holding 7 gives
    /// GetById(7); an empty or non-int cell gives null.
    /// </summary>
    private ObjectEventArgs? GetRowItem(int d)
    {
        object? e = this.GetControl().GetContent(d, 5);
        int f;
        if (e != null && e is int)
        {
            f = (int)e;
        }
        else
        {
            return null;
        }
        ObjectEventArgs? g = this.GetProfileSource().GetById(f);
        return g;
    }

    /// <summary>
    /// Chaining to this(d) sets up the columns and list events before the source is stored and the
    /// rows are filled.
    /// </summary>
    public ProfileListControl(string d, ObjectFilter e) : this(d)
    {
        this.SetProfileSource(e);
        this.RefreshRows();
    }

    /// <summary>
    /// Passing null is accepted, but RefreshRows then returns early, so the rows already shown stay
    /// on screen.
    /// </summary>
    public void UpdateProfileSource(ObjectFilter? d)
    {
        this.SetProfileSource(d);
        this.RefreshRows();
    }

    private void RaiseContentChanged()
    {
        if (this.ContentChanged == null)
        {
            return;
        }
        this.ContentChanged(this, EventArgs.Empty);
    }

    private void SetupColumns()
    {
        this.GetControl().ColumnCount = 6;
        this.GetControl().SetWidthCoefficients(new double[]
        {
            1,
            -32,
            -32,
            -32,
            -32,
            0
        });
        this.GetControl().GridLinesVisibility = TFlex.Dialogs.GridLinesVisibility.None;
    }

    /// <summary>
    /// Обновление списка на странице.
    /// </summary>
    internal void RefreshRows()
    {
        if (this.GetProfileSource() == null)
        {
            return;
        }
        // Icons are 24 by 24. The variable e is the next row index and counts only rows that were
        // added, so items whose b() has lengths 2, 0 and 3 fill rows 0 and 1.
        int d = 24;
        int e = 0;
        // The four icons are built once per refresh and shared by every row.
        TFlex.Dialogs.Icon f = new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.aO(), d, d));
        TFlex.Dialogs.Icon g = new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.By(), d, d));
        TFlex.Dialogs.Icon h = new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.Bx(), d, d));
        TFlex.Dialogs.Icon i = new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.M(), d, d));
        // Clearing the row count first means a refresh replaces the rows instead of adding to
        // them.
        this.GetControl().RowCount = 0;
        foreach (ObjectEventArgs k in this.GetProfileSource().A())
        {
            // Items whose b() array is empty get no row.
            if (k.b().Length != 0)
            {
                SimpleListControl m = this.GetControl();
                int l;
                // Rows are appended to the existing count, which is reset to zero before the
                // loop so the rows do not repeat.
                m.RowCount = (l = m.RowCount) + 1;
                // Column 0 holds the text from k.B(), and column 5 holds the id k.A() that
                // GetRowItem reads back.
                this.GetControl().SetContent(e, 0, k.B());
                this.GetControl().SetIcon(e, 1, f);
                this.GetControl().SetIcon(e, 2, g);
                this.GetControl().SetIcon(e, 3, h);
                this.GetControl().SetIcon(e, 4, i);
                this.GetControl().SetContent(e, 5, k.A());
                e++;
            }
        }
    }

    /// <summary>
    /// Очистка списка на странице.
    /// </summary>
    public void ClearRows()
    {
        // With no source this returns without removing rows. Otherwise it drops the source, so
        // later RefreshRows calls do nothing until UpdateProfileSource supplies a new one.
        if (this.GetProfileSource() == null)
        {
            return;
        }
        this.SetProfileSource(null);
        this.GetControl().RemoveAll();
    }
}

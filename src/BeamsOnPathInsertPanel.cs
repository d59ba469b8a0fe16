using System;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode;
using TFlex.Dialogs;
using TFlex.Model;
using BeamOnPathFavorites;
using ApplicationSession = an.ApplicationSession;

/// <summary>
/// Выбор режима создания балки. На направляющей или на направляющей с гранями.
/// </summary>
internal class BeamsOnPathInsertPanel
{
    private NativeControl? _nativeControl;

    private BeamsOnPathModeInsertSelectorControl? _modeSelector;

    private IBoundElement<ModelObject[]>? _insertModeElement;

    private IBoundElement<ModelObject[]>? _pathModeElement;

    /// <summary>
    /// Grid of three rows: the mode selector at the top, then the two reference pickers; only one
    /// of the pickers is visible at a time.
    /// </summary>
    private GridControl _layoutGrid;

    /// <summary>
    /// Таблица с кнопками c возможностью выбора существующей и создания новой ссылки.
    /// </summary>
    public GridControl GetLayoutGrid() => this._layoutGrid;

    private void SetLayoutGrid(GridControl d) => this._layoutGrid = d;

    private void CreateLayout()
    {
        this.SetLayoutGrid(new GridControl());
        this.GetLayoutGrid().SetDimensions(3, 1);
    }

    private void CreateElements()
    {
        // Both pickers are built the same way; only their caption and change handler differ.
        this._insertModeElement = new ElementBinding(ApplicationSession.u(), null, true, 0);
        this._insertModeElement.B(StringResources.ResourceText12());
        this._insertModeElement.A(this.OnInsertModeElementChanged);
        this.GetLayoutGrid().SetControl(1, 0, this._insertModeElement.a());
        this._pathModeElement = new ElementBinding(ApplicationSession.u(), null, true, 0);
        this._pathModeElement.B(StringResources.ResourceText10());
        this._pathModeElement.A(this.OnPathModeElementChanged);
        this.GetLayoutGrid().SetControl(2, 0, this._pathModeElement.a());
    }

    private void CreateModeSelector()
    {
        this._modeSelector = new BeamsOnPathModeInsertSelectorControl();
        this._modeSelector.ModeSelected += this.OnModeSelected;
        // The WPF selector is hosted through a native control with a fresh unique name, so each
        // panel instance gets its own id.
        this._nativeControl = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(this._modeSelector));
        this.GetLayoutGrid().SetControl(0, 0, this._nativeControl);
    }

    /// <summary>
    /// Выбранные элементы для создания на направляющей.
    /// </summary>
    public ModelObject[] GetInsertModeObjects() => this._insertModeElement.A();

    /// <summary>
    /// Выбранные элементы для создания на направляющей не гранями.
    /// </summary>
    public ModelObject[] GetPathModeObjects() => this._pathModeElement.A();

    /// <summary>
    /// Конструктор.
    /// </summary>
    internal BeamsOnPathInsertPanel()
    {
        // The layout must exist first, because the selector and the pickers are placed into its
        // cells.
        this.CreateLayout();
        this.CreateModeSelector();
        this.CreateElements();
    }

    public event EventHandler<ObjectChangedArgs>? InsertModeChanged;

    /// <summary>The elements panel's names for subscribing to the mode chosen and to the user's changes of the paths list.</summary>
    public void AddInsertModeChanged(EventHandler<SelectionChangedArgs> handler) => this.ModeSelectionChanged += handler;

    public void AddInsertModeChanged(EventHandler<ObjectChangedArgs> handler) => this.InsertModeChanged += handler;

    public event EventHandler<ObjectChangedArgs>? PathModeChanged;

    public event EventHandler<SelectionChangedArgs>? ModeSelectionChanged;

    /// <summary>
    /// DependOnPath shows the insert-mode picker and DistancesOnPath shows the path-mode picker;
    /// any other value leaves visibility unchanged but is still forwarded.
    /// </summary>
    private void OnModeSelected(object? d, SelectionChangedArgs e)
    {
        if (e.A() == FilterCriteria.DependOnPath)
        {
            this._insertModeElement.a().IsVisible = true;
            this._pathModeElement.a().IsVisible = false;
        }
        else if (e.A() == FilterCriteria.DistancesOnPath)
        {
            this._insertModeElement.a().IsVisible = false;
            this._pathModeElement.a().IsVisible = true;
        }
        this.OnModeSelectionChanged(d, e);
    }

    /// <summary>
    /// Установка элементов для создания в виде ссылок на направляющей.
    /// </summary>
    public void AddInsertModeObject(ModelObject d)
    {
        this._insertModeElement.A(d);
    }

    /// <summary>
    /// Установка элементов для создания в виде ссылок на направляющей не по граням
    /// </summary>
    public void AddPathModeObject(ModelObject d)
    {
        this._pathModeElement.A(d);
    }

    /// <summary>
    /// Удаление элемента из ссылок на направляющей.
    /// </summary>
    public void RemoveInsertModeObject(ModelObject d)
    {
        this._insertModeElement.a(d);
    }

    /// <summary>
    /// Удаление элемента из ссылок на направляющей не по граням.
    /// </summary>
    public void RemovePathModeObject(ModelObject d)
    {
        this._pathModeElement.a(d);
    }

    /// <summary>
    /// Установка выбранного типа создания балки.
    /// </summary>
    public void SetSelectedMode(FilterCriteria d)
    {
        // Setting this raises ModeSelected on the view model, which toggles picker visibility
        // exactly as a button click would.
        this._modeSelector.viewModel.Selected = d;
    }

    /// <summary>
    /// Очистка элементов для создания на направляющей не по граням.
    /// </summary>
    public void ClearPathModeObjects()
    {
        this._pathModeElement.B();
    }

    /// <summary>
    /// The handler is copied to a local first so that an unsubscribe between the null check and the
    /// call cannot cause a null call.
    /// </summary>
    private void OnInsertModeElementChanged(object? d, ObjectChangedArgs e)
    {
        EventHandler<ObjectChangedArgs>? p;
        if ((p = this.InsertModeChanged) != null)
        {
            p(d, e);
        }
    }

    private void OnPathModeElementChanged(object? d, ObjectChangedArgs e)
    {
        EventHandler<ObjectChangedArgs>? _p;
        if ((_p = this.PathModeChanged) != null)
        {
            _p(d, e);
        }
    }

    private void OnModeSelectionChanged(object? d, SelectionChangedArgs e)
    {
        EventHandler<SelectionChangedArgs>? _p;
        if ((_p = this.ModeSelectionChanged) != null)
        {
            _p(d, e);
        }
    }
}

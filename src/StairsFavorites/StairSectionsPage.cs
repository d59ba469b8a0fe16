/*
 * Frames two flight panels in a two-row table and relays their change events as its own. The
 * constructor stores the collection, bus and context and then builds the tree once. The primary
 * panel is given _param.c() and the secondary panel _param.C(), and both get OnParametersChanged.
 * Apply re-reads c() and C() so the panels follow the collection's current entries, and each
 * panel's Apply then refreshes its own inputs.
 */
using A;
using a;
using App.Bindings;
using d;
using L;

namespace StairsFavorites
{
    internal class StairSectionsPage : FavoriteControlBase
    {
        /// <summary>
        /// Raised only by OnParametersChanged, with this page as sender.
        /// </summary>
        private System.EventHandler<ChangeEventArgs> _parametersChanged;

        private readonly TFlex.Dialogs.BaseControl _control;
        private readonly FavoriteCollection _param;
        private readonly EventBus _eventBus;
        private readonly FavoriteContext _favoriteContext;
        /// <summary>
        /// Kept as fields so Apply can push fresh entries into the same panel objects after
        /// construction.
        /// </summary>
        private StairsParameterEditor _primaryPanel;
        private StairsParameterEditor _secondaryPanel;

        /// <summary>
        /// The fields are set before BuildControl because CreateLeftPart and CreateRightPart pass
        /// _param, _eventBus and _favoriteContext to the panels.
        /// </summary>
        public StairSectionsPage(FavoriteCollection param, EventBus stairsController, FavoriteContext nlStairController, FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoritesBuilder)
            : base(favoritesBuilder)
        {
            _param = param;
            _eventBus = stairsController;
            _favoriteContext = nlStairController;
            _control = BuildControl();
        }

        public override TFlex.Dialogs.BaseControl CreateControl()
        {
            return _control;
        }

        public override void AddChangedHandler(System.EventHandler<ChangeEventArgs> value)
        {
            System.EventHandler<ChangeEventArgs> eventHandler = _parametersChanged;
            System.EventHandler<ChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _parametersChanged, (System.EventHandler<ChangeEventArgs>)System.Delegate.Combine(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public override void RemoveChangedHandler(System.EventHandler<ChangeEventArgs> value)
        {
            System.EventHandler<ChangeEventArgs> eventHandler = _parametersChanged;
            System.EventHandler<ChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _parametersChanged, (System.EventHandler<ChangeEventArgs>)System.Delegate.Remove(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        private TFlex.Dialogs.FrameControl BuildControl()
        {
            TFlex.Dialogs.FrameControl frameControl = new TFlex.Dialogs.FrameControl();
            frameControl.Orientation = TFlex.Dialogs.GroupControlOrientation.Vertical;
            frameControl.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left;
            frameControl.HeaderText = Labels.S();
            frameControl.AutoAddLabelColon = true;
            TFlex.Dialogs.FrameControl frameControl2 = frameControl;
            // The 2 matches the two panel rows. CreateLeftPart runs first, so the primary panel
            // comes before the secondary in the array.
            FormTable table = new FormTable(new DefaultLayout(), LayoutConstants.bhi, 2, LayoutConstants.bhh);
            IFormRow[] children = new IFormRow[2]
            {
                CreateLeftPart(),
                CreateRightPart()
            };
            table.A(children);
            frameControl2.Children.Add(table.A());
            return frameControl2;
        }

        private IFormRow CreateLeftPart()
        {
            _primaryPanel = new PrimaryFlightPanel(_param, _param.c(), _eventBus, _favoriteContext, favoriteSource);
            _primaryPanel.AddChangedHandler(new System.EventHandler<ChangeEventArgs>(OnParametersChanged));
            return _primaryPanel;
        }

        private IFormRow CreateRightPart()
        {
            _secondaryPanel = new SecondaryFlightPanel(_param, _param.C(), _eventBus, _favoriteContext, favoriteSource);
            _secondaryPanel.AddChangedHandler(new System.EventHandler<ChangeEventArgs>(OnParametersChanged));
            return _secondaryPanel;
        }

        /// <summary>
        /// For each panel, SetParameter comes before Apply so the panel reloads from the entry that
        /// c() or C() returns now, not the one it was built with.
        /// </summary>
        public override void Apply()
        {
            _primaryPanel?.SetParameter(_param.c());
            _primaryPanel?.Apply();
            _secondaryPanel?.SetParameter(_param.C());
            _secondaryPanel?.Apply();
        }

        /// <summary>
        /// Forwards e unchanged, so subscribers see this page rather than the panel as sender.
        /// </summary>
        private void OnParametersChanged(object sender, ChangeEventArgs e)
        {
            _parametersChanged?.Invoke(this, e);
        }
    }
}

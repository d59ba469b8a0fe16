using System;
using System.Collections.Generic;
using App.Options;
using l;
using ParameterDialogs;
using Stairs.Favorites;
using TFlex.Dialogs;
using TFlex.Model;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;

namespace App.Modeling
{
    /// <summary>
    /// The spiral stair's properties window (the command's editor): the favourite editor of the spiral stair's
    /// presets (040's FavoriteEditorBase over 057's SpiralStairsFavoriteItemPayload: a chosen preset's variables are
    /// restored into the settings) with the stair's tabs (each but the first built when first shown): its main sizes and
    /// placement (SpiralStairsGeometryTab), the spindle (ModelPropertiesPage), the handrails (OptionsPage) and their
    /// three elements (ParameterGroupsPage), the platform (AttributeMappingPage) and the steps (MappingOptionsPage),
    /// each showing the settings it is given (ApplyParameters) and shown again on Reset. It tells its command (IModelNotifier) of an
    /// edit (Opened), of an element asked for (Closed: the spindle's tube, Changed/Refreshed/Started: the three
    /// handrail elements), of the base or axis asked for (Stopped, Updated) or taken off (ObjectChanging,
    /// ObjectChanged), and holds the base and axis the command picked (AddObject/InsertObject and
    /// RemoveObject/DetachObject, as the command calls them for the new and the earlier base and axis).
    /// </summary>
    internal class SpiralStairsFavoriteEditor : FavoriteEditorBase<SpiralStairsFavoriteItemPayload>, IModelNotifier
    {
        private readonly CommandMode mode;
        private readonly TabControl tabs = new TabControl();
        private readonly List<DialogTabBase> pages = new List<DialogTabBase>();
        private ModelParameters parameters;

        public event EventHandler Opened;
        public event EventHandler<ChangeEventArgs> ObjectChanging;
        public event EventHandler Closed;
        public event EventHandler<ChangeEventArgs> ObjectChanged;
        public event EventHandler Changed;
        public event EventHandler Refreshed;
        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler Updated;

        public SpiralStairsFavoriteEditor(Bootstrap.IResolver services, CommandMode mode)
            : base(services, nameof(SpiralStairsFavoriteItemPayload))
        {
            this.mode = mode;
            var dataSource = services.Resolve<D.ModelContext>();
            // The fastenings' threads and strength classes offered: those the settings know (their defaults).
            var fastener = new App.Utilities.FastenerOptions();
            var threads = new Dictionary<string, string> { [fastener.Thread] = fastener.Thread };
            var classes = new Dictionary<string, string> { [fastener.TensileStrengthClass] = fastener.TensileStrengthClass };

            var geometry = new SpiralStairsGeometryTab();
            geometry.BaseRequested += (sender, args) => Stopped?.Invoke(this, EventArgs.Empty);
            geometry.AxisRequested += (sender, args) => Updated?.Invoke(this, EventArgs.Empty);
            geometry.BaseCleared += (sender, args) => ObjectChanging?.Invoke(this, new SelectionEventArgs(Take(ref activeModel)));
            geometry.AxisCleared += (sender, args) => ObjectChanged?.Invoke(this, new SelectionEventArgs(Take(ref rootObject)));
            AddPage(geometry);
            tabs.Tabs.Add(geometry);
            // The other tabs are built when first shown (they hold WPF controls or 024's binder, whose text-box handler is
            // a WPF type).
            AddLater(E.Resources2.fQ(), () =>
            {
                var spindle = new ModelPropertiesPage(services, dataSource);
                spindle.AddChanged((sender, args) => Closed?.Invoke(this, EventArgs.Empty));
                return spindle;
            });
            AddLater(E.Resources2.EC(), () => new OptionsPage());
            AddLater(E.Resources2.eK(), () =>
            {
                var elements = new ParameterGroupsPage(services, dataSource);
                elements.AddChanged((sender, args) => Changed?.Invoke(this, EventArgs.Empty));
                elements.AddSecondChanged((sender, args) => Refreshed?.Invoke(this, EventArgs.Empty));
                elements.AddThirdChanged((sender, args) => Started?.Invoke(this, EventArgs.Empty));
                return elements;
            });
            AddLater(E.Resources2.Mj(), () => new AttributeMappingPage(threads, classes));
            AddLater(E.Resources2.Fv(), () => new MappingOptionsPage(threads, classes));
            tabs.SelectedTabChanged += OnTabSelected;
            lY.Controls.Add(tabs);
            AppendForm(lY);
        }

        private readonly Dictionary<Tab, Func<DialogTabBase>> later = new Dictionary<Tab, Func<DialogTabBase>>();

        private void AddPage(DialogTabBase page)
        {
            // The tabs' own AddChanged (hidden by some pages for their pickers) is the edit of the settings.
            page.AddChanged((sender, args) => Opened?.Invoke(this, EventArgs.Empty));
            pages.Add(page);
            if (parameters != null)
                page.SetModel(parameters);
        }

        private void AddLater(string label, Func<DialogTabBase> create)
        {
            var tab = new Tab { Control = new GridControl() };
            tab.Control.Label = label;
            later.Add(tab, create);
            tabs.Tabs.Add(tab);
        }

        /// <summary>A tab shown for the first time: its page is built, shows the settings and takes the tab's place.</summary>
        private void OnTabSelected(object sender, TabControlSelectedTabChangedEventArgs args)
        {
            if (!later.TryGetValue(args.SelectedTab, out Func<DialogTabBase> create))
                return;
            later.Remove(args.SelectedTab);
            DialogTabBase page = create();
            AddPage(page);
            args.SelectedTab.Control = page.Control;
        }

        private ModelObject activeModel;
        private ModelObject rootObject;

        public ModelObject ActiveModel => activeModel;

        public ModelObject RootObject => rootObject;

        public IReadOnlyList<DialogTabBase> GetPages() => pages;

        public void ApplyParameters(ModelParameters value)
        {
            parameters = value;
            foreach (DialogTabBase page in pages)
                page.SetModel(value);
        }

        public void Reset()
        {
            foreach (DialogTabBase page in pages)
                page.RefreshFromModel();
        }

        /// <summary>The new base: the one the editor holds.</summary>
        public void AddObject(ModelObject modelObject) => activeModel = modelObject;

        /// <summary>The earlier base: no longer held.</summary>
        public void InsertObject(ModelObject modelObject)
        {
            if (modelObject != null && ReferenceEquals(activeModel, modelObject))
                activeModel = null;
        }

        /// <summary>The new axis: the one the editor holds.</summary>
        public void RemoveObject(ModelObject modelObject) => rootObject = modelObject;

        /// <summary>The earlier axis: no longer held.</summary>
        public void DetachObject(ModelObject modelObject)
        {
            if (modelObject != null && ReferenceEquals(rootObject, modelObject))
                rootObject = null;
        }

        /// <summary>The stair is placed: the base and axis held for it are let go.</summary>
        public void Finish()
        {
            activeModel = null;
            rootObject = null;
        }

        /// <summary>A chosen preset: its variables restored into the settings shown, which count as edited.</summary>
        protected override void A(FavoriteItem<SpiralStairsFavoriteItemPayload> item)
        {
            if (parameters == null || item?.Payload == null)
                return;
            item.Payload.RestoreVariables(parameters);
            Reset();
            Opened?.Invoke(this, EventArgs.Empty);
        }

        private static ModelObject[] Take(ref ModelObject held)
        {
            ModelObject taken = held;
            held = null;
            return taken == null ? new ModelObject[0] : new[] { taken };
        }
    }
}

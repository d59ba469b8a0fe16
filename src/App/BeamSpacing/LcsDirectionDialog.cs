/*
 * Lets the user pick a direction in the 3D model and publishes it through directionChanged. It has
 * three sources: two start nodes (their position difference, normalized), a primary edge (its end
 * point minus its start point, normalized), or a local coordinate system plus the axis chosen in
 * the WPF radio selector. Each source goes through SetCurrentDirection, which raises the event
 * with the result of ClearAll. The class hides the inherited SelectedKey and CurrentGrid with its
 * own LCS panel and axis selector, so base.SelectedKey and base.CurrentGrid still mean the start
 * and primary panels of ModelEditorBase.
 */
namespace App.BeamSpacing {
    using a;
    using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TraceSelectorControl;
    using WELBETOR.RalreRio.Shared.Classes;
    using Measurement;
    using Resources;
    using System;
    using System.Collections.Generic;
    using TFlex.Dialogs;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using ItemKey = global::Selection.Modes.ItemKey;

    /// <summary>
    /// Класс представляет компонент управления для выбора направления по 3D объектам
    /// </summary>
    public class LcsDirectionDialog : ModelEditorBase {

        #region Fields

        /// <summary>
        /// Обработчик изменения направления
        /// </summary>
        public EventHandler<BaseDirection> directionChanged;

        /// <summary>
        /// Radio control for the X, Y or Z axis; its selection decides which axis of the attached
        /// LCS becomes the direction.
        /// </summary>
        private LcsAxisRadioSelectorControl _LcsAxisRadioSelector;
        /// <summary>
        /// When true, ClearAll negates the direction it returns; it is set only through
        /// SetReversed.
        /// </summary>
        private bool normalIvert;
        /// <summary>
        /// Direction taken from the current selection, or null when nothing usable is selected.
        /// </summary>
        private BaseDirection _Normal;
        /// <summary>
        /// Fallback used by ClearAll while _Normal is null; the constructor sets it to (0,0,1).
        /// </summary>
        private BaseDirection _BaseDirection;

        #endregion

        #region Properties

        /// <summary>
        /// Элемент выбора ЛСК
        /// </summary>
        public new SecondaryPanel SelectedKey { get; private set; }

        /// <summary>
        /// Графическое представление выбора ЛСК
        /// </summary>
        public new LcsAxisRadioSelectorControl CurrentGrid { get => _LcsAxisRadioSelector; }

        /// <summary>
        /// Устанавливает графическое представление выбора ЛСК
        /// </summary>
        /// <param name="value">Элемент выбора оси</param>
        public void SetAxisSelector(LcsAxisRadioSelectorControl value) => _LcsAxisRadioSelector = value;

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public LcsDirectionDialog() {

            // Two rows, one column: row 0 holds the LCS panel and row 1 holds the axis radio
            // control.
            var grid = new GridControl();
            grid.SetDimensions(2, 1);

            this.SetAxisSelector(new LcsAxisRadioSelectorControl());
            // The handler is attached before the default axis is set, so setting ZAxis on the next
            // line already calls it; SelectedKey is still null then, and the null-conditional
            // access in the handler makes it do nothing.
            this.CurrentGrid.AddSelectedChanged(this.OnTraceSelectorControlChanging);
            this.CurrentGrid.LcsAxisSelectorModel.Selected = LCSOrientation.ZAxis;
            _BaseDirection = new Direction(0, 0, 1);

            // The LCS panel is registered the same way the base constructor registers its panels,
            // so it becomes a third selectable mode next to the start and primary modes.
            this.SelectedKey = new SecondaryPanel();

            grid.SetControl(0, 0, this.SelectedKey.Grid);
            // The WPF axis control is hosted as a native control under a freshly generated unique
            // name.
            grid.SetControl(1, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(this.CurrentGrid)));
            // Any change in the LCS slot clears the stored direction, so the fallback applies
            // until SetLcsOrientation sets an axis direction.
            this.SelectedKey.AddSlotChanged(OnPanelSelectionChanged);
            gridsByKey.Add(this.SelectedKey.Key, grid);
            keyedSelector.Items.Add(this.SelectedKey.Source);
            entries.Add(this.SelectedKey);
        }

        #endregion

        #region Public

        /// <summary>
        /// Passing null to SetCurrentDirection raises directionChanged only if a direction was
        /// stored before.
        /// </summary>
        protected void OnPanelSelectionChanged(object sender, DataChangedEventArgs e) {
            SetCurrentDirection(null);
        }

        /// <summary>
        /// Reapplies the newly chosen axis to the LCS currently in the slot; with no LCS attached,
        /// changing the axis has no effect.
        /// </summary>
        private void OnTraceSelectorControlChanging(object sender, LCSOrientation e) {
            var model = SelectedKey?.AttachedObjects?.Value as LCS;
            if(model != null) {
                this.SetLcsOrientation(model, e);
            }
        }

        /// <summary>
        /// Возвращает текущее направление с учетом признака инверсии
        /// </summary>
        public new BaseDirection ClearAll() {
            // With no stored direction and no reversal this gives (0,0,1); after SetReversed(true)
            // it gives (0,0,-1). A stored (1,0,0) that is reversed gives (-1,0,0).
            BaseDirection direction = _Normal;
            if(direction == null) {
                direction = _BaseDirection;
            }
            if(normalIvert) {
                return direction * -1;
            }
            return direction;
        }

        /// <summary>
        /// With IsMaster true, notifications are suppressed only while the mode switch runs, and
        /// the flag always ends up false.
        /// </summary>
        public void SetSelectionMode(ItemKey InputType, bool IsMaster) {
            suppressNotify = IsMaster;
            keyedSelector.SelectItem(InputType);
            suppressNotify = false;
        }

        /// <summary>
        /// Gets the direction from the two start slots of the inherited start panel, pointing from
        /// the Source node to the AttachedObjects node.
        /// </summary>
        private void GetDirection() {

            var nodeA = base.SelectedKey.AttachedObjects.Value as Node3D;
            var nodeB = base.SelectedKey.Source.Value as Node3D;

            if(nodeA != null && nodeB != null) {
                // For example, a first node at (3,4,0) and a second at (0,0,0) give (3,4,0), which
                // normalizes to (0.6,0.8,0).
                var direction = (new Direction(nodeA.Geometry.Point.X, nodeA.Geometry.Point.Y, nodeA.Geometry.Point.Z) - (BaseDirection)new Direction(nodeB.Geometry.Point.X, nodeB.Geometry.Point.Y, nodeB.Geometry.Point.Z)).NormalizedVector();
                SetCurrentDirection(direction);
            } else {
                // If either slot is empty or holds something other than a Node3D, the direction is
                // cleared and ClearAll falls back.
                SetCurrentDirection(null);
            }

        }

        public void SetCurrentDirection(BaseDirection value) {
            BaseDirection oldDirection = _Normal;
            _Normal = value;
            // The event fires only when the != comparison reports a change, so storing null over
            // null raises nothing.
            if(oldDirection != _Normal) {
                directionChanged?.Invoke(this, ClearAll());
            }
        }

        /// <summary>
        /// Unlike SetCurrentDirection, this always raises directionChanged, even when the flag
        /// keeps its value.
        /// </summary>
        public void SetReversed(bool value) {
            normalIvert = value;
            directionChanged?.Invoke(this, ClearAll());
        }

        /// <summary>
        /// Hides the base version and does not toggle suppressNotify. It empties the first start
        /// slot, assigns the object and recomputes the node-to-node direction.
        /// </summary>
        public new void SetStartObject(ModelObject userObject) {
            // The loop relies on DisableSelect removing the current value; it repeats until the
            // slot reports no value.
            while(base.SelectedKey.AttachedObjects.Value != null)
                base.SelectedKey.AttachedObjects.DisableSelect(base.SelectedKey.AttachedObjects.Value);
            base.SelectedKey.AttachedObjects.AssignObject(userObject);
            GetDirection();
        }

        /// <summary>
        /// Same pattern as SetStartObject, applied to the second start slot (Source).
        /// </summary>
        public new void ReplaceStartObject(ModelObject selectedObject) {
            while(base.SelectedKey.Source.Value != null)
                base.SelectedKey.Source.DisableSelect(base.SelectedKey.Source.Value);

            base.SelectedKey.Source.AssignObject(selectedObject);
            this.GetDirection();
        }

        /// <summary>
        /// A null LCS is ignored, and the slot and direction are left unchanged.
        /// </summary>
        public void SetLcsOrientation(LCS value, LCSOrientation lcAxisOrientation = LCSOrientation.Auto) {
            if(value != null) {

                while(this.SelectedKey.AttachedObjects.Value != null)
                    this.SelectedKey.AttachedObjects.DisableSelect(this.SelectedKey.AttachedObjects.Value);
                this.SelectedKey.AttachedObjects.AssignObject(value);

                switch(lcAxisOrientation) {
                    // Auto resolves to the axis selected in the radio control (ZAxis after
                    // construction) by calling this method again. The nested call clears and
                    // assigns the same LCS once more.
                    case LCSOrientation.Auto:
                        SetLcsOrientation(value, this.CurrentGrid.LcsAxisSelectorModel.Selected);
                        break;
                    case LCSOrientation.XAxis:
                        this.SetCurrentDirection(value.Geometry.DirectionX);
                        break;
                    case LCSOrientation.YAxis:
                        this.SetCurrentDirection(value.Geometry.DirectionY);
                        break;
                    case LCSOrientation.ZAxis:
                        this.SetCurrentDirection(value.Geometry.DirectionZ);
                        break;
                    // Any value other than Auto, XAxis, YAxis or ZAxis throws.
                    default:
                        throw new ArgumentOutOfRangeException(global::Resources.BeamPanels.StringTable.ResourceString267(), lcAxisOrientation, null);
                }
            }
        }

        /// <summary>
        /// Hides the base version. It fills the primary slot and, when the object refers to a model
        /// edge, sets the direction along that edge.
        /// </summary>
        public new void SetPrimaryObject(ModelObject selectedObject) {
            while(base.CurrentGrid.AttachedObjects.Value != null)
                base.CurrentGrid.AttachedObjects.DisableSelect(base.CurrentGrid.AttachedObjects.Value);

            // On PrimaryPanel, Detach calls AssignObject, so this line puts the object into the
            // emptied primary slot.
            base.CurrentGrid.Detach(selectedObject);

            // Only topology references whose topology is a ModelEdge produce a direction; any
            // other object leaves the current direction as it is.
            var edge = (selectedObject as TopolReference)?.Topol.CreateReference().Topol as ModelEdge;
            if(edge != null) {
                Point3D sPoint = edge.Curve.Eval(edge.Interval.Start);
                Point3D ePoint = edge.Curve.Eval(edge.Interval.End);
                if(sPoint != null && ePoint != null) {
                    // An edge whose start and end evaluate to the same point, such as a closed
                    // curve, gives no direction. For example, a start at (0,0,0) and an end at
                    // (0,5,0) give (0,1,0).
                    if(sPoint != ePoint) {
                        var nPotential = ((BaseDirection)(ePoint - sPoint)).NormalizedVector();
                        this.SetCurrentDirection(nPotential);
                        _Normal = nPotential;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the objects behind the mode that is currently active in the mode selector. Empty
        /// slots add null entries.
        /// </summary>
        public ModelObject[] GetSelectedObjects() {
            object tag = keyedSelector.Container.viewModel.Selected.ValueTag;
            // A tag that is not an ItemKey is treated as the default ItemKey value.
            ItemKey ConnectionType = tag is ItemKey ? (ItemKey)tag : default(ItemKey);

            var list = new List<ModelObject>();

            switch(ConnectionType) {

                case ItemKey.Secondary:
                    list.Add(this.SelectedKey.AttachedObjects.Value);
                    break;
                case ItemKey.Primary:
                    list.Add(base.CurrentGrid.AttachedObjects.Value);
                    break;
                case ItemKey.Start:
                    list.Add(base.SelectedKey.AttachedObjects.Value);
                    list.Add(base.SelectedKey.Source.Value);
                    break;
            }

            // Any mode other than Secondary, Primary or Start returns an empty array.
            return list.ToArray();
        }
        #endregion
    }
}

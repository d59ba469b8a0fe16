/*
 * Assembles a panel of controls: a path list on top, a separator, and a grid holding a numeric
 * parameter field, a single-object picker and a manual-settings switch. Callers use it as a
 * BaseControl through the implicit conversion. Control events are turned into the panel's own
 * events, which callers join through the Add…/Remove… methods: activation, path removed, object
 * removed, object focused, parameter changed and manual toggled. Every raise except path removal
 * is gated by mEventsEnabled, so values pushed in while SetEventsSuppressed(true) is in effect do
 * not echo back through those events. All control names are built by QualifyName from the prefix
 * given to the constructor.
 */
using System;
using TFlex;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace BeamOnPathFavorites
{
    using an;
    using E;
    using ParameterReader = h.ParameterAccessor;

    /// <summary>
    /// Основной элемент управления для виджета параметра профиля на пути
    /// </summary>
    public class ParameterInputPanel
    {

        #region Поля

        /// <summary>
        /// Визуальной контейнер
        /// </summary>
        private BaseControl mContainer;

        /// <summary>
        /// Префикс и суффикс элемента управления
        /// </summary>
        private string mPrefix;

        /// <summary>
        /// Выбор метода расчета параметра
        /// </summary>
        private StaticTextControl mMethodText;

        /// <summary>
        /// Выбор метода расчета параметра - числовое значение
        /// </summary>
        private NumericInputControl mValueInput;

        /// <summary>
        /// Включить использование ручных настроек для сгиба
        /// </summary>
        private ToggleControl mManualToggle;

        /// <summary>
        /// Визуальный элемент для выбора объекта
        /// </summary>
        private ObjectSelectControl mObjectSelect;

        /// <summary>
        /// Визуальный элемент для создания списка путей
        /// </summary>
        private ObjectSelectControl mPathSelect;

        /// <summary>
        /// Событие - активация виджета
        /// </summary>
        private EventHandler mActivated;

        /// <summary>
        /// Событие - удаление пути из списка
        /// </summary>
        private EventHandler<Path3D> mPathRemoved;

        /// <summary>
        /// Событие - удаление выбранного объекта
        /// </summary>
        private EventHandler mObjectsRemoved;

        /// <summary>
        /// Событие - получение фокуса элементом выбора объекта
        /// </summary>
        private EventHandler mObjectFocused;

        /// <summary>
        /// Событие - выбор расчета параметра
        /// </summary>
        private EventHandler<Parameter> mParameterChanged;

        /// <summary>
        /// Событие - использование ручных настроек
        /// </summary>
        private EventHandler<bool> mManualChanged;

        #endregion
        #region Свойства
        /// <summary>
        /// Визуальный элемент для создания списка путей
        /// </summary>
        public ObjectSelectControl GetListSelect()
        {
            // Exposes the path list itself, so callers can reach its Objects collection directly;
            // AddPath goes through the same accessor.
            return this.mPathSelect;
        }
        /// <summary>
        /// Called only from the constructor, where the path list field is assigned once.
        /// </summary>
        private void SetListSelect(ObjectSelectControl aControl)
        {
            this.mPathSelect = aControl;
        }

        /// <summary>
        /// Событие - активация виджета
        /// </summary>
        public void AddCheckChanged(EventHandler aHandler)
        {
            // The AddCheckChanged and RemoveCheckChanged overloads are told apart by delegate
            // type. Plain EventHandler joins activation, which is raised when the path list gets
            // focus. EventHandler<Path3D> joins path removal, EventHandler<Parameter> joins
            // parameter changes and EventHandler<bool> joins the manual switch.
            this.mActivated += aHandler;
        }
        /// <summary>
        /// Событие - активация виджета
        /// </summary>
        public void RemoveCheckChanged(EventHandler aHandler)
        {
            this.mActivated -= aHandler;
        }

        /// <summary>
        /// Событие - удаление пути из списка
        /// </summary>
        public void AddCheckChanged(EventHandler<Path3D> aHandler)
        {
            // Handlers here receive each removed Path3D separately, one call per removed path.
            this.mPathRemoved += aHandler;
        }
        /// <summary>
        /// Событие - удаление пути из списка
        /// </summary>
        public void RemoveCheckChanged(EventHandler<Path3D> aHandler)
        {
            this.mPathRemoved -= aHandler;
        }

        /// <summary>
        /// Использование ручных настроек
        /// </summary>
        public bool IsChecked()
        {
            // True only for CheckState.Checked; any other CheckState value reads as false.
            return this.mManualToggle.CheckState == CheckState.Checked;
        }

        public void SetChecked(bool aBool)
        {
            // The state change is bracketed by SuppressEvents(true) and SuppressEvents(false) on
            // the switch, so its own events are suppressed while the state is set. SetParameter,
            // by contrast, raises its event itself.
            this.mManualToggle.SuppressEvents(true);
            this.mManualToggle.CheckState = aBool ? CheckState.Checked : CheckState.Unchecked;
            this.mManualToggle.SuppressEvents(false);
        }

        /// <summary>
        /// Событие - удаление выбранного объекта
        /// </summary>
        public void AddObjectsRemoved(EventHandler aHandler)
        {
            this.mObjectsRemoved += aHandler;
        }
        /// <summary>
        /// Событие - удаление выбранного объекта
        /// </summary>
        public void RemoveObjectsRemoved(EventHandler aHandler)
        {
            this.mObjectsRemoved -= aHandler;
        }

        /// <summary>
        /// Событие - получение фокуса элементом выбора объекта
        /// </summary>
        public void AddSelectFocused(EventHandler aHandler)
        {
            this.mObjectFocused += aHandler;
        }
        /// <summary>
        /// Событие - получение фокуса элементом выбора объекта
        /// </summary>
        public void RemoveSelectFocused(EventHandler aHandler)
        {
            this.mObjectFocused -= aHandler;
        }

        /// <summary>
        /// Событие - выбор расчета параметра
        /// </summary>
        public void AddCheckChanged(EventHandler<Parameter> aHandler)
        {
            this.mParameterChanged += aHandler;
        }
        /// <summary>
        /// Событие - выбор расчета параметра
        /// </summary>
        public void RemoveCheckChanged(EventHandler<Parameter> aHandler)
        {
            this.mParameterChanged -= aHandler;
        }

        /// <summary>
        /// Событие - использование ручных настроек
        /// </summary>
        public void AddCheckChanged(EventHandler<bool> aHandler)
        {
            this.mManualChanged += aHandler;
        }
        /// <summary>
        /// Событие - использование ручных настроек
        /// </summary>
        public void RemoveCheckChanged(EventHandler<bool> aHandler)
        {
            this.mManualChanged -= aHandler;
        }

        /// <summary>
        /// Выбор метода расчета параметра
        /// </summary>
        public Parameter GetParameter()
        {
            // Nothing is cached in the panel; the value is read from mValueInput on each call, the
            // same way the change events build their payload.
            return ParameterReader.ReadParameter(this.mValueInput);
        }

        public void SetParameter(Parameter aParameter)
        {
            // A variable takes precedence over a plain value: when aParameter.Variable is set,
            // Value is not copied. In both branches IsManyValues is cleared, leaving the
            // placeholder state that a null call sets.
            if (aParameter != null)
            {
                if (aParameter.Variable != null)
                {
                    this.mValueInput.IsManyValues = false;
                    this.mValueInput.Variable = aParameter.Variable;
                }
                else
                {
                    this.mValueInput.IsManyValues = false;
                    this.mValueInput.Value = aParameter.Value;
                }

                // A programmatic set raises mParameterChanged here unless
                // SetEventsSuppressed(true) is in effect. The payload is re-read from the control
                // rather than taken from aParameter.
                if (this.mParameterChanged != null && this.mEventsEnabled)
                {
                    this.mParameterChanged(this, ParameterReader.ReadParameter(this.mValueInput));
                }
            }
            else if (aParameter == null)
            {
                // Null means no single value: the field is zeroed and switched to its many-values
                // display with the text from Resources2.cB(). No event is raised in this branch.
                this.mValueInput.Value = 0;
                this.mValueInput.IsManyValues = true;
                this.mValueInput.ManyValuesText = Resources2.cB();
            }

        }
        #endregion

        /// <summary>
        /// Shared gate for raising events; it is true by default and changed only by
        /// SetEventsSuppressed. Path removal in OnPathSelectStateUpdated does not consult it.
        /// </summary>
        bool mEventsEnabled = true;

        #region Методы
        public ParameterInputPanel(string aPrefixSuffixName)
        {
            // Must be stored first, because every control name below passes through QualifyName,
            // which reads mPrefix.
            this.mPrefix = aPrefixSuffixName;

            // The outer grid has six rows and one column; rows 0 to 2 receive the path list, a
            // separator and the inner grid.
            GridControl lA = new GridControl(this.QualifyName(ApplicationSession.V()), 6, 1);

            // On the path list, focus is reported as the panel's activation, and removals become
            // one mPathRemoved call per Path3D.
            this.SetListSelect(new ObjectSelectControl(this.QualifyName(ApplicationSession.v()), ObjectSelectControlMode.CapturePage));
            this.GetListSelect().Label = Resources2.Hv();
            this.GetListSelect().LabelPosition = LabelPosition.Left;
            this.GetListSelect().AutoEnableButtons = false;
            this.GetListSelect().AllowUserAdd = ToolVisibility.Auto;
            this.GetListSelect().GotFocus += new EventHandler<BaseEventArgs>(OnPathSelectGotFocus);
            this.GetListSelect().StateUpdated += new EventHandler<ObjectSelectControlStateUpdateEventArgs>(this.OnPathSelectStateUpdated);

            StaticTextControl lB = new StaticTextControl(this.QualifyName(ApplicationSession.W()), Resources2.d());
            // The picked object is read back through its SingleObject property by
            // GetSelectedObject and set by SetSelectedObject.
            this.mObjectSelect = new ObjectSelectControl(this.QualifyName(ApplicationSession.w()), ObjectSelectControlMode.SingleObject);
            this.mObjectSelect.Label = ApplicationSession.u();
            this.mObjectSelect.LabelPosition = LabelPosition.Top;
            this.mObjectSelect.AutoAddLabelColon = true;
            this.mObjectSelect.StateUpdated += new EventHandler<ObjectSelectControlStateUpdateEventArgs>(this.OnObjectSelectStateUpdated);
            this.mObjectSelect.GotFocus += new EventHandler<BaseEventArgs>(OnObjectSelectGotFocus);

            this.mManualToggle = new ToggleControl(this.QualifyName(ApplicationSession.X()), ToggleControlType.Switch);
            // The switch starts Checked. Its Checked and Unchecked handlers are attached only
            // afterwards, so this initial state raises nothing.
            this.mManualToggle.CheckState = CheckState.Checked;
            this.mManualToggle.Text = Resources2.E();
            this.mManualToggle.Checked += new EventHandler<BaseEventArgs>(OnManualChecked);
            this.mManualToggle.Unchecked += new EventHandler<BaseEventArgs>(OnManualUnchecked);

            SeparatorControl lC = new SeparatorControl(this.QualifyName(ApplicationSession.x()));
            SeparatorControl lD = new SeparatorControl(this.QualifyName(ApplicationSession.Y()));
            SeparatorControl lE = new SeparatorControl(this.QualifyName(ApplicationSession.y()));

            lC.MinHeight = 25;
            lD.MinHeight = 25;

            this.mMethodText = new StaticTextControl(this.QualifyName(ApplicationSession.Z()), Resources2.iN() + ApplicationSession.U());

            StaticTextControl lF = new StaticTextControl(this.QualifyName(ApplicationSession.z()), Resources2.iL());
            this.mValueInput = new NumericInputControl(this.QualifyName(ApplicationSession.aA()));
            this.mValueInput.AllowVariable = true;
            this.mValueInput.HintText = Resources2.il();

            // The inner grid is 4 rows by 2 columns. Row 0 holds a label and the value field, row
            // 1 a label and the object picker, and row 2 the switch in the right column with the
            // left cell empty.
            GridControl lG = new GridControl(this.QualifyName(ApplicationSession.aa()), 4, 2);
            lG.SetControl(0, 0, lF);
            lG.SetControl(0, 1, this.mValueInput);
            lG.SetControl(1, 0, lB);
            lG.SetControl(1, 1, this.mObjectSelect);
            lG.SetControl(2, 1, this.mManualToggle);

            // Column 0 sizes to its labels, and column 1 takes the remaining width with ratio 1.0.
            lG.WidthRatios[0] = GridControl.AutoRatioValue;
            lG.WidthRatios[1] = 1.0;

            lA.SetControl(0, 0, this.GetListSelect());
            lA.SetControl(1, 0, lC);
            lA.SetControl(2, 0, lG);

            // mContainer is what the implicit BaseControl conversion returns, so it is set here
            // before the constructor ends.
            this.mContainer = lA;

            // Timeout-based applying is disabled below. An edit therefore reaches
            // mParameterChanged through ChangesApplied, which OnValueLostFocus forces by calling
            // ApplyChanges when the field loses focus.
            this.mValueInput.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueChangesApplied);
            this.mValueInput.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueLostFocus);

            this.mValueInput.AutoApplyByTimeout = false;
        }

        /// <summary>
        /// Событие для управления параметром на пути
        /// </summary>
        private void OnValueLostFocus(object aSender, BaseEventArgs aEventArgs)
        {
            // Leaving the field commits the typed value, which then arrives in
            // OnValueChangesApplied.
            this.mValueInput.ApplyChanges();
        }

        /// <summary>
        /// Событие для управления параметра на пути
        /// </summary>
        private void OnValueChangesApplied(object aSender, BaseEventArgs aEventArgs)
        {
            // The payload is the parameter rebuilt from the control by ReadParameter, which is the
            // same call GetParameter uses.
            if (this.mParameterChanged != null && this.mEventsEnabled)
            {
                this.mParameterChanged(this, ParameterReader.ReadParameter(this.mValueInput));
            }
        }

        /// <summary>
        /// Удаление путей из списка
        /// </summary>
        private void OnPathSelectStateUpdated(object aSender, ObjectSelectControlStateUpdateEventArgs aEventArgs)
        {
            // Only removals are handled; state updates without removed objects return at once.
            if (!aEventArgs.HasRemovedObjects)
                return;
            foreach (var lObj in aEventArgs.RemovedObjects)
            {
                // Each removed object is handled in its own try block. An exception for one is
                // logged, prefixed with the ApplicationSession.aB() text, and the loop goes on
                // with the rest.
                try
                {
                    if (this.mPathRemoved != null)
                    {
                        // Removed objects whose model object is not a Path3D are skipped without a
                        // call.
                        Path3D lPath3d = lObj.PlainObject.ModelObject as Path3D;
                        if (lPath3d != null)
                        {
                            this.mPathRemoved(this, lPath3d);
                        }
                    }
                }
                catch (Exception ex)
                {
                    global::TFlex.Log.ForceWrite(global::TFlex.Log.Severity.Error, ApplicationSession.aB() + ex.Message);
                }
            }
        }

        /// <summary>
        /// Событие активации
        /// </summary>
        private void OnPathSelectGotFocus(object aSender, BaseEventArgs aEventArgs)
        {
            // The payload is EventArgs.Empty; subscribers learn only which panel was activated,
            // from the sender.
            if (this.mActivated != null && this.mEventsEnabled)
            {
                this.mActivated(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Событие отключения ручных настроек
        /// </summary>
        private void OnManualUnchecked(object aSender, BaseEventArgs aEventArgs)
        {
            // The switch's two events are folded into one bool event: false here, and true in
            // OnManualChecked.
            if (this.mManualChanged != null && this.mEventsEnabled)
            {
                this.mManualChanged(this, false);
            }
        }

        private void OnManualChecked(object aSender, BaseEventArgs aEventArgs)
        {
            if (this.mManualChanged != null && this.mEventsEnabled)
            {
                this.mManualChanged(this, true);
            }
        }

        public ModelObject GetSelectedObject()
        {
            ModelObject lModelObject = null;
            try
            {
                // Any exception while reading SingleObject.ModelObject is swallowed and reported
                // as null. This includes the NullReferenceException raised when SingleObject
                // itself is null.
                if (this.mObjectSelect.SingleObject.ModelObject != null)
                {
                    lModelObject = this.mObjectSelect.SingleObject.ModelObject;
                }
            }
            catch (Exception)
            {

                lModelObject = null;
            }
           
            return lModelObject;
        }

        public void SetSelectedObject(ModelObject aModelObject)
        {
            // No event is raised here directly. If the control reports a replaced object as
            // removed, OnObjectSelectStateUpdated raises mObjectsRemoved unless events are
            // suppressed.
            this.mObjectSelect.SetSingleObject(aModelObject);
        }

        /// <summary>
        /// Получение фокуса элементом выбора объекта
        /// </summary>
        private void OnObjectSelectGotFocus(object aSender, BaseEventArgs aEventArgs)
        {
            if (this.mObjectFocused != null && this.mEventsEnabled)
            {
                this.mObjectFocused(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Удаление выбранного объекта
        /// </summary>
        private void OnObjectSelectStateUpdated(object aSender, ObjectSelectControlStateUpdateEventArgs aEventArgs)
        {
            // Fires once per state update that has at least one removed object, however many were
            // removed; the removed objects themselves are not passed on.
            if (aEventArgs.RemovedObjects.Count > 0)
            {
                if (this.mObjectsRemoved != null && this.mEventsEnabled)
                {
                    this.mObjectsRemoved(this, EventArgs.Empty);
                }
            }
        }
        private string QualifyName(string aName)
        {
            // The name is mPrefix, then the ApplicationSession.ab() string, then aName. Panels
            // built with different prefixes therefore get distinct names for the same aName.
            return this.mPrefix + ApplicationSession.ab() + aName;
        }

        /// <summary>
        /// Преобразование в визуальный контейнер
        /// </summary>
        public static implicit operator BaseControl(ParameterInputPanel aRef)
        {
            // Returns the outer grid built in the constructor; converting a null reference throws
            // NullReferenceException.
            return aRef.mContainer;
        }

        /// <summary>
        /// Добавления пути в список 
        /// </summary>
        public void AddPath(Path3D aPath)
        {
            // Adds straight to the path list's Objects collection; the panel raises no event of
            // its own for additions.
            this.GetListSelect().Objects.Add(aPath);
        }

        /// <summary>
        /// Отключение событий
        /// </summary>
        public void SetEventsSuppressed(bool aBool)
        {
            // True stops every gated event until false is passed again. Nothing is queued
            // meanwhile, so events that occur while suppressed are lost.
            this.mEventsEnabled = !aBool;
        }
        #endregion
    }
}

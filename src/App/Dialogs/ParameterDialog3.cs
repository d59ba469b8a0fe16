/*
 * Builds a dialog window holding two model-object selectors, a separator and a four-row grid, and
 * exposes their contents through Get/Set pairs. The grid has two numeric value rows and two flag
 * rows, and each flag row pairs a toggle with a numeric input. Setters load values with the target
 * control's events suppressed. User edits flow through the private handlers into OnChanged, which
 * sets the modified flag and raises the changed event. The toggle and input of a flag row are kept
 * in step both ways: the toggle writes 1 or 0 into its input, and an applied input re-derives the
 * toggle state. GridPanelBase and ControlHolder are small bases that each own one named control
 * and convert to BaseControl.
 */
namespace App.Dialogs
{
    using System;
    using System.Collections.Generic;
    using TFlex.Dialogs;
    using TFlex.Model;
    using App.Model.Processing;
    using Localization;
    using Localization2;

    /// <summary>
    /// Callers construct it, read or set values through the accessor pairs, and subscribe to the
    /// changed and got-focus events. The implicit conversion at the end lets the dialog itself be
    /// handed over wherever a ControlsWindowForm is expected.
    /// </summary>
    public class ParameterDialog3
    {
        #region Fields/Childs
        #region Окно
        private ControlsWindowForm window;

        #region Сетка
        private GridControl grid;
        #endregion

        #endregion
        #endregion

        #region Поля
        #region Сетка
        /// <summary>
        /// Prefix that QualifyName joins to every control key. The constructor sets it from its
        /// name argument before any control is created.
        /// </summary>
        private string namePrefix;
        #region Строки сетки
        /// <summary>
        /// Multicast delegates behind the public Add/Remove pairs. changed fires from OnChanged,
        /// and the got-focus ones fire when the matching object selector gains focus. They are null
        /// while nobody is subscribed, which every raise site checks.
        /// </summary>
        private EventHandler changed;
        private EventHandler firstGotFocus;
        private EventHandler secondGotFocus;

        #region Колонки сетки
        #region Классы
        private NumericInputControl firstValueInput, secondValueInput;
        #endregion
        #endregion

        #region Логические элементы
        private ToggleControl firstFlagToggle, secondFlagToggle;
        #endregion
        #endregion
        #endregion

        #region Селекторы объектов
        /// <summary>
        /// Numeric inputs holding each flag's parameter; they sit beside firstFlagToggle and
        /// secondFlagToggle in the grid and are kept in step with them.
        /// </summary>
        private NumericInputControl firstFlagInput, secondFlagInput;
        private ObjectSelectControl firstObjectSelect, secondObjectSelect;
        #endregion

        /// <summary>
        /// Set to true by OnChanged on any user edit and cleared only through SetModified, so the
        /// owner decides when the dialog counts as unmodified again.
        /// </summary>
        private bool modified;
        #endregion

        #region Свойства
        #region Логические
        public bool GetModified() { return modified; }
        public void SetModified(bool value) { modified = value; }
        #endregion

        #region Числовые
        #region Классы
        /// <summary>
        /// Reads the parameter through TFlexExtensions.ReadParameter. The input may hold a variable
        /// as well as a number, because the constructor sets AllowVariable.
        /// </summary>
        public TFlex.Model.Parameter GetFirstValue()
        {
            return TFlexExtensions.ReadParameter(firstValueInput);
        }
        /// <summary>
        /// Loads a parameter into the input with its events suppressed, so a programmatic load is
        /// kept apart from FirstValueInput_ChangesApplied and does not mark the dialog modified.
        /// </summary>
        public void SetFirstValue(TFlex.Model.Parameter v)
        {
            firstValueInput.SuppressEvents(true);
            TFlexExtensions.BindParameter(firstValueInput, v);
            firstValueInput.SuppressEvents(false);
        }


        public TFlex.Model.Parameter GetSecondValue()
        {
            return TFlexExtensions.ReadParameter(secondValueInput);
        }
        public void SetSecondValue(TFlex.Model.Parameter v)
        {
            secondValueInput.SuppressEvents(true);
            TFlexExtensions.BindParameter(secondValueInput, v);
            secondValueInput.SuppressEvents(false);
        }



        public TFlex.Model.Parameter GetFirstFlag()
        {
            return TFlexExtensions.ReadParameter(firstFlagInput);
        }
        /// <summary>
        /// Besides binding the parameter, sets the toggle from the same value, checked when
        /// IsAtLeastOne(v) holds and unchecked otherwise. Both controls' events are suppressed, so
        /// neither the toggle handlers nor the input's apply handler rewrite the other or call
        /// OnChanged during the load.
        /// </summary>
        public void SetFirstFlag(TFlex.Model.Parameter v)
        {
            firstFlagInput.SuppressEvents(true);
            TFlexExtensions.BindParameter(firstFlagInput, v);
            firstFlagInput.SuppressEvents(false);

            firstFlagToggle.SuppressEvents(true);
            firstFlagToggle.CheckState = (App.Controls.ParameterExtensions.IsAtLeastOne(v)) ? CheckState.Checked : CheckState.Unchecked;
            firstFlagToggle.SuppressEvents(false);
        }




        public TFlex.Model.Parameter GetSecondFlag()
        {
            return TFlexExtensions.ReadParameter(secondFlagInput);
        }
        /// <summary>
        /// Second-row counterpart of SetFirstFlag, with the same suppression of both controls.
        /// </summary>
        public void SetSecondFlag(TFlex.Model.Parameter v)
        {
            secondFlagInput.SuppressEvents(true);
            TFlexExtensions.BindParameter(secondFlagInput, v);
            secondFlagInput.SuppressEvents(false);

            secondFlagToggle.SuppressEvents(true);
            secondFlagToggle.CheckState = (App.Controls.ParameterExtensions.IsAtLeastOne(v)) ? CheckState.Checked : CheckState.Unchecked;
            secondFlagToggle.SuppressEvents(false);
        }

        /// <summary>
        /// Returns null when the selector is empty; otherwise returns the model object of its
        /// single selection, so at most one object per selector is read back.
        /// </summary>
        public ModelObject GetFirstObject() { ModelObject objt = null; if (firstObjectSelect.Objects.Count > 0) objt = firstObjectSelect.SingleObject.ModelObject; return objt; }
        /// <summary>
        /// Replaces the selector content with v under suppressed events, so StateUpdated does not
        /// report the replaced object as a removal and raise changed during a load.
        /// </summary>
        public void SetFirstObject(ModelObject v) { firstObjectSelect.SuppressEvents(true); firstObjectSelect.SetSingleObject(v); firstObjectSelect.SuppressEvents(false); }
        public ModelObject GetSecondObject() { ModelObject objt = null; if (secondObjectSelect.Objects.Count > 0) objt = secondObjectSelect.SingleObject.ModelObject; return objt; }
        public void SetSecondObject(ModelObject v) { secondObjectSelect.SuppressEvents(true); secondObjectSelect.SetSingleObject(v); secondObjectSelect.SuppressEvents(false); }
        #endregion
        #endregion
        #endregion

        #region События
        /// <summary>
        /// Lock-free subscribe. It reads the current delegate, builds the combined one, and
        /// publishes it with CompareExchange only if the field still holds what was read. If
        /// another thread swapped the field meanwhile, the loop retries with the newer value, so no
        /// concurrent subscription is lost. Combining with a null list yields value itself.
        /// </summary>
        public void AddChanged(EventHandler value)
        {
            EventHandler handler = changed;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref changed, combined, handler2);
            } while (handler != handler2);
        }

        /// <summary>
        /// Same compare-exchange loop using Delegate.Remove. Removing a handler that was never
        /// added leaves the list as it was, and removing the last one sets the field back to null.
        /// </summary>
        public void RemoveChanged(EventHandler value)
        {
            EventHandler handler = changed;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref changed, combined, handler2);
            } while (handler != handler2);
        }

        /// <summary>
        /// Focus event of the first selector, subscribed and unsubscribed with the same retry loop
        /// as changed.
        /// </summary>
        public void AddFirstGotFocus(EventHandler value)
        {
            EventHandler handler = firstGotFocus;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref firstGotFocus, combined, handler2);
            } while (handler != handler2);
        }

        public void RemoveFirstGotFocus(EventHandler value)
        {
            EventHandler handler = firstGotFocus;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref firstGotFocus, combined, handler2);
            } while (handler != handler2);
        }

        /// <summary>
        /// Second-selector counterpart of AddFirstGotFocus.
        /// </summary>
        public void AddSecondGotFocus(EventHandler value)
        {
            EventHandler handler = secondGotFocus;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref secondGotFocus, combined, handler2);
            } while (handler != handler2);
        }

        public void RemoveSecondGotFocus(EventHandler value)
        {
            EventHandler handler = secondGotFocus;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler combined = (EventHandler)System.Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref secondGotFocus, combined, handler2);
            } while (handler != handler2);
        }
        #endregion

        #region Конструкторы
        /// <summary>
        /// Builds the object selectors, the value and flag inputs and the toggles with their
        /// handlers, then lays out the grid and finally adds the selectors, separator and grid to
        /// the window. modified starts false. namePrefix is assigned first because QualifyName
        /// names every control. caption defaults to empty.
        /// </summary>
        public ParameterDialog3(string name, string caption = "")
        {
            SetModified(false);
            namePrefix = name;
            #region Формирование окна
            window = new ControlsWindowForm(QualifyName(ResourceStrings.WindowKey()), caption);
            #region Сетка
            // Four rows by three columns: column 0 holds labels, column 1 the value inputs or
            // toggles, and column 2 the flag inputs.
            var gridControl = new GridControl(QualifyName(ResourceStrings.GridKey()), 4, 3);
            StaticTextControl firstValueLabel = new StaticTextControl(QualifyName(ResourceStrings.FirstHeaderKey()), ResourceStrings2.Message067() + ResourceStrings.LabelSuffix());
            StaticTextControl secondValueLabel = new StaticTextControl(QualifyName(ResourceStrings.SecondHeaderKey()), ResourceStrings2.Message049() + ResourceStrings.LabelSuffix());
            StaticTextControl firstFlagLabel = new StaticTextControl(QualifyName(ResourceStrings.ThirdHeaderKey()), ResourceStrings2.LocalizedString0262() + ResourceStrings.LabelSuffix());
            StaticTextControl secondFlagLabel = new StaticTextControl(QualifyName(ResourceStrings.FirstHeaderKey()), ResourceStrings2.LocalizedString0252() + ResourceStrings.LabelSuffix());
            #region Колонки сетки
            #region Классы
            #region Селекторы данных
            firstObjectSelect = new ObjectSelectControl(QualifyName(ResourceStrings.FirstSelectorKey()), ObjectSelectControlMode.Edit);
            secondObjectSelect = new ObjectSelectControl(QualifyName(ResourceStrings.SecondSelectorKey()), ObjectSelectControlMode.Edit);
            firstObjectSelect.Label = ResourceStrings2.LocalizedString0362() + ResourceStrings.SelectorLabelSuffix();
            secondObjectSelect.Label = ResourceStrings2.LocalizedString0352() + ResourceStrings.SelectorLabelSuffix();
            firstObjectSelect.LabelPosition = LabelPosition.Left;
            secondObjectSelect.LabelPosition = LabelPosition.Left;
            firstObjectSelect.GotFocus += FirstObjectSelect_GotFocus;
            secondObjectSelect.GotFocus += SecondObjectSelect_GotFocus;
            // Add and remove are offered on the toolbar while clear is always shown; only removals
            // raise changed, as the StateUpdated handlers show.
            firstObjectSelect.AllowUserRemove = ToolVisibility.ToolBar;
            firstObjectSelect.AllowUserAdd = ToolVisibility.ToolBar;
            firstObjectSelect.AllowUserClear = ToolVisibility.Always;
            secondObjectSelect.AllowUserRemove = ToolVisibility.ToolBar;
            secondObjectSelect.AllowUserAdd = ToolVisibility.ToolBar;
            secondObjectSelect.AllowUserClear = ToolVisibility.Always;
            firstObjectSelect.StateUpdated += FirstObjectSelect_StateUpdated;
            secondObjectSelect.StateUpdated += SecondObjectSelect_StateUpdated;
            #endregion
            #region Поля числового ввода
            firstValueInput = new NumericInputControl(QualifyName(ResourceStrings.FirstInputKey()));
            secondValueInput = new NumericInputControl(QualifyName(ResourceStrings.SecondInputKey()));
            firstValueInput.LostFocus += FirstValueInput_LostFocus;
            secondValueInput.LostFocus += SecondValueInput_LostFocus;
            firstValueInput.ChangesApplied += FirstValueInput_ChangesApplied;
            secondValueInput.ChangesApplied += SecondValueInput_ChangesApplied;
            // With auto-apply by timeout off, typed values are committed through ApplyChanges,
            // which the LostFocus handlers call when focus leaves.
            firstValueInput.AutoApplyByTimeout = false;
            secondValueInput.AutoApplyByTimeout = false;
            // Lets the input take a variable instead of a number; the flag toggles clear Variable
            // before writing 0 or 1.
            firstValueInput.AllowVariable = true;
            secondValueInput.AllowVariable = true;
            #endregion
            #endregion
            #region Логические элементы
            firstFlagToggle = new ToggleControl(QualifyName(ResourceStrings.FirstToggleKey()));
            secondFlagToggle = new ToggleControl(QualifyName(ResourceStrings.SecondToggleKey()));
            firstFlagToggle.Checked += FirstFlagToggle_Checked;
            firstFlagToggle.Unchecked += FirstFlagToggle_Unchecked;
            secondFlagToggle.Checked += SecondFlagToggle_Checked;
            secondFlagToggle.Unchecked += SecondFlagToggle_Unchecked;
            #endregion
            #region Поля числового ввода
            firstFlagInput = new NumericInputControl(QualifyName(ResourceStrings.FirstFlagInputKey()));
            secondFlagInput = new NumericInputControl(QualifyName(ResourceStrings.SecondFlagInputKey()));
            firstFlagInput.LostFocus += FirstFlagInput_LostFocus;
            secondFlagInput.LostFocus += SecondFlagInput_LostFocus;
            firstFlagInput.ChangesApplied += FirstFlagInput_ChangesApplied;
            secondFlagInput.ChangesApplied += SecondFlagInput_ChangesApplied;
            firstFlagInput.AutoApplyByTimeout = false;
            secondFlagInput.AutoApplyByTimeout = false;
            firstFlagInput.AllowVariable = true;
            secondFlagInput.AllowVariable = true;
            #endregion
            #endregion
            gridControl.SetControl(0, 0, firstValueLabel);
            gridControl.SetControl(1, 0, secondValueLabel);
            gridControl.SetControl(2, 0, firstFlagLabel);
            gridControl.SetControl(3, 0, secondFlagLabel);
            gridControl.SetControl(0, 1, firstValueInput);
            gridControl.SetControl(1, 1, secondValueInput);
            gridControl.SetControl(2, 1, firstFlagToggle);
            gridControl.SetControl(3, 1, secondFlagToggle);
            gridControl.SetControl(2, 2, firstFlagInput);
            gridControl.SetControl(3, 2, secondFlagInput);
            // The value inputs span columns 1 and 2 because their rows have no third control,
            // while the flag rows split those columns between toggle and input.
            gridControl.SetColumnSpan(0, 1, 2);
            gridControl.SetColumnSpan(1, 1, 2);
            // Columns 0 and 1 use AutoRatioValue; column 2 alone gets the explicit ratio 1.0.
            gridControl.WidthRatios[0] = GridControl.AutoRatioValue;
            gridControl.WidthRatios[1] = GridControl.AutoRatioValue;
            gridControl.WidthRatios[2] = 1.0;
            grid = gridControl;
            #endregion
            SeparatorControl separator = new SeparatorControl(QualifyName(ResourceStrings.SeparatorKey()));
            window.Controls.Add(firstObjectSelect);
            window.Controls.Add(secondObjectSelect);
            window.Controls.Add(separator);
            window.Controls.Add(grid);

            #endregion
        }
        #endregion

        #region Методы
        /// <summary>
        /// Commits whatever was typed when focus leaves the input, since auto-apply by timeout is
        /// off; the flag apply handler below then re-syncs the toggle.
        /// </summary>
        private void SecondFlagInput_LostFocus(object sender, BaseEventArgs e)
        {
            secondFlagInput.ApplyChanges();
        }
        private void FirstFlagInput_LostFocus(object sender, BaseEventArgs e)
        {
                firstFlagInput.ApplyChanges();
        }
        private void SecondValueInput_LostFocus(object sender, BaseEventArgs e)
        {
            secondValueInput.ApplyChanges();
        }
        private void FirstValueInput_LostFocus(object sender, BaseEventArgs e)
        {
            firstValueInput.ApplyChanges();
        }
        /// <summary>
        /// Re-raises the selector's focus as the dialog's own event, with the dialog as sender and
        /// empty args, so subscribers need not know the inner control.
        /// </summary>
        private void SecondObjectSelect_GotFocus(object sender, BaseEventArgs e)
        {
            if (secondGotFocus != null) {
                secondGotFocus(this, EventArgs.Empty);
            }
        }
        private void FirstObjectSelect_GotFocus(object sender, BaseEventArgs e)
        {
            if (firstGotFocus != null) {
                firstGotFocus(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Only removals count as a change here; adding objects through the selector does not call
        /// OnChanged.
        /// </summary>
        private void SecondObjectSelect_StateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasRemovedObjects) 
                OnChanged();
        }
        private void FirstObjectSelect_StateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if ( e.HasRemovedObjects)
                OnChanged();
        }
        /// <summary>
        /// After an applied edit, re-derives the toggle from the input's parameter: checked when
        /// IsAtLeastOne holds for it, unchecked otherwise. Toggle events are suppressed so
        /// SecondFlagToggle_Checked or Unchecked does not write a literal back over a typed
        /// variable and call OnChanged a second time.
        /// </summary>
        private void SecondFlagInput_ChangesApplied(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            secondFlagToggle.SuppressEvents(true);
            TFlex.Model.Parameter prmtrC = TFlexExtensions.ReadParameter(secondFlagInput);
            secondFlagToggle.CheckState = (App.Controls.ParameterExtensions.IsAtLeastOne(prmtrC)) ? CheckState.Checked : CheckState.Unchecked;
            secondFlagToggle.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        private void FirstFlagInput_ChangesApplied(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            firstFlagToggle.SuppressEvents(true);
            TFlex.Model.Parameter prmtrBody = TFlexExtensions.ReadParameter(firstFlagInput);
            firstFlagToggle.CheckState = (App.Controls.ParameterExtensions.IsAtLeastOne(prmtrBody)) ? CheckState.Checked : CheckState.Unchecked;
            firstFlagToggle.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        private void SecondValueInput_ChangesApplied(object sender, BaseEventArgs e)
        {
            OnChanged();
        }
        private void FirstValueInput_ChangesApplied(object sender, BaseEventArgs e)
        {
            OnChanged();
        }
        /// <summary>
        /// Marks the dialog modified before raising changed, so a subscriber calling GetModified
        /// inside its handler already sees true.
        /// </summary>
        private void OnChanged()
        {
            SetModified(true);
            if (changed != null) {
                changed(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Unchecking writes a literal 0 into the flag input. Variable is cleared first so the
        /// input holds a number rather than a variable. Input events are suppressed so
        /// SecondFlagInput_ChangesApplied does not run and re-set the toggle, and OnChanged then
        /// fires once.
        /// </summary>
        private void SecondFlagToggle_Unchecked(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            secondFlagInput.SuppressEvents(true);
            secondFlagInput.Variable = null;
            secondFlagInput.Value = 0;
            secondFlagInput.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        /// <summary>
        /// Checking writes 1 the same way, so the toggle only ever produces the values 1 and 0.
        /// </summary>
        private void SecondFlagToggle_Checked(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            secondFlagInput.SuppressEvents(true);
            secondFlagInput.Variable = null;
            secondFlagInput.Value = 1;
            secondFlagInput.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        private void FirstFlagToggle_Unchecked(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            firstFlagInput.SuppressEvents(true);
            firstFlagInput.Variable = null;
            firstFlagInput.Value = 0;
            firstFlagInput.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        private void FirstFlagToggle_Checked(object sender, BaseEventArgs e)
        {
            #region Установка parametra
            firstFlagInput.SuppressEvents(true);
            firstFlagInput.Variable = null;
            firstFlagInput.Value = 1;
            firstFlagInput.SuppressEvents(false);
            #endregion
            OnChanged();
        }
        #endregion

        #region Вспомогательные методы
        /// <summary>
        /// Joins the dialog prefix, the resource separator and a key. For example, name "dlg" and
        /// key K give "dlg" + NameSeparator() + K, so dialogs created with different names get
        /// different control names.
        /// </summary>
        private string QualifyName(string key)
        {
            return (namePrefix + ResourceStrings.NameSeparator()) + key;
        }
        #endregion

        #region Операторы
        /// <summary>
        /// Lets a ParameterDialog3 be passed wherever a ControlsWindowForm is expected, handing
        /// over the window built in the constructor.
        /// </summary>
        public static implicit operator ControlsWindowForm(ParameterDialog3 g) 
        { 
            return g.window;
        }
        #endregion
    }


    /// <summary>
    /// Base for panels built on one grid. The grid is created in the base constructor, so a derived
    /// constructor can fill it through GetGrid straight away. The implicit conversion hands the
    /// grid to code expecting a BaseControl.
    /// </summary>
    public abstract class GridPanelBase
    {
        #region Поля
        #region Классы
        #region Для создания пространства имён объектов
        /// <summary>
        /// Prefix for QualifyName, taken from ResourceStrings.CachedText004() for every instance.
        /// </summary>
        private string namePrefix = ResourceStrings.CachedText004();
        #endregion
        #region Главные окна
        private GridControl grid;
        #endregion
        #endregion
        #endregion

        #region Свойства
        #region Классы
        #region Окна диалога
        protected GridControl GetGrid() { return grid; }
        #endregion
        #endregion
        #endregion

        #region Конструктор
        public GridPanelBase(string name, int rows, int columns)
        {
            grid = new GridControl(QualifyName(ResourceStrings.GridKey()), rows, columns);
        }
        #endregion

        #region Вспомогательные методы
        protected string QualifyName(string key) { return namePrefix + ResourceStrings.NameSeparator() + key; }
        #endregion

        #region Операторы
        public static implicit operator BaseControl(GridPanelBase c)
        {
            return c.grid;
        }
        #endregion
    }
    /// <summary>
    /// Holds one control of type T0 created by reflection and converts to BaseControl for placement
    /// in a parent.
    /// </summary>
    public class ControlHolder<T0> where T0 : BaseControl
    {
        #region Поля
        #region Классы
        #region Для создания пространства имён объектов
        private string namePrefix = ResourceStrings.CachedText004();
        #endregion
        #region Главные окна
        private T0 control;
        #endregion
        #endregion
        #endregion

        #region Свойства
        #region Классы
        #region Окна диалога
        protected T0 GetControl() { return control; }
        #endregion
        #endregion
        #endregion

        #region Конструктор
        public ControlHolder(string name)
        {
            // Activator.CreateInstance needs a public T0 constructor taking one string; without
            // one it throws MissingMethodException, so only such control types can be held.
            control = Activator.CreateInstance(typeof(T0), QualifyName(ResourceStrings.ControlKey())) as T0;
        }
        #endregion

        #region Вспомогательные методы
        protected string QualifyName(string key) { return namePrefix + ResourceStrings.NameSeparator() + key; }
        #endregion
        #region Операторы
        /// <summary>
        /// Returns the held control itself, so the holder can be passed straight to calls expecting
        /// a BaseControl.
        /// </summary>
        public static implicit operator BaseControl(ControlHolder<T0> c)
        {
            return c.control;
        }
        #endregion
    }
}

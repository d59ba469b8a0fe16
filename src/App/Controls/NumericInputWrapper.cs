using System;
using Resources2;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TFlex.Model;
using TFlex.Model.Units;
using TFlex.Model.Model2D;
using App.Commands;
using TFlex.Dialogs;

namespace App.Controls
{
    /// <summary>
    /// Класс, описывающий элемент управления ввода численного значения
    /// </summary>
    public class NumericInputWrapper : WrappedControlBase
    {
        /// <summary>
        /// Each event is stored as a private delegate field rather than a C# event, so owners
        /// subscribe through the Add/Remove methods below and the wrapper raises it with itself as
        /// sender.
        /// </summary>
        private System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs> valueChanged;
        private System.EventHandler gotFocus;
        private System.EventHandler lostFocus;
        private System.EventHandler changesApplied;
        /// <summary>
        /// This field is never assigned here; the bound parameter is passed straight on to
        /// NumericInputExtensions.BindParameter.
        /// </summary>
        private TFlex.Model.Parameter parameter;
        private readonly TFlex.Dialogs.NumericInputControl numericControl;

        /// <summary>
        /// Получить элемент управления
        /// </summary>
        public override TFlex.Dialogs.BaseControl GetControl()
        {
            return numericControl;
        }

        /// <summary>
        /// Добавить обработку события ValueChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddValueChangedHandler(EventHandler<TFlex.Dialogs.ValueChangedEventArgs> handler)
        {
            // The synchronized attribute locks on this instance, so concurrent add and remove
            // calls cannot lose a handler; combining with a null field yields just the new
            // handler.
            valueChanged = (EventHandler<TFlex.Dialogs.ValueChangedEventArgs>)Delegate.Combine(valueChanged, handler);
        }

        /// <summary>
        /// Удалить обработку события ValueChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveValueChangedHandler(EventHandler<TFlex.Dialogs.ValueChangedEventArgs> handler)
        {
            // Removing a handler that was never added leaves the list unchanged, and removing the
            // last one sets the field back to null.
            valueChanged = (EventHandler<TFlex.Dialogs.ValueChangedEventArgs>)Delegate.Remove(valueChanged, handler);
        }

        /// <summary>
        /// Добавить обработку события GotFocus
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddGotFocusHandler(EventHandler handler)
        {
            gotFocus = (EventHandler)Delegate.Combine(gotFocus, handler);
        }

        /// <summary>
        /// Удалить обработку события GotFocus
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveGotFocusHandler(EventHandler handler)
        {
            gotFocus = (EventHandler)Delegate.Remove(gotFocus, handler);
        }

        /// <summary>
        /// Добавить обработку события LostFocus
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddLostFocusHandler(EventHandler handler)
        {
            lostFocus = (EventHandler)Delegate.Combine(lostFocus, handler);
        }

        /// <summary>
        /// Удалить обработку события LostFocus
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveLostFocusHandler(EventHandler handler)
        {
            lostFocus = (EventHandler)Delegate.Remove(lostFocus, handler);
        }

        /// <summary>
        /// Добавить обработку события ChangesApplied
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddChangesAppliedHandler(EventHandler handler)
        {
            changesApplied = (EventHandler)Delegate.Combine(changesApplied, handler);
        }

        /// <summary>
        /// Удалить обработку события ChangesApplied
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveChangesAppliedHandler(EventHandler handler)
        {
            changesApplied = (EventHandler)Delegate.Remove(changesApplied, handler);
        }

        /// <summary>
        /// Получить значение, показывающее используется ли элемент управления для нескольких объектов
        /// </summary>
        public bool GetManyValues()
        {
            return numericControl.IsManyValues;
        }

        /// <summary>
        /// Установить значение, показывающее используется ли элемент управления для нескольких объектов
        /// </summary>
        public void SetManyValues(bool value)
        {
            numericControl.IsManyValues = value;
        }

        /// <summary>
        /// Получить текст, отображаемый при использовании элемента управления для нескольких объектов
        /// </summary>
        public string GetManyValuesText()
        {
            return numericControl.ManyValuesText;
        }

        /// <summary>
        /// Установить текст, отображаемый при использовании элемента управления для нескольких объектов
        /// </summary>
        public void SetManyValuesText(string value)
        {
            numericControl.ManyValuesText = value;
        }

        /// <summary>
        /// Получить текст подсказки ввода элемента управления
        /// </summary>
        public string GetHintText()
        {
            return numericControl.HintText;
        }

        /// <summary>
        /// Установить текст подсказки ввода элемента управления
        /// </summary>
        public void SetHintText(string value)
        {
            numericControl.HintText = value;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="modelObject">Параметр</param>
        /// <param name="displayUnit">Единица измерения</param>
        /// <param name="tag">Дополнительная информация</param>
        public NumericInputWrapper(TFlex.Model.Parameter modelObject, TFlex.Model.Units.Unit displayUnit, object tag)
        {
            // AllowVariable starts as true, so variables and formulas can be entered until
            // SetAllowVariable turns it off; the tag is kept on the inner control and GetTag reads
            // it from there.
            numericControl = new TFlex.Dialogs.NumericInputControl { AllowVariable = true, Tag = tag };

            // The parameter is bound before the event handlers are attached, so no ValueChanged
            // raised during binding reaches the owner.
            BindParameter(modelObject);

            // Inner control events are forwarded through private handlers that swap the sender for
            // this wrapper, so owners never see the inner control as the sender.
            numericControl.ValueChanged += new EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnValueChanged);
            numericControl.GotFocus += new EventHandler<TFlex.Dialogs.BaseEventArgs>(OnGotFocus);
            numericControl.LostFocus += new EventHandler<TFlex.Dialogs.BaseEventArgs>(OnLostFocus);
            numericControl.ChangesApplied += new EventHandler<TFlex.Dialogs.BaseEventArgs>(OnChangesApplied);
        }

        /// <summary>
        /// Обновить параметр отображаемой величиной
        /// </summary>
        /// <param name="parameter">Параметр</param>
        public void BindParameter(TFlex.Model.Parameter parameter)
        {
            // This can be called again after construction to rebind the control to another
            // parameter.
            NumericInputExtensions.BindParameter(numericControl, parameter);
        }

        /// <summary>
        /// Применить изменения в вводимом значении
        /// </summary>
        public void ApplyPendingChanges()
        {
            // This pushes the value entered so far without waiting for the automatic apply by
            // timeout.
            numericControl.ApplyChanges();
        }

        /// <summary>
        /// Аддон-метод для получения элемента управления
        /// </summary>
        public TFlex.Dialogs.NumericInputControl GetNumericControl()
        {
            // This returns the same instance as GetControl, typed as NumericInputControl so
            // callers reach its members without a cast.
            return numericControl;
        }

        /// <summary>
        /// Получить дополнительную информацию
        /// </summary>
        public object GetTag()
        {
            return numericControl.Tag;
        }

        /// <summary>
        /// Получить текст в элементе ввода
        /// </summary>
        public string GetText()
        {
            return numericControl.Text;
        }

        /// <summary>
        /// Получить значение, показывающее применяются ли изменения автоматически по таймауту
        /// </summary>
        public bool GetAutoApplyByTimeout()
        {
            return numericControl.AutoApplyByTimeout;
        }

        /// <summary>
        /// Установить значение, показывающее применяются ли изменения автоматически по таймауту
        /// </summary>
        public void SetAutoApplyByTimeout(bool value)
        {
            numericControl.AutoApplyByTimeout = value;
        }

        /// <summary>
        /// Получить шаг изменения значения
        /// </summary>
        public double GetIncrementStep()
        {
            return numericControl.IncrementStep;
        }

        /// <summary>
        /// Установить шаг изменения значения
        /// </summary>
        public void SetIncrementStep(double value)
        {
            numericControl.IncrementStep = value;
        }

        /// <summary>
        /// Получить значение, показывающее могут ли быть введены переменные или формулы
        /// </summary>
        public bool GetAllowVariable()
        {
            return numericControl.AllowVariable;
        }

        /// <summary>
        /// Установить значение, показывающее могут ли быть введены переменные или формулы
        /// </summary>
        public void SetAllowVariable(bool value)
        {
            numericControl.AllowVariable = value;
        }

        /// <summary>
        /// Получить переменную, заданную через формулу
        /// </summary>
        public TFlex.Model.Variable GetVariable()
        {
            return numericControl.Variable;
        }

        /// <summary>
        /// Установить переменную, заданную через формулу
        /// </summary>
        public void SetVariable(TFlex.Model.Variable value)
        {
            numericControl.Variable = value;
        }

        /// <summary>
        /// Получить вводимое значение
        /// </summary>
        public double GetValue()
        {
            return numericControl.Value;
        }

        /// <summary>
        /// Установить вводимое значение
        /// </summary>
        public void SetValue(double value)
        {
            numericControl.Value = value;
        }

        /// <summary>
        /// Очистить вводимое значение
        /// </summary>
        public void ResetValue()
        {
            // This clears the entry rather than setting it to zero.
            numericControl.ClearValue();
        }

        /// <summary>
        /// The inner control is synced from the base class flag, so the flag stays the single
        /// source of the enabled state.
        /// </summary>
        protected override void OnEnabledChanged()
        {
            numericControl.IsEnabled = IsEnabled();
        }

        protected override void OnVisibilityChanged()
        {
            numericControl.IsVisible = IsVisible();
        }

        /// <summary>
        /// Установить минимальный диапазон вводимого значения
        /// </summary>
        /// <param name="min">Минимальное значение диапазона</param>
        public void SetMinimum(double min)
        {
            // Only a lower bound is set here; this wrapper offers no setter for a maximum.
            numericControl.SetMin(min);
        }

        /// <summary>
        /// Установить режим ввода для нескольких значений
        /// </summary>
        /// <param name="l">Значение режима</param>
        public void ApplyFlag(bool l)
        {
            // Unlike SetManyValues, which only sets the IsManyValues flag, this goes through
            // ManyValuesInput to switch the control's mode.
            ManyValuesInput.SetManyValuesMode(numericControl, l);
        }

        /// <summary>
        /// Обработка внутреннего события ValueChanged
        /// </summary>
        private void OnValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            // The null-conditional call reads the field once, so a handler removed on another
            // thread in the meantime cannot cause a null reference.
            valueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Обработка внутреннего события GotFocus
        /// </summary>
        private void OnGotFocus(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            gotFocus?.Invoke(this, e);
        }

        /// <summary>
        /// Обработка внутреннего события LostFocus
        /// </summary>
        private void OnLostFocus(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            lostFocus?.Invoke(this, e);
        }

        /// <summary>
        /// Обработка внутреннего события ChangesApplied
        /// </summary>
        private void OnChangesApplied(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            changesApplied?.Invoke(this, e);
        }
    }
}

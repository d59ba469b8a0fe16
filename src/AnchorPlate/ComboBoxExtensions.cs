/*
 * Thin extension methods that let callers reach a CustomComboBox's model and drive it. Each method
 * is one expression forwarding to Model, Initialize, SelectedItem or AddSelectionChangedHandler,
 * and each operation has two names that behave identically, so either can be used.
 */
using System;
using System.Windows;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate panels' calls on the shared combo box, which reach its
    /// model (ComboBox(), or A()) and fill it, read and set its selection and listen to it under two spellings:
    /// ComboBoxItemCreate/ComboBoxItem/SelectionChangedEvent and A(...)/A()/a(item)/A(handler).
    /// </summary>
    internal static class ComboBoxExtensions
    {
        /// <summary>
        /// Returns the control's own Model object rather than a new one, so changes made through it
        /// act on the control; a null comboBox throws NullReferenceException here.
        /// </summary>
        public static CustomComboBoxModel ComboBox(this CustomComboBox comboBox) => comboBox.Model;

        public static CustomComboBoxModel A(this CustomComboBox comboBox) => comboBox.Model;

        /// <summary>
        /// Passes all four arguments through unchanged; a null captionWidth goes to Initialize as
        /// is.
        /// </summary>
        public static void ComboBoxItemCreate(this CustomComboBoxModel model, string caption, CustomComboBoxItemContract[] items, CustomComboBoxItemContract selected, GridLength? captionWidth)
            => model.Initialize(caption, items, selected, captionWidth);

        public static void A(this CustomComboBoxModel model, string caption, CustomComboBoxItemContract[] items, CustomComboBoxItemContract selected, GridLength? captionWidth)
            => model.Initialize(caption, items, selected, captionWidth);

        public static CustomComboBoxItemContract ComboBoxItem(this CustomComboBoxModel model) => model.SelectedItem;

        public static CustomComboBoxItemContract A(this CustomComboBoxModel model) => model.SelectedItem;

        /// <summary>
        /// Writes SelectedItem directly without checking that item is one of the items given to
        /// Initialize.
        /// </summary>
        public static void ComboBoxItem(this CustomComboBoxModel model, CustomComboBoxItemContract item) => model.SelectedItem = item;

        public static void a(this CustomComboBoxModel model, CustomComboBoxItemContract item) => model.SelectedItem = item;

        /// <summary>
        /// These extensions offer no way to remove a handler once it is added.
        /// </summary>
        public static void SelectionChangedEvent(this CustomComboBoxModel model, EventHandler handler) => model.AddSelectionChangedHandler(handler);

        public static void A(this CustomComboBoxModel model, EventHandler handler) => model.AddSelectionChangedHandler(handler);
    }
}

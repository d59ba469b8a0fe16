/*
 * Wraps a multi-line WPF TextBox in a one-cell Grid, hosted by a TFlex.Dialogs.NativeControl, so a
 * dialog can hold it as a WrappedControlBase. The constructor loads a ResourceDictionary and
 * builds the text box with the enabled style. It also forwards the box's TextChanged, GotFocus and
 * LostFocus events to handler lists that callers edit through the Add and Remove methods, passing
 * the wrapper rather than the text box as sender. Enable and Disable from the base class swap the
 * text box style, while Show and Hide toggle visibility of the hosting native control.
 */
using System;
using App.Commands;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.CompilerServices;
using TFlex.Dialogs;
using Resources2;

namespace App.Controls
{
    //<summary>
    // Класс, описывающий элемент управления ввода многострочного текста
    //</summary>
    public class TextBoxControl : WrappedControlBase
    {
        /// <summary>
        /// Handler lists built with Delegate.Combine and Delegate.Remove; each is null while no
        /// handler is attached, which the forwarding delegates check before invoking.
        /// </summary>
        private System.EventHandler<System.Windows.Controls.TextChangedEventArgs> textChanged;
        private System.EventHandler gotFocus;
        private System.EventHandler lostFocus;
        /// <summary>
        /// Host that wraps the grid; this, not the text box, is what GetControl hands to the
        /// dialog.
        /// </summary>
        private TFlex.Dialogs.BaseControl nativeControl;
        /// <summary>
        /// Loaded once in the constructor and reused to look up both the enabled and the disabled
        /// style.
        /// </summary>
        private readonly System.Windows.ResourceDictionary resources;
        private System.Windows.Controls.TextBox textBox;

        /// <summary>
        /// Добавить обработку события TextChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddTextChangedHandler(EventHandler<System.Windows.Controls.TextChangedEventArgs> handler)
        {
            // Synchronized locks on the instance, so adds and removes on these lists from
            // different threads run one at a time; combining with a null list yields just the new
            // handler.
            textChanged = (EventHandler<System.Windows.Controls.TextChangedEventArgs>)Delegate.Combine(textChanged, handler);
        }

        /// <summary>
        /// Удалить обработку события TextChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveTextChangedHandler(EventHandler<System.Windows.Controls.TextChangedEventArgs> handler)
        {
            // Removing a handler that was never added leaves the list unchanged; removing the last
            // one sets the field back to null.
            textChanged = (EventHandler<System.Windows.Controls.TextChangedEventArgs>)Delegate.Remove(textChanged, handler);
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
        /// Получить элемент управления
        /// </summary>
        public override TFlex.Dialogs.BaseControl GetControl()
        {
            return nativeControl;
        }

        /// <summary>
        /// Получить текст
        /// </summary>
        public string GetText()
        {
            // Reads the live text box content, so edits show up at once, with no apply step.
            return textBox.Text;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="tag">Дополнительная информация</param>
        /// <param name="text">Текст</param>
        public TextBoxControl(object tag, string text)
        {
            //Создание ресурса разметки 
            resources = new ResourceDictionary
            {
                Source = new System.Uri(Labels.an(), System.UriKind.RelativeOrAbsolute)
            };
            // Создание контейнера
            Grid containerGrid = new Grid();
            // A single star-sized column and one row let the text box fill the full width of the
            // host.
            containerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            containerGrid.RowDefinitions.Add(new RowDefinition());

            // Wrapping with both scroll bars disabled makes long text flow onto new lines instead
            // of scrolling. The enabled style is set here because the base constructor sets the
            // enabled flag to true without calling OnEnabledChanged.
            textBox = new System.Windows.Controls.TextBox
            {
                Tag = tag,
                Text = text,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                DataContext = this,
                Style = resources[Labels.aO()] as Style,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled,
                VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled,
            };

            textBox.SetValue(Grid.ColumnProperty, 0);
            textBox.SetValue(Grid.RowProperty, 0);
            // Each forwarder re-raises the event with this wrapper as sender, so subscribers never
            // see the inner TextBox.
            textBox.TextChanged += delegate (object sender, System.Windows.Controls.TextChangedEventArgs e)
            {
                if (textChanged != null)
                    textChanged(this, e);
            };

            // The RoutedEventArgs is passed on unchanged as the EventArgs of a plain EventHandler.
            textBox.GotFocus += delegate (object sender, RoutedEventArgs e)
            {
                if (gotFocus != null)
                    gotFocus(this, e);
            };

            textBox.LostFocus += delegate (object sender, RoutedEventArgs e)
            {
                if (lostFocus != null)
                    lostFocus(this, e);
            };

            containerGrid.Children.Add(textBox);
            // A fresh GUID string is the first argument to NativeControl, so each instance gets a
            // distinct value.
            nativeControl = new NativeControl(System.Guid.NewGuid().ToString(), new WPFWindow(containerGrid));
        }

        protected override void OnEnabledChanged()
        {
            // The enabled state is shown only through the style: the Labels.aO() key when enabled
            // and the Labels.ao() key otherwise.
            if (IsEnabled())
            {
                textBox.Style = resources[Labels.aO()] as Style;
                return;
            }
            textBox.Style = resources[Labels.ao()] as Style;
        }

        protected override void OnVisibilityChanged()
        {
            // Visibility is applied to the host control, which hides the grid and the text box
            // together.
            nativeControl.IsVisible = IsVisible();
        }
    }
}

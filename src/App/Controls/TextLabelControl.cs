/*
 * Shows a single-line caption as a WPF TextBlock inside a one-cell Grid, hosted by a
 * TFlex.Dialogs.NativeControl so a dialog can hold it as a WrappedControlBase. The constructor
 * builds the block with the style used for the enabled state. Enable and Disable from the base
 * class later swap between two styles from the same resource dictionary, while Show and Hide
 * toggle the host. SetText keeps the tooltip equal to the text, so trimmed captions can still be
 * read in full.
 */
using System;
using App.Commands;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using TFlex.Dialogs;
using Resources2;

namespace App.Controls
{
    /// <summary>
    /// Класс, описывающий элемент управления-описание
    /// </summary>
    public class TextLabelControl : WrappedControlBase
    {
        private readonly TFlex.Dialogs.NativeControl nativeControl;
        private readonly System.Windows.Controls.TextBlock textBlock;
        /// <summary>
        /// Loaded in the constructor and kept so OnEnabledChanged can look up styles.
        /// </summary>
        private System.Windows.ResourceDictionary resources;

        /// <summary>
        /// Получить элемент управления
        /// </summary>
        public override TFlex.Dialogs.BaseControl GetControl()
        {
            return nativeControl;
        }

        protected override void OnEnabledChanged()
        {
            // The Labels.am() key is the same one the constructor uses, so re-enabling restores
            // the initial look; Labels.aN() is used when disabled.
            if (IsEnabled())
            {
                textBlock.Style = resources[Labels.am()] as Style;
                return;
            }
            textBlock.Style = resources[Labels.aN()] as Style;
        }
            
        protected override void OnVisibilityChanged()
        {
            nativeControl.IsVisible = IsVisible();
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="text">Текст</param>
        public TextLabelControl(string text)
        {
            //Создание ресурса разметки 
            resources = new ResourceDictionary
            {
                Source = new System.Uri(Labels.an(), System.UriKind.RelativeOrAbsolute)
            };
            // Создание контейнера
            Grid containerGrid = new Grid();
            containerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
            containerGrid.RowDefinitions.Add(new RowDefinition());

            // NoWrap with CharacterEllipsis cuts overflowing text with an ellipsis, and the
            // tooltip carries the full text.
            textBlock = new TextBlock
            {
                Text = text,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                DataContext = this,
                Style = resources[Labels.am()] as Style,
                TextWrapping = System.Windows.TextWrapping.NoWrap,
                TextTrimming = System.Windows.TextTrimming.CharacterEllipsis,
                ToolTip = text
            };

            textBlock.SetValue(Grid.ColumnProperty, 0);
            textBlock.SetValue(Grid.RowProperty, 0);
            containerGrid.Children.Add(textBlock);
            // A fresh GUID string gives each host a distinct first argument.
            nativeControl = new TFlex.Dialogs.NativeControl(System.Guid.NewGuid().ToString(), new TFlex.Dialogs.WPFWindow(containerGrid));
        }

        /// <summary>
        /// Обновить текст описания
        /// </summary>
        /// <param name="text">Текст описания</param>
        public void SetText(string text)
        {
            // Both are updated together so the tooltip still matches when the visible text is
            // trimmed.
            textBlock.Text = text;
            textBlock.ToolTip = text;
        }
    }
}

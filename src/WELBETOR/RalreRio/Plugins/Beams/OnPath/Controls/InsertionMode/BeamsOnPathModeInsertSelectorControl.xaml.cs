/*
 * A WPF user control whose view model offers two beam creation modes, DependOnPath and
 * DistancesOnPath, as toggle items. Choosing one through SelectModeInsertCommand or by setting
 * Selected raises PropertyChanged and then ModeSelected. The control passes the view model's
 * ModeSelected on as its own event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TogglePanel;
using m;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode
{
    using BitmapImageConverter = c.IconProvider;
    using RelayCommand = FavoriteContracts.RelayCommand;

    /// <summary>
    /// Interaction logic for BeamsOnPathModeInsertSelectorControl.xaml
    /// </summary>
    public partial class BeamsOnPathModeInsertSelectorControl : UserControl
    {
        /// <summary>
        /// Событие вызывается при изменении режима создания балки.
        /// </summary>
        public event EventHandler<SelectionChangedArgs>? ModeSelected;

        public BeamsOnPathModeInsertSelectorControl()
        {
            this.InitializeComponent();
            // The subscription is made after InitializeComponent.
            viewModel.ModeSelected += ViewModel_ModeSelected;
        }

        private void ViewModel_ModeSelected(object? sender, SelectionChangedArgs e)
        {
            // The sender is passed on unchanged, so handlers receive the view model as sender, not
            // this control.
            this.ModeSelected?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// Модель вида для вариаций режимов создания балки.
    /// </summary>
    public class BeamsOnPathModeInsertSelectorViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The order of this array sets the order of Items, DependOnPath first.
        /// </summary>
        private readonly SelectorItem[] _modeItems =
        {
            new SelectorItem(FilterCriteria.DependOnPath, TrimIcons.ai(), TrimIcons.BT()),
            new SelectorItem(FilterCriteria.DistancesOnPath, TrimIcons.Bb(), TrimIcons.z()),
        };

        /// <summary>
        /// Конструктор.
        /// </summary>
        public BeamsOnPathModeInsertSelectorViewModel()
        {
            this.Init();
            // Assigning the field directly skips the setter, so construction raises neither
            // PropertyChanged nor ModeSelected even though DependOnPath becomes the current mode.
            this._selected = FilterCriteria.DependOnPath;
            // The predicate accepts only FilterCriteria parameters, which is the type Select casts
            // to.
            this.SelectModeInsertCommand = new RelayCommand(this.Select, param => param is FilterCriteria);
        }

        /// <summary>
        /// Инициализация модели вида.
        /// </summary>
        private void Init()
        {
            this.Items = new List<ToggleItem>();
            foreach (var modeItem in this._modeItems)
            {
                this.Items.Add(ConvertToToggleItem(modeItem));
            }
        }

        /// <summary>
        /// String content becomes display text and Bitmap content becomes an image through the
        /// converter; any other content sets neither, leaving only the tag and tooltip.
        /// </summary>
        private static ToggleItem ConvertToToggleItem(SelectorItem item)
        {
            ToggleItem toggleItem = new ToggleItem();

            if (item.Content is string content)
            {
                toggleItem.DisplayText = content;
            }
            else if (item.Content is System.Drawing.Bitmap bitmap)
            {
                toggleItem.Image = BitmapImageConverter.A(bitmap);
            }

            toggleItem.ValueTag = item.Type;
            toggleItem.Tooltip = item.ToolTip;

            return toggleItem;
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public List<ToggleItem> Items { get; private set; }

        private FilterCriteria _selected;

        /// <summary>
        /// Выбранный режим создания балки.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public FilterCriteria Selected
        {
            get => _selected;
            // Both events fire on every assignment, including one that repeats the current value.
            // CallerMemberName gives PropertyChanged the name "Selected", and ModeSelected carries
            // the new mode.
            set
            {
                _selected = value;
                this.OnPropertyChanged();
                this.ModeSelected?.Invoke(this, new SelectionChangedArgs(this._selected));
            }
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public RelayCommand SelectModeInsertCommand { get; private set; }

        /// <summary>
        /// Событие вызывается при изменении режима создания балки.
        /// </summary>
        public event EventHandler<SelectionChangedArgs>? ModeSelected;

        /// <summary>
        /// Событие вызывается при изменении свойств модели вида.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Select(object param)
        {
            // Assigning through the property instead of the field is what raises the change events
            // for a command-driven choice.
            this.Selected = (FilterCriteria)param;
        }
    }
}

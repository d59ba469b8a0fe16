/*
 * A user control that shows a title and two options for a platform's direction, and relays
 * direction changes from its view model to its own DirectionChanged event. Callers change the
 * direction through the view model's command. The converter below compares two bound values to
 * decide whether an option matches the selected direction.
 */
using L;
using App.Bindings;
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace WELBETOR.RalreRio.Plugins.Stairs.Controls.Tabs.Platforms
{
    public partial class PlatformDirectionControl : UserControl
    {
        public event EventHandler<ItemName> DirectionChanged;
        public void ChangeDirection(ItemName tag) => viewModel.ChangeDirectionCommand.Execute(tag);

        public ItemName SelectedDirection => viewModel.SelectedDirection;

        // The names the platform panel calls: set the direction shown, show it again, subscribe.
        public void SetDirection(ItemName direction) => ChangeDirection(direction);

        public void Refresh() => EnsureViewModel();

        public void AddDirectionChangedHandler(EventHandler<ItemName> handler) => DirectionChanged += handler;

        public PlatformDirectionControl(ItemName initialDirection)
        {
            InitializeComponent();

            titleBlock.Text = Labels.Direction;
            firstOption.Content = Labels.Left;
            secondOption.Content = Labels.Right;

            // The initial direction is set before the handler is attached, so it raises no
            // DirectionChanged on this control.
            viewModel.SelectedDirection = initialDirection;
            viewModel.DirectionChanged += SelectedPlatformDirection_Changed;
        }

        public void EnsureViewModel()
        {
            // Only reads viewModel and discards the value.
            _ = viewModel;
        }

        private void SelectedPlatformDirection_Changed(object sender, ItemName newTag)
        {
            // The sender passed on is the one the view model gave, not this control.
            DirectionChanged?.Invoke(sender, newTag);
        }
    }

    public class PlatformDirectionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any count other than two gives false.
            if (values.Length != 2)
                return false;

            var sourceTag = values[0];
            var currentTag = values[1];

            // Both values are unboxed as int, so each must be a boxed int or a boxed enum with an
            // int underlying type; for example, two equal directions give true.
            return (int)sourceTag == (int)currentTag;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

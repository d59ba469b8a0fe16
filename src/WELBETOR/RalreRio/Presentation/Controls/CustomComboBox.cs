using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace WELBETOR.RalreRio.Presentation.Controls
{
    /// <summary>
    /// A caption and a combo box side by side, bound to a CustomComboBoxModel.
    /// </summary>
    public class CustomComboBox : UserControl
    {
        public CustomComboBox()
        {
            Model = new CustomComboBoxModel();
            // The bindings below use plain paths, so they resolve against this model. A
            // DataContext set from outside detaches them from Model.
            DataContext = Model;

            var grid = new Grid();
            var captionColumn = new ColumnDefinition();
            // The caption column's width follows the model's LabelWidth.
            captionColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding(nameof(CustomComboBoxModel.LabelWidth)));
            grid.ColumnDefinitions.Add(captionColumn);
            // The combo box takes all the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });

            var caption = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            caption.SetBinding(TextBlock.TextProperty, new Binding(nameof(CustomComboBoxModel.Title)));
            Grid.SetColumn(caption, 0);
            grid.Children.Add(caption);

            var combo = new ComboBox { DisplayMemberPath = nameof(Contracts.CustomComboBoxItemContract.Text) };
            combo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(CustomComboBoxModel.Items)));
            // Two-way, so a choice in the list is written back to SelectedItem.
            combo.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(CustomComboBoxModel.SelectedItem)) { Mode = BindingMode.TwoWay });
            Grid.SetColumn(combo, 1);
            grid.Children.Add(combo);

            Content = grid;
        }

        public CustomComboBoxModel Model { get; }

        /// <summary>044's name for Model.</summary>
        public CustomComboBoxModel GetViewModel() => Model;
    }
}

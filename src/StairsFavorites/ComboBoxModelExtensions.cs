using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace StairsFavorites
{
    /// <summary>The shared combo box's A(caption, items, selected, width) for a list of items (040's takes an array).</summary>
    internal static class ComboBoxModelExtensions
    {
        public static void A(this CustomComboBoxModel model, string caption, IList<CustomComboBoxItemContract> items, CustomComboBoxItemContract selected, GridLength captionWidth) => model.Initialize(caption, items.ToArray(), selected, captionWidth);
    }
}

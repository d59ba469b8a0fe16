/*
 * Treats combo box items as equal when their contents render to the same string; a null item or
 * null content compares as a null string.
 */
using System.Collections.Generic;
using System.Windows.Controls;
namespace ProfileViewModels
{
    internal class ComboBoxItemContentComparer : EqualityComparer<ComboBoxItem>
    {
        public override bool Equals(ComboBoxItem first, ComboBoxItem second) => first?.Content?.ToString() == second?.Content?.ToString();

        public override int GetHashCode(ComboBoxItem item) => item.Content.ToString().GetHashCode();
    }
}

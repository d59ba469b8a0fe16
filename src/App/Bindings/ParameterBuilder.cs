/*
 * Keeps the name chosen for a platform and turns a platform's settings into the named values of a
 * formula. The name starts as, and falls back to, a default from the string table. Panels change
 * the name through SetNameOrDefault or from the tag of a focused input, and reset it with
 * ResetName. BuildVariables reads the current name along with the platform's kind and direction,
 * so set the name before building the values or the formula.
 */
using A;
using L;
using a;
using Resources;
using System.Collections.Generic;
using StringTable = StairsFavorites.Resources.StringTable;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using ItemKind = App.Utilities.ProfileShape;

namespace App.Bindings
{
    internal class ParameterBuilder
    {
        public const string DefaultPlatformName = "Podest";

        /// <summary>
        /// The three labels and the default name are read from the string table once per instance;
        /// the labels become the names of the first three values that BuildVariables produces.
        /// </summary>
        readonly string primaryText = StringTable.Text209();
        readonly string secondaryText = StringTable.Text210();
        readonly string tertiaryText = StringTable.Text211();
        readonly string defaultName = StringTable.Text212();

        string selectedName;

        public string PrimaryText => primaryText;

        public string SecondaryText => secondaryText;

        public string TertiaryText => tertiaryText;

        public string DefaultName => defaultName;

        public string SelectedName
        {
            get => selectedName;
            private set => selectedName = value;
        }

        public ParameterBuilder()
        {
            SelectedName = DefaultName;
        }


        public void ResetName()
        {
            SelectedName = DefaultName;
        }

        /// <summary>
        /// <param name="name"></param>
        /// Если name null или пуст изменить текущее значение на дефолтное
        /// </summary>
        public void SetNameOrDefault(string name)
        {
            // Whitespace counts as empty, so "  " gives DefaultName, while " A " is kept as is,
            // spaces included.
            SelectedName = string.IsNullOrWhiteSpace(name) ? DefaultName : name;
        }

        public void SetFromItem(NumericParameterControl item)
        {
            // A null control, a control with no selected item, or a tag that is not a string all
            // end in the default name through SetNameOrDefault.
            SetNameOrDefault((item != null ? ((IParameterInput)item).SelectedItem?.Tag : null) as string);
        }

        /// <summary>
        /// First maps to 1, Second to 2 and every other kind to 0; BuildVariables stores the code
        /// as a double.
        /// </summary>
        public int ToKindCode(ItemKind kind)
        {
            switch (kind)
            {
                case ItemKind.First:
                    return 1;
                case ItemKind.Second:
                    return 2;
                default:
                    return 0;
            }
        }

        public int ToFlag(ItemName direction)
        {
            return direction == ItemName.Right ? 1 : 0;
        }


        public ChangeInfo CreateFormula(ListEntry platformVariables, params ChangeItem[] additionalVariables)
        {
            var variables = BuildVariables(platformVariables, additionalVariables);
            return new ChangeInfo(StringTable.Text213(), variables);
        }

        public ChangeItem[] BuildVariables(ListEntry platformVariables, params ChangeItem[] additionalVariables)
        {
            // The order is fixed: kind code, direction flag, name, then any extra items in the
            // order passed. For example, kind Second, direction Right, name "P1" and two extras
            // give five items: 2.0, 1.0, "P1", then the two extras.
            var variables = new List<ChangeItem>
            {
                new ChangeItem(PrimaryText, (double)ToKindCode(platformVariables.Kind)),
                new ChangeItem(SecondaryText, (double)ToFlag(platformVariables.Direction)),
                new ChangeItem(TertiaryText, SelectedName)
            };

            // A null or empty params array leaves just the three platform values.
            if (additionalVariables != null && additionalVariables.Length > 0)
                variables.AddRange(additionalVariables);

            return variables.ToArray();
        }

        // The names the platform panels call: the name back to its default, the name of the
        // input in focus, the preview's values and formula of a platform.
        public void Refresh() => ResetName();

        public void SetCurrentControl(NumericParameterControl item) => SetFromItem(item);

        public ChangeItem[] CreateItems(ListEntry platformVariables, params ChangeItem[] additionalVariables) => BuildVariables(platformVariables, additionalVariables);

        public ChangeInfo Build(ListEntry platformVariables, params ChangeItem[] additionalVariables) => CreateFormula(platformVariables, additionalVariables);
    }
}

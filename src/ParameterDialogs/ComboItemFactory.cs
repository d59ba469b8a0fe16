/*
 * Builds the option lists for combo boxes, each entry pairing a display label with the enum or
 * integer value it selects. GetMainItems lists the array modes. GetItemsByMode and its two
 * wrappers narrow the integer choices 1 to 8 to what the chosen mode allows, and
 * GetItemsByModeAndKind narrows the side choices by mode and arrangement. Every call returns a
 * freshly allocated array, so a caller may keep or change it without affecting later calls.
 */
using System.Collections.Generic;
using System.Linq;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;

namespace ParameterDialogs
{
    public static class ComboItemFactory
    {
        /// <summary>
        /// Modes A to E are always listed, in that order. Passing true appends mode F as a sixth
        /// entry; the default false leaves it out.
        /// </summary>
        public static CustomComboBoxItemContract[] GetMainItems(bool	b = false)
        {
            var list = new List<CustomComboBoxItemContract>
            {
                new(Labels.CommandActions.Qg(), BoltEnums.BoltArrayMode.A),
                new(Labels.CommandActions.QH(), BoltEnums.BoltArrayMode.B),
                new(Labels.CommandActions.Qn(), BoltEnums.BoltArrayMode.C),
                new(Labels.CommandActions.QO(), BoltEnums.BoltArrayMode.D),
                new(Labels.CommandActions.py(), BoltEnums.BoltArrayMode.E)
            };
            if (b)
            {
                list.Add(new CustomComboBoxItemContract(Labels.CommandActions.Qe(), BoltEnums.BoltArrayMode.F));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Modes A and C get values 1 to 8, B gets 3 to 8, D gets only 1 and E gets only 2. F or
        /// any other value falls to the default, which also gives only 1. Each value always reads
        /// its label from the same string-table entry, so value 3 shows the same text in every
        /// list.
        /// </summary>
        public static CustomComboBoxItemContract[] GetItemsByMode(BoltEnums.BoltArrayMode	b)
        {
            switch (b)
            {
                case BoltEnums.BoltArrayMode.A:
                case BoltEnums.BoltArrayMode.C:
                    return new[]
                    {
                        new CustomComboBoxItemContract(Localization.StringTable.GetString69(), 1),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString71(), 2),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString73(), 3),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString75(), 4),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString77(), 5),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString79(), 6),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString81(), 7),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString98(), 8)
                    };
                // This is the A/C list with its first two entries dropped, so the first item here
                // is value 3.
                case BoltEnums.BoltArrayMode.B:
                    return new[]
                    {
                        new CustomComboBoxItemContract(Localization.StringTable.GetString73(), 3),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString75(), 4),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString77(), 5),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString79(), 6),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString81(), 7),
                        new CustomComboBoxItemContract(Localization.StringTable.GetString98(), 8)
                    };
                case BoltEnums.BoltArrayMode.D:
                    return new[]
                    {
                        new CustomComboBoxItemContract(Localization.StringTable.GetString69(), 1)
                    };
                case BoltEnums.BoltArrayMode.E:
                    return new[]
                    {
                        new CustomComboBoxItemContract(Localization.StringTable.GetString71(), 2)
                    };
                default:
                    return new[]
                    {
                        new CustomComboBoxItemContract(Localization.StringTable.GetString69(), 1)
                    };
            }
        }

        /// <summary>
        /// Modes A, B, D and E get more side choices than any other mode. For arrangement A they
        /// get sides A to D, against A and C for the rest. For arrangement C they get sides A and
        /// B, against A alone. For any other arrangement they get sides A and B, against A alone.
        /// Example: mode C with arrangement A yields two items, sides A and C.
        /// </summary>
        public static CustomComboBoxItemContract[] GetItemsByModeAndKind(BoltEnums.BoltArrayMode b, BoltLayouts.ArrangementKind c)
        {
            if (b is BoltEnums.BoltArrayMode.A or BoltEnums.BoltArrayMode.B or BoltEnums.BoltArrayMode.D or BoltEnums.BoltArrayMode.E)
            {
                if (c == BoltLayouts.ArrangementKind.A)
                {
                    return new[]
                    {
                        new CustomComboBoxItemContract(Labels.CommandActions.QC(), BoltOptions.SideKind.A),
                        new CustomComboBoxItemContract(Labels.CommandActions.Qc(), BoltOptions.SideKind.B),
                        new CustomComboBoxItemContract(Labels.CommandActions.QD(), BoltOptions.SideKind.C),
                        new CustomComboBoxItemContract(Labels.CommandActions.Qd(), BoltOptions.SideKind.D)
                    };
                }
                if (c == BoltLayouts.ArrangementKind.C)
                {
                    return new[]
                    {
                        new CustomComboBoxItemContract(Labels.CommandActions.QC(), BoltOptions.SideKind.A),
                        new CustomComboBoxItemContract(Labels.CommandActions.Qc(), BoltOptions.SideKind.B)
                    };
                }
                // Arrangements other than A and C label the same side values with Qb/QE instead of
                // QC/Qc.
                return new[]
                {
                    new CustomComboBoxItemContract(Labels.CommandActions.Qb(), BoltOptions.SideKind.A),
                    new CustomComboBoxItemContract(Labels.CommandActions.QE(), BoltOptions.SideKind.B)
                };
            }
            if (c == BoltLayouts.ArrangementKind.A)
            {
                return new[]
                {
                    new CustomComboBoxItemContract(Labels.CommandActions.QC(), BoltOptions.SideKind.A),
                    new CustomComboBoxItemContract(Labels.CommandActions.QD(), BoltOptions.SideKind.C)
                };
            }
            if (c == BoltLayouts.ArrangementKind.C)
            {
                return new[]
                {
                    new CustomComboBoxItemContract(Labels.CommandActions.QC(), BoltOptions.SideKind.A)
                };
            }
            return new[]
            {
                new CustomComboBoxItemContract(Labels.CommandActions.Qb(), BoltOptions.SideKind.A)
            };
        }

        /// <summary>
        /// This differs from GetItemsByMode only for mode D, which yields value 2 here instead of
        /// 1; mode E yields 2 in both.
        /// </summary>
        public static CustomComboBoxItemContract[] GetItemsByModeWithDefault(BoltEnums.BoltArrayMode		b)
        {
            if (b == BoltEnums.BoltArrayMode.D || b == BoltEnums.BoltArrayMode.E)
            {
                return new[]
                {
                    new CustomComboBoxItemContract(Localization.StringTable.GetString71(), 2)
                };
            }
            return GetItemsByMode(b);
        }

        /// <summary>
        /// This passes straight through to GetItemsByMode, with the same result for every mode.
        /// </summary>
        public static CustomComboBoxItemContract[] GetItemsByModeAlt(BoltEnums.BoltArrayMode		b)
        {
            return GetItemsByMode(b);
        }

        /// <summary>
        /// This is a single entry with value 0; no other list in this class carries 0.
        /// </summary>
        public static CustomComboBoxItemContract[] GetDefaultItems()
        {
            return new[]
            {
                new CustomComboBoxItemContract(Labels.CommandActions.pt(), 0)
            };
        }

        public static CustomComboBoxItemContract[] GetTypeItems()
        {
            return new[]
            {
                new CustomComboBoxItemContract(Labels.CommandActions.Qj(), BoltOptions.ComboKind.A),
                new CustomComboBoxItemContract(Labels.CommandActions.Qf(), BoltOptions.ComboKind.B),
                new CustomComboBoxItemContract(Labels.CommandActions.QG(), BoltOptions.ComboKind.C)
            };
        }

        /// <summary>
        /// This shares the ComboKind.A entry with GetTypeItems but offers D in place of B and C.
        /// </summary>
        public static CustomComboBoxItemContract[] GetSecondaryTypeItems()
        {
            return new[]
            {
                new CustomComboBoxItemContract(Labels.CommandActions.Qj(), BoltOptions.ComboKind.A),
                new CustomComboBoxItemContract(Labels.CommandActions.pX(), BoltOptions.ComboKind.D)
            };
        }
    }
}

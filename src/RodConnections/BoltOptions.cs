/*
 * Holds the shared option data for bolt settings in a Windows Forms UI: resource label strings,
 * value-keyed option lists for combo boxes, two enums and string constants for bolt classes and
 * diameters. The two fill methods rebuild a combo box from one of the static lists while trying to
 * keep the current choice. They read the selected item's integer value, clear the box, add the
 * list's items, and reselect by that value through SelectableItem<int>.Find.
 */
using g;
using I;
using System.Collections.Generic;
using System.Windows.Forms;
using TFlex.Model.Model2D;
using App.Strings;
using E;
using AlignMode = Kernel.AlignMode;
using ResourceStrings = E.ResourceStrings;

namespace RodConnections
{
    public class BoltOptions
    {
        /// <summary>
        /// These are public, static and writable, so they are read from resources once when the
        /// class is first used, and any later reassignment is seen by every reader.
        /// </summary>
        public static string LabelText2 = ResourceStrings.nk();
        public static string LabelText3 = ResourceStrings.nj();
        public static string LabelText4 = ResourceStrings.Ns();
        public static string LabelText6 = ResourceStrings.pq();
        public static string LabelText7 = ResourceStrings.pR();
        public static string LabelText8 = ResourceStrings.oL();
        public static string LabelText9 = ResourceStrings.ol();
        public static string LabelText10 = ResourceStrings.oS();
        public static string LabelText11 = ResourceStrings.Bv();

        public static string LabelText1 = ResourceStrings.Nt();
        public static string LabelText5 = ResourceStrings.Nu();

        /// <summary>
        /// Its members have the numeric values 0 through 3, the same values carried by the items of
        /// AllOptions.
        /// </summary>
        public enum ModeKind
        {
            ModeZero,
            ModeOne,
            ModeTwo,
            ModeThree
        }

        /// <summary>
        /// Its members have the numeric values 0 through 7, the same values carried by the items of
        /// FullRangeOptions.
        /// </summary>
        public enum SizeStep
        {
            StepZero,
            StepOne,
            StepTwo,
            StepThree,
            StepFour,
            StepFive,
            StepSix,
            StepSeven
        }

        public static void FillComboWithFilter(ComboBox comboBox, AlignMode alignMode, bool useAlternative, List<SelectableItem<int>> items, List<SelectableItem<int>> alternativeItems)
        {
            // A selection that is null or not a SelectableItem<int> yields null here, so the
            // default value below is kept.
            SelectableItem<int> it = comboBox.SelectedItem as SelectableItem<int>;
            int num = 2;
            if (it != null)
            {
                num = it.GetValue();
            }
            // The value is captured before Clear, because clearing the items also drops the
            // selection.
            comboBox.Items.Clear();
            if (useAlternative)
            {
                // ToArray takes a snapshot, so a later change to the static list does not reach
                // this box, but the item objects are the same instances shared by every box filled
                // from that list.
                comboBox.Items.AddRange(alternativeItems.ToArray());
            }
            else
            {
                comboBox.Items.AddRange(items.ToArray());
            }
            comboBox.SelectedItem = SelectableItem<int>.Find(comboBox, num);
        }

        public static void FillComboBox(ComboBox comboBox, List<SelectableItem<int>> items)
        {
            SelectableItem<int> it = comboBox.SelectedItem as SelectableItem<int>;
            // Unlike FillComboWithFilter, the default here is 1.
            int num = 1;
            if (it != null)
            {
                num = it.GetValue();
            }
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
            comboBox.SelectedItem = SelectableItem<int>.Find(comboBox, num);
        }

        public static List<SelectableItem<int>> AllOptions = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(0, StringTable.GetString78()),
            new SelectableItem<int>(1, StringTable.GetString79()),
            new SelectableItem<int>(2, StringTable.GetString80()),
            new SelectableItem<int>(3, StringTable.GetString81())
        };

        /// <summary>
        /// LowEndOptions (0 and 3) and HighEndOptions (2 and 3) reuse the values and labels of
        /// AllOptions, so a kept value of 3 is present in all three lists.
        /// </summary>
        public static List<SelectableItem<int>> LowEndOptions = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(0, StringTable.GetString78()),
            new SelectableItem<int>(3, StringTable.GetString81())
        };

        public static List<SelectableItem<int>> HighEndOptions = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(2, StringTable.GetString80()),
            new SelectableItem<int>(3, StringTable.GetString81())
        };

        public static List<SelectableItem<int>> SingleOption = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(0, StringTable.GetString78())
        };

        /// <summary>
        /// Values 1, 2 and 4 carry the same labels FullRangeOptions gives them, so a kept value of
        /// 0, 3 or 5 to 7 has no match here.
        /// </summary>
        public static List<SelectableItem<int>> SparseOptions = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(1, StringTable.GetString325()),
            new SelectableItem<int>(2, StringTable.GetString327()),
            new SelectableItem<int>(4, StringTable.GetString329())
        };

        public static List<SelectableItem<int>> FullRangeOptions = new List<SelectableItem<int>>
        {
            new SelectableItem<int>(0, StringTable.GetString323()),
            new SelectableItem<int>(1, StringTable.GetString325()),
            new SelectableItem<int>(2, StringTable.GetString327()),
            new SelectableItem<int>(3, StringTable.GetString324()),
            new SelectableItem<int>(4, StringTable.GetString329()),
            new SelectableItem<int>(5, StringTable.GetString330()),
            new SelectableItem<int>(6, StringTable.GetString328()),
            new SelectableItem<int>(7, StringTable.GetString326())
        };

        /// <summary>
        /// These constants are strings, so comparing or sorting them orders them as text, e.g.
        /// "10.9" before "4.6".
        /// </summary>
        public const string BoltClass4_6 = "4.6";

        public const string BoltClass8_8 = "8.8";

        public const string BoltDiameter12 = "12";

        public const string BoltDiameter20 = "20";

        public const string BoltDiameter24 = "24";

        public const string BoltDiameter27 = "27";

        public const string BoltDiameter30 = "30";

        public const string BoltDiameter36 = "36";

        public const string BoltClass5_6 = "5.6";

        public const string BoltClass10_9 = "10.9";

        public const string BoltDiameter16 = "16";

        public const string BoltDiameter22 = "22";
    }
}

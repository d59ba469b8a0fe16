/*
 * Builds the fixed data behind a bore-hole configuration view: three column widths, header and
 * label texts, and fifteen TextBoxViewModel entries created once in the constructor. Public
 * read-only properties return each entry by its fixed position in a private collection. The order
 * of the constructor's initializer and the indexes used by those properties must therefore match.
 * The class has no setters and raises no change events of its own; any editing happens inside the
 * TextBoxViewModel instances.
 */
using A;
using Configuration;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// Has no logic beyond construction, and every getter returns a value fixed when the instance
    /// is created.
    /// </summary>
    public class BoreHoleConfigViewModel
    {
        /// <summary>
        /// The short width of 30 is only exposed through WidthShortTitleColumn. Every entry in the
        /// constructor instead gets the title width of 80 and the text-box width of 80.
        /// </summary>
        private readonly double widthShortTitleColumn = 30;
        private readonly double widthTitleColumn = 80;
        private readonly double widthTextBoxColumn = 80;
        /// <summary>
        /// These texts are fetched once per instance during field initialization, which runs before
        /// the constructor body.
        /// </summary>
        private readonly string widthShortTitleColumnText = HeaderText.C();
        private readonly string widthTitleColumnText = HeaderText.b();
        private readonly string widthTextBoxColumnText = HeaderText.c();
        private readonly string positionStackPanelLabelText = StringResources.StringResource45();
        private readonly string holeStackPanelLabelText = StringResources.StringResource35();
        /// <summary>
        /// Declared as object, so SlottedHoleThreadTooltipText passes the view whatever
        /// StringResource50 returns without typing it as a string.
        /// </summary>
        private readonly object slottedHoleThreadTooltipText = StringResources.StringResource50();
        /// <summary>
        /// Each named property reads its entry by position in this collection. Inserting, removing
        /// or reordering entries therefore shifts what those properties return unless their indexes
        /// are updated to match.
        /// </summary>
        private readonly ObservableCollection<TextBoxViewModel> properties;
        
        public BoreHoleConfigViewModel()
        {
            // Entry 8 gets a null first argument and is made read-only and multi-line, and entry
            // 12 also gets null. Entries 9 to 11 share StringResource48 as their first argument,
            // as do entries 13 and 14. Entries 10, 11, 12 and 14 collapse their char label.
            properties = new ObservableCollection<TextBoxViewModel>
            {//0
                new TextBoxViewModel(StringResources.StringResource06(), StringResources.StringResource05(), widthTitleColumn, widthTextBoxColumn),
                //1
                new TextBoxViewModel(StringResources.StringResource18(), StringResources.StringResource17(), widthTitleColumn, widthTextBoxColumn),
                //2
                new TextBoxViewModel(StringResources.StringResource16(), StringResources.StringResource15(), widthTitleColumn, widthTextBoxColumn),
                //3
                new TextBoxViewModel(StringResources.StringResource14(), StringResources.StringResource13(), widthTitleColumn, widthTextBoxColumn),
                //4
                new TextBoxViewModel(StringResources.StringResource23(), StringResources.StringResource22(), widthTitleColumn, widthTextBoxColumn),
                //5
                new TextBoxViewModel(StringResources.StringResource21(), StringResources.StringResource20(), widthTitleColumn, widthTextBoxColumn),
                //6
                new TextBoxViewModel(StringResources.StringResource30(), StringResources.StringResource29(), widthTitleColumn, widthTextBoxColumn),
                //7
                new TextBoxViewModel(StringResources.StringResource52(), StringResources.StringResource51(), widthTitleColumn, widthTextBoxColumn),
                //8
                new TextBoxViewModel(null, StringResources.StringResource36(), widthTitleColumn, widthTextBoxColumn)
                { 
                    IsReadonly = true, 
                    IsMultiLine = true 
                },
                //9
                new TextBoxViewModel(StringResources.StringResource48(), StringResources.StringResource47(), widthTitleColumn, widthTextBoxColumn),
                //10
                new TextBoxViewModel(StringResources.StringResource48(), StringResources.StringResource47(), widthTitleColumn, widthTextBoxColumn)
                {
                    CharLabelVisibility = Visibility.Collapsed
                },
                //11
                new TextBoxViewModel(StringResources.StringResource48(), StringResources.StringResource31(), widthTitleColumn, widthTextBoxColumn)
                {
                    CharLabelVisibility = Visibility.Collapsed
                },
                //12
                new TextBoxViewModel(null, StringResources.StringResource38(), widthTitleColumn, widthTextBoxColumn)
                {
                    CharLabelVisibility = Visibility.Collapsed
                },
                //13
                new TextBoxViewModel(StringResources.StringResource33(), StringResources.StringResource32(), widthTitleColumn, widthTextBoxColumn),
                //14
                new TextBoxViewModel(StringResources.StringResource33(), StringResources.StringResource39(), widthTitleColumn, widthTextBoxColumn)
                {CharLabelVisibility = Visibility.Collapsed},
            };
        }

        /// <summary>
        /// Lets the view size its columns from the same numbers the entries received in the
        /// constructor.
        /// </summary>
        [Obfuscation(Exclude = true)] public double WidthShortTitleColumn => widthShortTitleColumn;
        [Obfuscation(Exclude = true)] public double WidthTitleColumn => widthTitleColumn;
        [Obfuscation(Exclude = true)] public double WidthTextBoxColumn => widthTextBoxColumn;

        [Obfuscation(Exclude = true)] public string WidthShortTitleColumnText => widthShortTitleColumnText;
        [Obfuscation(Exclude = true)] public string WidthTitleColumnText => widthTitleColumnText;
        [Obfuscation(Exclude = true)] public string WidthTextBoxColumnText => widthTextBoxColumnText;

        /// <summary>
        /// Each getter indexes the collection directly, so BoreHoleDiameter returns whatever was
        /// added first. With fifteen entries, indexes 0 to 14 are all in range.
        /// </summary>
        [Obfuscation(Exclude = true)] public TextBoxViewModel BoreHoleDiameter => properties[0];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ChamferDiameter => properties[1];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ChamferDepth => properties[2];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ChamferWidth => properties[3];
        [Obfuscation(Exclude = true)] public TextBoxViewModel CounterBoreDepth => properties[4];
        [Obfuscation(Exclude = true)] public TextBoxViewModel CounterBoreWidth => properties[5];
        [Obfuscation(Exclude = true)] public TextBoxViewModel DrillingDepth => properties[6];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ThreadDepth => properties[7];
        /// <summary>
        /// Index 8 is the read-only, multi-line entry, so this value is shown rather than edited.
        /// </summary>
        [Obfuscation(Exclude = true)] public TextBoxViewModel OverallLength => properties[8];
        [Obfuscation(Exclude = true)] public TextBoxViewModel BoltInDepth => properties[9];
        [Obfuscation(Exclude = true)] public TextBoxViewModel InsertionDepth => properties[10];
        [Obfuscation(Exclude = true)] public TextBoxViewModel EmbedmentDepth => properties[11];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ManufacturerMountingHeight => properties[12];
        [Obfuscation(Exclude = true)] public TextBoxViewModel ExcessLength => properties[13];
        [Obfuscation(Exclude = true)] public TextBoxViewModel MountingHeight => properties[14];

        /// <summary>
        /// These panel label texts come from resources read once at construction, like the header
        /// texts above.
        /// </summary>
        [Obfuscation(Exclude = true)] public string PositionStackPanelLabelText => positionStackPanelLabelText;
        [Obfuscation(Exclude = true)] public string HoleStackPanelLabelText => holeStackPanelLabelText;
        [Obfuscation(Exclude = true)] public object SlottedHoleThreadTooltipText => slottedHoleThreadTooltipText;
    }

}

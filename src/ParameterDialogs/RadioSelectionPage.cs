/*
 * Presents the load mode as a radio group of Manual, Automatic and Hybrid choices, each with hint
 * text, inside a frame with a header that fills a one-cell grid. User selections come back from
 * the SelectionGroup as object and are re-raised through Changed as a typed LoadMode. SelectValue
 * sets the selected radio from code.
 */
using m;
using N;
using System;
using System.Collections.Generic;
using RodConnections;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    public class RadioSelectionPage
    {
        private readonly SelectionGroup<LoadMode> _loadModeRadioGroup;

        private readonly FrameControl _frame;
        
        public RadioSelectionPage()
        {
            var allModes = new List<ChoiceItem>
            {
                new ChoiceItem(LoadMode.Manual, CatalogProvider.GetManualText(), UiStrings.StringResource54),
                new ChoiceItem(LoadMode.Automatic, CatalogProvider.GetAutomaticText(), UiStrings.StringResource55),
                new ChoiceItem(LoadMode.Hybrid, CatalogProvider.GetHybridText(), UiStrings.StringResource51)
            };

            _loadModeRadioGroup = new SelectionGroup<LoadMode>(false, null, null);
            _loadModeRadioGroup.InitializeRadioGroup(allModes);
            _loadModeRadioGroup.AddHandler(OnRadioValueChanged);

            _frame = new FrameControl { HeaderText = UiStrings.StringResource50 };
            _frame.Children.Add(_loadModeRadioGroup.RootControl);
            
            Grid = new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            };
            
            Grid.SetControl(0, 0, _frame);
        }

        public void SelectValue(LoadMode mode)
        {
            _loadModeRadioGroup.SetRadio(mode);
        }

        /// <summary>
        /// The unboxing cast needs the group to pass a value that unboxes to LoadMode; any other
        /// payload throws InvalidCastException here.
        /// </summary>
        private void OnRadioValueChanged(object sender, object newMode) => Changed?.Invoke(sender, (LoadMode)newMode);

        public GridControl Grid { get; private set; }

        public event EventHandler<LoadMode> Changed;
    }
}

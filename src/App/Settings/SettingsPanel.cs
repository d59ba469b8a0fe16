/*
 * Builds a settings window holding five checkbox toggles in a single-column grid, and re-raises
 * each toggle's checked change as a PropertyChanged notification. The constructor creates the
 * window, then the toggles (all starting checked), then attaches their handlers, then adds the
 * grid. Unchecking the first toggle also unchecks the fourth. The property names passed with each
 * notification come from StringTable.
 */
using System.ComponentModel;
using TFlex.Dialogs;
using App.Settings.Localization;

#nullable enable

namespace App.Settings
{
    public class SettingsPanel : INotifyPropertyChanged
    {

        #region Поля
        private ControlsWindowForm controlsWindow;

        private ToggleControl firstToggle;
        private ToggleControl secondToggle;
        private ToggleControl thirdToggle;
        private ToggleControl fourthToggle;
        private ToggleControl fifthToggle;

        #endregion
        /// <summary>
        /// The setters below only assign the field, so replacing a toggle after construction
        /// neither re-subscribes its handler nor puts it into the grid.
        /// </summary>
        public ControlsWindowForm ControlsWindow
        {
            get { return controlsWindow; }
            set { controlsWindow = value; }
        }

        public ToggleControl FirstToggle
        {
            get { return firstToggle; }
            set { firstToggle = value; }
        }

        public ToggleControl SecondToggle
        {
            get { return secondToggle; }
            set { secondToggle = value; }
        }

        public ToggleControl ThirdToggle
        {
            get { return thirdToggle; }
            set { thirdToggle = value; }
        }

        public ToggleControl FourthToggle
        {
            get { return fourthToggle; }
            set { fourthToggle = value; }
        }

        public ToggleControl FifthToggle
        {
            get { return fifthToggle; }
            set { fifthToggle = value; }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        
        public SettingsPanel()
        {

            // The window must exist first, because the caption and the grid are both attached to
            // it below.
            ControlsWindow = new ControlsWindowForm(StringTable.GetString70());
            { ControlsWindow.Caption = global::E.CommandLabels.FF(); }

            // The toggles must be created before SubscribeToggles and CreateGrid run, since both
            // dereference every toggle property.
            CreateToggles();

            // Handlers are attached only after CreateToggles has set the initial states, so those
            // first assignments happen with no handler attached.
            SubscribeToggles();

            { ControlsWindow.Controls.Add(CreateGrid());}
            
        }

        private void CreateToggles()
        {
            // Each of the five toggles is a checkbox that starts in the Checked state.
            FirstToggle = new ToggleControl(StringTable.GetString71(), global::E.CommandLabels.Fb(), ToggleControlType.ChekBox);
            {FirstToggle.CheckState = CheckState.Checked;}
            
            SecondToggle = new ToggleControl(StringTable.GetString72(), global::E.CommandLabels.FH(), ToggleControlType.ChekBox);
            {SecondToggle.CheckState = CheckState.Checked;}
            
            ThirdToggle = new ToggleControl(StringTable.GetString73(), global::E.CommandLabels.Fg(), ToggleControlType.ChekBox);
            {ThirdToggle.CheckState = CheckState.Checked;}
            
            FourthToggle = new ToggleControl(StringTable.GetString74(), global::E.CommandLabels.Fd(), ToggleControlType.ChekBox);
            {FourthToggle.CheckState = CheckState.Checked;}
            
            FifthToggle = new ToggleControl(StringTable.GetString75(), global::E.CommandLabels.Fa(), ToggleControlType.ChekBox);
            {FifthToggle.CheckState = CheckState.Checked;}
            
        }

        private void SubscribeToggles()
        {
            FirstToggle.CheckedChanged += OnFirstToggleChanged;
            SecondToggle.CheckedChanged += OnSecondToggleChanged;
            ThirdToggle.CheckedChanged += OnThirdToggleChanged;
            FourthToggle.CheckedChanged += OnFourthToggleChanged;
            FifthToggle.CheckedChanged += OnFifthToggleChanged;
        }

        private GridControl CreateGrid()
        {
            // The grid has 5 rows and 1 column, and each toggle's row index matches its order,
            // from FirstToggle at row 0 to FifthToggle at row 4.
            var gridControl = new GridControl(StringTable.GetString76(), 5, 1);
            gridControl.SetControl(0, 0, FirstToggle);
            gridControl.SetControl(1, 0, SecondToggle);
            gridControl.SetControl(2, 0, ThirdToggle);
            gridControl.SetControl(3, 0, FourthToggle);
            gridControl.SetControl(4, 0, FifthToggle);

            return gridControl;
        }

        /// <summary>
        /// Each change handler raises PropertyChanged with its own StringTable entry as the
        /// property name, ignoring the sender and the new state.
        /// </summary>
        private void OnFifthToggleChanged(object e, CheckedChangedEventArgs f)
        {
            OnPropertyChanged(StringTable.GetString77());
        }

        private void OnFourthToggleChanged(object e, CheckedChangedEventArgs f)
        {
            OnPropertyChanged(StringTable.GetString78());
        }

        private void OnThirdToggleChanged(object e, CheckedChangedEventArgs f)
        {
            OnPropertyChanged(StringTable.GetString79());
        }

        private void OnSecondToggleChanged(object e, CheckedChangedEventArgs f)
        {
            OnPropertyChanged(StringTable.GetString80());
        }

        private void OnFirstToggleChanged(object e, CheckedChangedEventArgs f)
        {
            // Only an uncheck is propagated: checking the first toggle again leaves the fourth
            // unchecked until the user changes it.
            if ((f).Arg == CheckState.Unchecked)
            {
                FourthToggle.CheckState = CheckState.Unchecked;
            }
            OnPropertyChanged(StringTable.GetString81());
        }

        private void OnPropertyChanged(string e)
        {
            // Copying the delegate to a local means that a subscriber removed between the null
            // check and the call cannot make Invoke run on null.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler.Invoke(this, new PropertyChangedEventArgs(e));
        }
    }
}

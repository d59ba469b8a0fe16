/*
 * Builds a window holding a single button in a one-cell grid. Clicking the button finds a
 * non-public static method of DocEditIniFileManager by reflection, calls it, and shows its string
 * result after the button's caption. The constructor must run Init before
 * InteractiveSelectionInit, because the subscription needs the button that Init creates.
 */
using System.Linq;
using System.Reflection;
using TFlex.ControlService;
using TFlex.Dialogs;
using Localization;
using Localization2;

namespace App.Dialogs
{
    public class MainDialog
    {
        private ControlsWindowForm _window;
        private ButtonControl _interactiveSelectionButton;

        public ControlsWindowForm MainForm
        {
            get => _window;
            set => _window = value;
        }

        public MainDialog()
        {
            Init();
            InteractiveSelectionInit();
        }

        private void Init()
        {
            _window = new ControlsWindowForm();
            _window.Caption = ResourceStrings2.ResourceText0382();

            _interactiveSelectionButton = new ButtonControl(ResourceStrings.acU());
            _interactiveSelectionButton.Text = ResourceStrings2.ResourceText0382();

            var grid = new GridControl(ResourceStrings.CachedText004(), 1, 1);
            grid.SetControl(0, 0, _interactiveSelectionButton);

            _window.Controls.Add(grid);
        }

        private void _interactiveSelectionButton_Clicked(object sender, BaseEventArgs e)
        {
            // The lookup matches both the name and a single parameter, so an overload with a
            // different parameter count is never picked.
            var m = typeof(DocEditIniFileManager).GetMethods(BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault(x => x.Name == ResourceStrings.amW() && x.GetParameters().Length == 1);
            var prog = m.Invoke(null, new object[] { true } );
            // The caption is rebuilt from the base text on every click, so results from earlier
            // clicks do not pile up.
            _interactiveSelectionButton.Text = ResourceStrings2.ResourceText0382() + ResourceStrings.ze() + (string)prog;
        }

        private void InteractiveSelectionInit()
        {
            _interactiveSelectionButton.Clicked += _interactiveSelectionButton_Clicked;
        }
    }
}

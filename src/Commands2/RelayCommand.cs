/*
 * Shows a material-selection dialog taken from a service container and, when the user confirms,
 * raises a private event with the chosen material's name. Listeners join or leave through
 * AddMaterialSelected and RemoveMaterialSelected because the event itself is not public.
 */
using System.Windows.Input;
using WELBETOR.RalreRio.Materials.Ui;
namespace Commands2
{
    public class RelayCommand : ICommand
    {
        event System.EventHandler<Measurement.MaterialSelectedEventArgs> materialSelected;
        public bool CanExecute(object a)
        {
            return a is global::c.ServiceContainer;
        }
        public void Execute(object parameter)
        {
            if (parameter is global::c.ServiceContainer container)
            {
                var dialog = container.A<SelectMaterialsDialog>();
                // ShowDialog returns a nullable bool, so comparing with true skips both a
                // cancelled dialog and a null result.
                if (dialog.ShowDialog() == true)
                    materialSelected?.Invoke(this, new Measurement.MaterialSelectedEventArgs(dialog.GetSelectedMaterial().Name));
            }
        }
        /// <summary>
        /// Forwarded to CommandManager.RequerySuggested so WPF re-evaluates CanExecute on its own
        /// triggers.
        /// </summary>
        public event System.EventHandler CanExecuteChanged
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }
        public void AddMaterialSelected(System.EventHandler<Measurement.MaterialSelectedEventArgs> handler)
        {
            this.materialSelected += handler;
        }
        public void RemoveMaterialSelected(System.EventHandler<Measurement.MaterialSelectedEventArgs> handler)
        {
            this.materialSelected -= handler;
        }
    }
}

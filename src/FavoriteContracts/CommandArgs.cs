/*
 * Holds the two values the favorite toggle passes to its command: an arbitrary parameter and
 * whether the toggle is checked. A header control fills both through setter methods before it
 * calls CanExecute and Execute.
 */
namespace FavoriteContracts
{
    /// <summary>
    /// Arguments passed to the favorite toggle command
    /// </summary>
    public class CommandArgs
    {
        private object _parameter;
        private bool _isChecked;

        public object GetParameter()
        {
            return _parameter;
        }

        public void SetParameter(object parameter)
        {
            _parameter = parameter;
        }

        public bool GetIsChecked()
        {
            return _isChecked;
        }

        public void SetIsChecked(bool isChecked)
        {
            _isChecked = isChecked;
        }
    }
}

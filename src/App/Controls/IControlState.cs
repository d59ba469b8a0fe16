namespace App.Controls
{
    /// <summary>
    /// A group of controls (a dialog row) that is shown, hidden, enabled or disabled as a whole.
    /// </summary>
    public interface IControlState
    {
        void Show();
        void Hide();
        void Enable();
        void Disable();
    }
}

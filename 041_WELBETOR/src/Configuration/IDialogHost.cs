namespace Configuration
{
    public interface IDialogHost<T>
    {
        bool? ShowDialog();
    }
}

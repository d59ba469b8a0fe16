namespace a
{
    /// <summary>A preset editor's tab that shows the model again when asked (written for the build; aD in the tab base).</summary>
    public interface RefreshableTab
    {
        void Refresh();
    }
}

namespace a
{
    /// <summary>A preset editor's tab that shows the model again when asked (aD in the tab base).</summary>
    public interface RefreshableTab
    {
        void Refresh();
    }
}

namespace App.Ranges
{
    /// <summary>
    /// Mode of the parameter panel and of a slot record (ParameterPanel, ParameterDialog, SlotRecord,
    /// ChoiceLists). The members keep the names the code uses; the values follow their order.
    /// </summary>
    public enum PanelMode : int
    {
        Default = 0,
        zc = 1,
        zd = 2,
        zD = 3,
    }
}

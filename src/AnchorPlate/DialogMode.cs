namespace AnchorPlate
{
    /// <summary>
    /// How the anchor panel is shown (AnchorPlatePropertiesForm.ToDialogMode).
    /// </summary>
    public enum DialogMode
    {
        None = 0,
        Normal = 1,
        ReadOnly = 2
    }
}

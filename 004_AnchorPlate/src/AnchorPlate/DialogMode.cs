namespace AnchorPlate
{
    /// <summary>
    /// How the anchor panel is shown (AnchorPlatePropertiesForm.ToDialogMode). Written for the build from its callers.
    /// </summary>
    public enum DialogMode
    {
        None = 0,
        Normal = 1,
        ReadOnly = 2
    }
}

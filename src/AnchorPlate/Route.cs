namespace AnchorPlate
{
    /// <summary>
    /// Which of the two contour orders the sizing panel's profile combo offers is chosen (its items' values).
    /// </summary>
    public enum Route
    {
        Primary,
        Secondary
    }
}

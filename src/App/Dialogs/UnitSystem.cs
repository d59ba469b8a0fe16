namespace App.Dialogs
{
    /// <summary>
    /// Millimeter is value 0 and so is the default of an unset field.
    /// </summary>
    public enum UnitSystem
    {
        Millimeter,
        Centimeter,
        Meter,
        Inch,
        Foot,
        Yard,
    }
}

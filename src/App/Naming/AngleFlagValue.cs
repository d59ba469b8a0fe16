using App.Text.Railings;

namespace App.Naming
{
    /// <summary>
    /// The value half of AngleFlagParameter without its WPF control: the named copy of a post's plate configuration
    /// (J.BendOperation) that the setting groups keep (SeriesOptions' brush is made by it). AngleFlagParameter derives from
    /// AngleRotator, whose fields are WPF controls, so under Mono its type cannot load and a static call on it throws;
    /// the setting groups call this plain class under that name instead (an alias in SeriesOptions).
    /// </summary>
    public static class AngleFlagValue
    {
        /// <summary>
        /// A copy of the configuration with the name (its material) set to str as given, even empty; without a
        /// configuration a new one, named str, or the default name when str is empty.
        /// </summary>
        public static J.BendOperation CopyWithName(J.BendOperation m, string str)
        {
            J.BendOperation copy;
            if (m != null)
            {
                copy = m.r();
                copy.A(str);
            }
            else
            {
                copy = new J.BendOperation();
                copy.A(!string.IsNullOrEmpty(str) ? str : StringTable.GetString893());
            }
            return copy;
        }
    }
}

namespace App.FragmentModel
{
    internal enum ConversionOutcome
    {
        /// <summary>
        /// None is the enum's default value, so an unset outcome reads as None.
        /// </summary>
        None,
        Added,
        Updated,
        Skipped
    }
}

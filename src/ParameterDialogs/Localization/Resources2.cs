namespace ParameterDialogs.Localization
{
    /// <summary>
    /// 006's hidden-string accessors (Localization.Resources2) as 006's ParameterDialogs files reach
    /// them: inside namespace ParameterDialogs, "Localization.Resources2" names this namespace (040's
    /// ParameterDialogs.Localization), so the same table stands here under that name.
    /// </summary>
    internal class Resources2 : global::Localization.Resources2
    {
    }
}

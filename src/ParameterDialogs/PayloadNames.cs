using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the railing favourites (German) read a side's groups by: a side's markers' fillings ("Füllungen") are
    /// their PostSettings, as the side's own readable code reads them by GetParameters().
    /// </summary>
    internal static class PayloadNames
    {
        public static PostSettings GetFuellungenVars(this ConnectorFragmentBuilder x) => x.GetParameters();
    }
}

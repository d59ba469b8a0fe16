/*
 * Defines three standard filter choices; Default is the zero value, so unset fields get it.
 */
namespace BeamProfileCatalogUi
{
    public enum StandardFilter
    {
        Default,
        Alternate,
        Extended
    }
}

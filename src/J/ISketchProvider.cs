namespace J
{
    /// <summary>The provider of the plug-in's handrails (implemented by 049's SketchOperationProvider).</summary>
    public interface ISketchProvider
    {
        IHandrailHost CreateVolatileObject(TFlex.Model.Document document);
    }
}

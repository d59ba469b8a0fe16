namespace J
{
    /// <summary>The provider of the plug-in's handrails (written for the build from its implementation, 049's SketchOperationProvider).</summary>
    public interface ISketchProvider
    {
        IHandrailHost CreateVolatileObject(TFlex.Model.Document document);
    }
}

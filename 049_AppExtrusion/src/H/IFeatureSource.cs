namespace H
{
    /// <summary>An operation of the plug-in that names itself and knows its document (written for the build from its implementations: 049's handrail, hole pattern and arc bend).</summary>
    public interface IFeatureSource
    {
        string GetDisplayName();

        TFlex.Model.Document GetDocument();
    }
}

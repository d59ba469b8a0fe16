namespace H
{
    /// <summary>An operation of the plug-in that names itself and knows its document (implemented by 049's handrail, hole pattern and arc bend).</summary>
    public interface IFeatureSource
    {
        string GetDisplayName();

        TFlex.Model.Document GetDocument();
    }
}

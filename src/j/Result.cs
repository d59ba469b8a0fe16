namespace j
{
    /// <summary>
    /// An anchor plate picked in the model under the name the railing command's plate pick (ParameterDialogs'
    /// ManipulatorCommand, state cHR) uses: Gui.DimensionResult (the plate's fragment and settings, as AngleHelper.Resolve
    /// reads them), ac() the plate's settings as the railing keeps them for its posts (J.BendOperation).
    /// </summary>
    public class Result : Gui.DimensionResult
    {
        public Result(Gui.DimensionResult result) : base(result.Fragment, result.GetDimension())
        {
        }

        public J.BendOperation ac() => GetDimension();
    }
}

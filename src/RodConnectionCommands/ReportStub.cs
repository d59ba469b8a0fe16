// ReSharper disable InconsistentNaming
namespace RodConnectionCommands
{
    /// <summary>
    /// Empty view model with only the behaviour it inherits from its base class.
    /// </summary>
    public class ReportStub : ParameterDialogs.RodViewModelBase
    { 
    }
}

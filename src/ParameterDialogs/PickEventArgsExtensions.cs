using App.Commands;
using App.Selection;

namespace ParameterDialogs
{
    /// <summary>A pick's host arguments under the name the rod-connection commands read them by.</summary>
    public static class PickEventArgsExtensions
    {
        public static TFlex.Command.KeyEventArgs GetArgs(this PickEventArgs args) => args.GetKeyArgs();
    }
}

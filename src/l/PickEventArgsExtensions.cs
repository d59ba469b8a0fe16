using App.Selection;
using TFlex.Command;
using AnchorPlate;

namespace l
{
    /// <summary>
    /// The anchor-plate command's reads of a pick (042's PickEventArgs): the host's key event with the object under the
    /// cursor (GetArgs), and a source fragment made from the picked fragment (GetSelected).
    /// </summary>
    internal static class PickEventArgsExtensions
    {
        public static KeyEventArgs GetArgs(this PickEventArgs args) => args.GetKeyArgs();

        public static T GetSelected<T>(this PickEventArgs args) where T : class
        {
            if (typeof(T) == typeof(SourceFragment))
            {
                TFlex.Model.Model3D.Operation operation = args.ResolveObject<TFlex.Model.Model3D.Operation>();
                return SourceFragmentFactory.Create(operation, null, null) as T;
            }
            return args.ResolveObject<T>();
        }
    }
}

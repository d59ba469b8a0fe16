using TFlex.Command;

namespace StairsFavorites
{
    /// <summary>The stair commands read a key event's key code as a().</summary>
    internal static class KeyEventArgsExtensions
    {
        public static KeyCode a(this KeyEventArgs args) => args.Code;
    }
}

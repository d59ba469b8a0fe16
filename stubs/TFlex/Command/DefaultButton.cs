// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>One of the host's own automenu buttons.</summary>
    public class DefaultButton : Button
    {
        public enum Kind
        {
            Unselect = 0,
            Cancel = 2,
            Accept = 1,
            Check = Accept,
            OK = Accept,
            ParameterEditor = 3,
            Close = 4,
            Apply = Accept,
            // The upper-case names of another version, and the button that opens a command's additional options.
            CANCEL = Cancel,
            UNCHECK_ALL = Unselect,
            ADDITIONAL = 5,
            Done = Accept,
            Exit = Cancel,
            Ok = Accept,
            // 050's rod commands' names: create the connections (accept), stop (cancel)
            Create = Accept,
            Stop = Cancel,
            Enter = Accept
        }

        public DefaultButton(Kind kind, Style style = Style.Normal) : base(style)
        {
            ButtonKind = kind;
        }

        public Kind ButtonKind { get; }
    }
}

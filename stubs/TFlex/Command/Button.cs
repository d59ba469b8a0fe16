// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>A button of a command's automenu: it keeps the style it is shown in.</summary>
    public class Button
    {
        public enum Style
        {
            Normal,
            Disabled,
            Checked,
            // The same three styles under the names of another version of the API: on (shown and pressable), off
            // (shown greyed) and idle (the button of the step the command is at, shown pressed).
            On = Normal,
            Off = Disabled,
            Idle = Checked,
            // And under the upper-case names of a third.
            NOT_CHECKED = Normal,
            DISABLED = Disabled,
            CHECKED = Checked,
            // and under a third version's names: normal, off (vkl) and pressed.
            normal = Normal,
            vkl = Disabled,
            pressed = Checked,
            // and under the names 038's placement command uses
            Default = Normal,
            Pressed = Checked,
            // and 050's name of the greyed style (its apply button before the picks are complete)
            Extended = Disabled,
            // and 013's automenu: shown greyed.
            ReadOnly = Disabled,
            // and the railing commands' step in use.
            ActionCheck = Checked
        }

        public Button(Style style)
        {
            ButtonStyle = style;
        }

        public Style ButtonStyle { get; }
    }
}

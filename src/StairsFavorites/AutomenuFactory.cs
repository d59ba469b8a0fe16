/*
 * Builds the T-Flex automenu, an array of buttons whose contents depend on the command kind, the
 * automenu mode and two enable flags. Icon ids are registered once, during static initialization,
 * and reused by every call. BuildAutomenu either returns a lone cancel button or adds an
 * uncheck-all button and then mode-specific groups. The groups come from iterator helpers. Small
 * style helpers map a flag or the current kind to CHECKED, NOT_CHECKED or DISABLED.
 */
using L;
using System.Collections.Generic;
using c;
using TFlex.Command;
using Resources;
using App.Bindings;
using TFlex;
using A;
using k;
using StringTable = StairsFavorites.Resources.StringTable;

namespace StairsFavorites
{
    public static class AutomenuFactory
    {
        /// <summary>
        /// Each icon field pairs a GUID read from the string table with an image and stores the id
        /// returned by RegisterAutomenuIcon. The fields run in declaration order the first time the
        /// class is used, and the ids are later passed as the first argument of CustomButton.
        /// </summary>
        private static readonly int StepIcon = CustomCommand.RegisterAutomenuIcon(System.Guid.Parse(StringTable.Text236()), IconRegistry.A(Labels.BR()));
        private static readonly int ProjectionHeightIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text237()), IconRegistry.A(Labels.BS()));
        private static readonly int ProjectionWidthIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text238()), IconRegistry.A(Labels.Bg()));
        private static readonly int LadderHeightIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text239()), IconRegistry.A(Labels.Bs()));
        private static readonly int LadderWidthIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text240()), IconRegistry.A(Labels.BH()));
        private static readonly int CordonIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text241()), IconRegistry.A(Labels.Bi()));
        private static readonly int AlignFirstIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text242()), IconRegistry.A(Labels.Bc()));
        private static readonly int AlignSecondIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text243()), IconRegistry.A(Labels.Bd()));
        private static readonly int AlignThirdIcon = CustomCommand.RegisterAutomenuIcon(new System.Guid(StringTable.Text244()), IconRegistry.A(Labels.Be()));
        private static readonly int SettingsIcon = CustomCommand.RegisterAutomenuIcon(System.Guid.Parse(StringTable.Text245()), IconRegistry.A(ImageResources.d()));

        /// <summary>
        /// The state argument only affects the settings button, and canAlign only affects the three
        /// align buttons. Both matter only outside the cancel-only kinds.
        /// </summary>
        internal static Automenu BuildAutomenu(AutomenuMode mode, CommandKind kind, ButtonState state, bool isEnabled, bool canAlign)
        {
            List<Button> buttons = new List<Button>();
            // These seven kinds ignore mode, state and both flags, and produce a one-button
            // automenu holding just a cancel button.
            if (kind == CommandKind.RINGING || kind == CommandKind.SCREW || kind == CommandKind.FORTA || kind == CommandKind.STOCK || kind == CommandKind.ESTIMATE || kind == CommandKind.FAVORITES || kind == CommandKind.STENOGRAMMA)
            {
                DefaultButton One = new DefaultButton(DefaultButton.Kind.CANCEL, Button.Style.NOT_CHECKED);
                buttons.Add(One);
            }
            else
            {
                // The uncheck-all button always comes first in the non-cancel layout, so later
                // buttons keep a fixed position after it.
                DefaultButton One = new DefaultButton(DefaultButton.Kind.UNCHECK_ALL, UncheckAllStyle(isEnabled));
                buttons.Add(One);
                // A mode that matches none of the three cases adds no group here.
                switch (mode)
                {
                    case AutomenuMode.STRING: buttons.AddRange(GetExportButtons(kind)); break;
                    case AutomenuMode.PROJECTION: buttons.AddRange(GetEditButtons(kind, ProjectionWidthIcon, ProjectionHeightIcon)); break;
                    case AutomenuMode.LADDER: buttons.AddRange(GetEditButtons(kind, LadderWidthIcon, LadderHeightIcon)); break;
                }
                // The check compares with the enum's zero value. If that value is also one of the
                // switch cases, both that case's group and this block are added.
                if (mode == default(AutomenuMode))
                {
                    buttons.AddRange(GetAlignButtons(canAlign));
                    CustomButton settings = new CustomButton(SettingsIcon, KeyCode.R, Labels.ay(), SettingsStyle(state, isEnabled));
                    buttons.Add(settings);
                    DefaultButton two = new DefaultButton(DefaultButton.Kind.CANCEL, Button.Style.NOT_CHECKED);
                    buttons.Add(two);
                }
            }
            // Array order equals add order. For example, a zero-value mode that matches no case
            // gives six buttons: uncheck-all, three align, settings and cancel.
            return new Automenu(buttons.ToArray());
        }

        /// <summary>
        /// The width icon gets key S and the height icon gets key E. Each is checked only when the
        /// kind is the matching one, and the group ends with an ADDITIONAL button. The parameter
        /// names aside, callers pass icon ids here.
        /// </summary>
        private static IEnumerable<Button> GetEditButtons(CommandKind mode, int firstCommandId, int secondCommandId)
        {
            yield return new CustomButton(firstCommandId, KeyCode.S, Labels.Bq(), WidthStyle(mode));
            yield return new CustomButton(secondCommandId, KeyCode.E, Labels.BK(), HeightStyle(mode));
            yield return new DefaultButton(DefaultButton.Kind.ADDITIONAL, Button.Style.NOT_CHECKED);
        }

        /// <summary>
        /// Step (key P) and cordon (key X) are checked only when the kind is STEP or CORDON, so at
        /// most one of them is checked.
        /// </summary>
        private static IEnumerable<Button> GetExportButtons(CommandKind mode)
        {
            yield return new CustomButton(StepIcon, KeyCode.P, Labels.Bn(), StepStyle(mode));
            yield return new CustomButton(CordonIcon, KeyCode.X, Labels.BI(), CordonStyle(mode));
            yield return new DefaultButton(DefaultButton.Kind.ADDITIONAL, Button.Style.NOT_CHECKED);
        }
        /// <summary>
        /// All three align buttons share one style, so they are enabled or disabled together.
        /// </summary>
        private static IEnumerable<Button> GetAlignButtons(bool flagged)
        {
            yield return new CustomButton(AlignFirstIcon, KeyCode.A, Labels.BD(), AlignStyle(flagged));
            yield return new CustomButton(AlignSecondIcon, KeyCode.O, Labels.BE(), AlignStyle(flagged));
            yield return new CustomButton(AlignThirdIcon, KeyCode.Z, Labels.BF(), AlignStyle(flagged));
        }
        private static Button.Style AlignStyle(bool enabled)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (!enabled)
            {
                style = Button.Style.DISABLED;
            }
            return style;
        }
        /// <summary>
        /// This uses the same mapping as AlignStyle: false gives DISABLED and true gives
        /// NOT_CHECKED. It never returns CHECKED.
        /// </summary>
        private static Button.Style UncheckAllStyle(bool enabled)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (!enabled)
            {
                style = Button.Style.DISABLED;
            }
            return style;
        }
        /// <summary>
        /// For example, kind WIDTH makes the width button CHECKED, while HeightStyle leaves the
        /// height button NOT_CHECKED.
        /// </summary>
        private static Button.Style WidthStyle(CommandKind kind)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (kind == CommandKind.WIDTH)
            {
                style = Button.Style.CHECKED;
            }
            return style;
        }
        private static Button.Style HeightStyle(CommandKind kind)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (kind == CommandKind.HEIGHT)
            {
                style = Button.Style.CHECKED;
            }
            return style;
        }
        private static Button.Style CordonStyle(CommandKind kind)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (kind == CommandKind.CORDON)
            {
                style = Button.Style.CHECKED;
            }
            return style;
        }
        private static Button.Style StepStyle(CommandKind kind)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (kind == CommandKind.STEP)
            {
                style = Button.Style.CHECKED;
            }
            return style;
        }
        /// <summary>
        /// The settings button is disabled if either condition holds. For example, state DEFAULT
        /// with enabled true still gives DISABLED, and this method never returns CHECKED.
        /// </summary>
        private static Button.Style SettingsStyle(ButtonState state, bool enabled)
        {
            Button.Style style = Button.Style.NOT_CHECKED;
            if (state == ButtonState.DEFAULT || !enabled)
            {
                style = Button.Style.DISABLED;
            }
            return style;
        }
    }
}

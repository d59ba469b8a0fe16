/*
 * Builds the automenu (command button bar) for the stair prompt from the current prompt state,
 * menu mode and two permission flags. At type initialization, the static fields register five
 * custom icons once. Their integer ids are reused by every later BuildMenu call. BuildMenu returns
 * either a cancel-only menu for five read-only states or a ten-button editable menu. The small
 * helpers turn each flag or state comparison into a Button.Style, so that buttons show as checked,
 * normal or read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using App.Options;
using App.Options.Strings;
using c;
using E;
using L;
using N;
using TFlex;
using TFlex.Command;
using Button = TFlex.Command.Button;

namespace App.Modeling
{
    using Resources2 = E.Resources2;
    /// <summary>
    /// Генератор меню
    /// </summary>
    public static class AutomenuBuilder
    {
        /// <summary>
        /// Each icon id is registered in the static initializer from a GUID parsed from the string
        /// table. If a string is not a valid GUID, Guid.Parse throws, and the type initializer
        /// fails for the whole class.
        /// </summary>
        private static readonly int RosetteIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString71()), ImageConverter.A(ImageResources.BitmapSeven));
        private static readonly int ProfileIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString72()), ImageConverter.A(ImageResources.BitmapEight));
        private static readonly int FlightIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString73()), ImageConverter.A(ImageResources.BitmapEleven));
        private static readonly int LandingIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString74()), ImageConverter.A(ImageResources.BitmapThree));
        private static readonly int DirectionIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString75()), ImageConverter.A(global::A.DirectionIconImage.d()));

        /// <summary>
        /// The result depends on each argument. For example, with state CoEfX, canEnter false and
        /// canUseFavorites true, Enter and Direction come out ReadOnly, the profile button is
        /// Checked, and the three favorites buttons are Default.
        /// </summary>
        internal static Automenu BuildMenu(
            PromptState state
            ,MenuMode mode
            ,bool canEnter
            ,bool canUseFavorites
            )
        {
            // For the five states listed in IsReadOnlyPrompt, Cancel is the only button, so the
            // user can only leave the prompt.
            if (IsReadOnlyPrompt(state))
                return new Automenu(new Button[] { new TFlex.Command.DefaultButton(TFlex.Command.DefaultButton.Kind.Cancel, Button.Style.Default) });

            // обычный редактируемый
            var list =
                new List<Button>
                {
                    new TFlex.Command.DefaultButton(TFlex.Command.DefaultButton.Kind.Enter, GetEnterStyle(canEnter)), 
                    new TFlex.Command.CustomButton(RosetteIcon, TFlex.Command.KeyCode.P, Resources2.jl(), GetCheckedStyle(state, PromptState.CoEfP)),  // розетка
                    new TFlex.Command.CustomButton(ProfileIcon, TFlex.Command.KeyCode.X, Resources2.JE(), GetCheckedStyle(state, PromptState.CoEfX)),  // профиль
                    new TFlex.Command.CustomButton(FlightIcon, TFlex.Command.KeyCode.F, Resources2.JG(), GetCheckedStyle(state, PromptState.CoEfF)),  // маршевая
                    new TFlex.Command.CustomButton(LandingIcon, TFlex.Command.KeyCode.D, Resources2.JF(), GetCheckedStyle(state, PromptState.CoEfD)),  // площадка
                    new TFlex.Command.CustomButton(Nj.bcV, TFlex.Command.KeyCode.A, Resources2.ij(), GetEnabledStyle(canUseFavorites)), // добавить
                    new TFlex.Command.CustomButton(Nj.bcv, TFlex.Command.KeyCode.O, Resources2.iK(), GetEnabledStyle(canUseFavorites)), // открыть
                    new TFlex.Command.CustomButton(Nj.bcW, TFlex.Command.KeyCode.Z, Resources2.ik(), GetEnabledStyle(canUseFavorites)), // сохранить
                    new TFlex.Command.CustomButton(DirectionIcon, TFlex.Command.KeyCode.R, Resources2.Iw(), GetDirectionStyle(mode, canEnter)), // Задать направление на начальной точке
                    // кнопка отмена
                    new TFlex.Command.DefaultButton(TFlex.Command.DefaultButton.Kind.Cancel, Button.Style.Default)
                };

            // The array keeps the list order, with Enter first and Cancel last.
            return new Automenu(list.ToArray());
        }

        private static bool IsReadOnlyPrompt(PromptState state)
        {
            // This is true for exactly these five states, and false for P, X, F, D and any other
            // value.
            return (state == PromptState.CoEfT || state == PromptState.CoEfTp || state == PromptState.CoEfTs || state == PromptState.CoEfZ || state == PromptState.CoEfZp);
        }

        /// <summary>
        /// Enter stays clickable only when canEnter is true. Otherwise it shows as read-only.
        /// </summary>
        private static Button.Style GetEnterStyle(
            bool canEnter
        )
        {
            if (canEnter)
                return Button.Style.Default;

            return Button.Style.ReadOnly;
        }


        /// <summary>
        /// At most one of the four state buttons is checked, because the current state can equal
        /// only one target. For a state outside P, X, F and D, all four stay Default.
        /// </summary>
        private static Button.Style GetCheckedStyle(PromptState current, PromptState target) => (current == target) ? Button.Style.Checked : Button.Style.Default;
        /// <summary>
        /// The add, open and save buttons share this one flag, so all three are enabled or disabled
        /// together.
        /// </summary>
        private static Button.Style GetEnabledStyle(bool enabled) => enabled ? Button.Style.Default : Button.Style.ReadOnly;

        /// <summary>
        /// Setting the direction needs both conditions. For example, Bts mode with canEnter true
        /// gives ReadOnly, and any other mode with canEnter false also gives ReadOnly.
        /// </summary>
        private static Button.Style GetDirectionStyle(
            MenuMode mode
            , bool canEnter
        )
        {
            if (mode != MenuMode.Bts && canEnter)
            {
                return Button.Style.Default;
            }
            return Button.Style.ReadOnly;
        }
    }
}

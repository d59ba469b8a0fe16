/*
 * Shared base for the pick commands. It turns a command kind and slot flags into a rebuilt
 * automenu, a call to the inherited A with the kind's integer value, and a status-bar prompt.
 * Subclasses call UpdateCommandState or UpdateCommandStateChecked after each change of commandKind
 * or of a filled slot, and ApplyObjects when a pick replaces an object.
 */
using L;
using System;
using App.Bindings;
using k;
using TFlex.Model;

namespace StairsFavorites
{
    internal abstract class PickCommandBase : M.CommandBase
    {
        protected PickCommandBase(
            App.Commands.MainPlugin context,
            Guid guid,
            global::c.ServiceLocator serviceLocator) : base(
            context,
            guid,
            serviceLocator)
        {

        }

        /// <summary>
        /// The two flags are combined with &amp;, so the automenu flag is true only when both are
        /// true. For example, isHasRight true with isAxisModeSpecified false gives false.
        /// </summary>
        protected void UpdateCommandStateChecked(AutomenuMode stairsBuilder, CommandKind resultId, ButtonState axisMode, bool add = false, bool isHasRight = false,
            bool isAxisModeSpecified = false)
            => this.UpdateCommandState(stairsBuilder, resultId, axisMode, add, isHasRight & isAxisModeSpecified);

        protected void UpdateCommandState(AutomenuMode stairsBuilder, CommandKind resultId, ButtonState axisMode, bool add = false, bool isHasRight = false)
        {
            // The factory takes isHasRight before add, the reverse of this method's parameter
            // order.
            this.Command.Automenu = AutomenuFactory.BuildAutomenu(stairsBuilder, resultId, axisMode, isHasRight, add);

            base.A((int) resultId);

            this.UpdatePrompt(resultId);
        }

        /// <summary>
        /// cleaningObject is null on the first pick of a slot, so B is called only when a previous
        /// object exists. a is always called with the new object.
        /// </summary>
        protected void ApplyObjects(ModelObject appliedModelObject, ModelObject cleaningObject)
        {
            if (cleaningObject != null)
                this.B(cleaningObject);

            this.a(appliedModelObject);
        }

        /// <summary>
        /// Progress is unlocked before the prompt is changed and locked again afterwards. The four
        /// pick kinds get their own prompts, and the building, confirmation, parameter and preview
        /// kinds get an empty prompt. Any kind not listed, such as None, gets the fallback label.
        /// </summary>
        private void UpdatePrompt(CommandKind resultId)
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();

            switch (resultId)
            {
                case CommandKind.RightObject:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.Bj();
                    break;

                case CommandKind.LeftObject:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.BM();
                    break;

                case CommandKind.Steps:
                case CommandKind.Platform:
                case CommandKind.Railing:
                case CommandKind.Stringer:
                case CommandKind.Support:
                case CommandKind.Landing:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
                    break;

                case CommandKind.Confirmation:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
                    break;

                case CommandKind.SecondObject:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.BT();
                    break;

                case CommandKind.FirstObject:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.Bh();
                    break;

                case CommandKind.Parameters:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
                    break;

                case CommandKind.Preview:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
                    break;

                default:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Labels.ao();
                    break;
            }

            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }
    }
}

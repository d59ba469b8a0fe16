/*
 * Abstract base for step-by-step prompt commands: ApplyState rebuilds the automenu, passes the
 * step to the base class as an integer, then sets the status-bar prompt for it. ApplySelection
 * passes an optional direction object before the selected one.
 */
using c;
using L;
using M;
using System;
using TFlex;
using TFlex.Model;
using CommandInfo = App.Commands.MainPlugin;
using CommandOptions = Bootstrap.IResolver;
namespace App.Modeling
{
	internal abstract class PromptCommandBase : CommandBase
	{
		protected PromptCommandBase(CommandInfo builder, Guid commandGuid, CommandOptions helpTopic)
			: base(builder, commandGuid, helpTopic)
		{
		}
		/// <summary>
		/// The two flags only reach AutomenuBuilder.BuildMenu and both default to false.
		/// </summary>
		protected void ApplyState(PromptState step, MenuMode parameter, bool forceOpenDialogArgumentMode = false, bool isSingleButon = false)
		{
			base.Command.Automenu = AutomenuBuilder.BuildMenu(step, parameter, forceOpenDialogArgumentMode, isSingleButon);
			base.A((int)step);
			UpdatePrompt(step);
		}
		protected void ApplySelection(ModelObject objectForSelect, ModelObject directionObject)
		{
			// With a null directionObject, only a is called.
			if (directionObject != null)
			{
				B(directionObject);
			}
			a(objectForSelect);
		}
		private void UpdatePrompt(PromptState step)
		{
			// The prompt is written between unlocking and relocking the status bar.
			TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
			switch (step)
			{
			case PromptState.Base:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.iW();
				break;
			case PromptState.BaseAndHeight:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.JE();
				break;
			case PromptState.Axis:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.JG();
				break;
			case PromptState.InnerDiametr:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.JF();
				break;
			case PromptState.StairsWidth:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.ix();
				break;
			case PromptState.TopSupportDiameter:
			// These four states share one prompt text.
			case PromptState.BottomSupportDiameter:
			case PromptState.Parameter:
			case PromptState.Direction3D:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.Resources2.jn();
				break;
			// Any other state clears the prompt instead of keeping the previous text.
			default:
				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
				break;
			}
			TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
		}
	}
}

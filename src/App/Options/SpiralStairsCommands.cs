/*
 * Handles two plugin commands, one that creates and one that edits, routing each command ID to its
 * action through a dictionary. Both paths resolve a PointPatternCommand state and a
 * ProgressCommand from the Container, passing the document and a CommandMode, then run the command
 * in the active view. The edit path first picks a Fragment3D, taking pendingFragment if it is set
 * or else the first one found in the selection. It then fills a SizeCalculator from that fragment
 * before building the state.
 */
using System;
using System.Collections.Generic;
using App.Modeling;
using App.Options.Strings;
using c;
using D;
using E;
using L;
using l;
using M;
using m;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

using CommandOptions = Bootstrap.IResolver;
using CommandInfo = App.Commands.MainPlugin;
using ModuleOrder = App.Selection.OrderAttribute;
using CommandDescriptor = App.Selection.ToolbarEntry;
using ResolutionArgument = Bootstrap.IArgument;
using DataSource = D.ModelContext;
namespace App.Options
{
    using Resources2 = E.Resources2;
	[ModuleOrder(2)]
	internal class SpiralStairsCommands : PluginCommandBase
	{
		#region Private members

		private readonly CommandOptions Container;
		private readonly CommandInfo ExternalCommandsProvider;
		/// <summary>
		/// Command IDs missing from this map are ignored by ExecuteAction.
		/// </summary>
		private readonly IDictionary<int, Action<Document>> Actions;
		/// <summary>
		/// DoEdit prefers this over the selection and clears it right away, so it is used at most
		/// once; Dispose clears it too.
		/// </summary>
		private Fragment3D pendingFragment;

		#endregion // Private members

		#region Constructor

		public SpiralStairsCommands(CommandOptions options, CommandInfo commandInfo)
		{
			Container = options;
			ExternalCommandsProvider = commandInfo;
			Actions = new Dictionary<int, Action<Document>>
			{
				{ CommandIds.BzH, DoCreate },
				{ CommandIds.Bzh, DoEdit }
			};
		}

		#endregion // Constructor

		#region IPlugin

		public override void Dispose()
		{
            pendingFragment = null;
        }

		public override void Initialize()
		{
		}

		/// <summary>
		/// Only BzH is managed here. It is enabled when a document is open and its active view is a
		/// View3D. Any other ID, Bzh included, is left as it is.
		/// </summary>
		public override void UpdateCommand(CommandUI commandUI)
		{
			if (commandUI.ID != CommandIds.BzH)
				return;
			if (commandUI.Document != null &&
				commandUI.Document.ActiveView is View3D)
			{
				commandUI.Enable();
			}
			else
			{
				commandUI.Enable(false);
			}
		}

		public override void ExecuteAction(Document document, int commandId)
		{
			if (Actions.TryGetValue(commandId, out var action))
			{
				action(document);
			}
		}

		public override void OnPopupMenu(TrackingContextPopupMenuEventArgs e)
		{
			base.OnPopupMenu(e);
		}

		/// <summary>
		/// Both entries share the same caption and image pair, each bitmap converted by
		/// ImageConverter.A; only their IDs differ.
		/// </summary>
		public override IEnumerable<CommandDescriptor> GetCommands()
		{
			yield return new CommandDescriptor(CommandIds.BzH,
				Resources2.FU(),
				ImageConverter.A(ImageResources.BitmapNine),
				ImageConverter.A(ImageResources.BitmapTen));
			yield return new CommandDescriptor(CommandIds.Bzh,
				Resources2.FU(),
				ImageConverter.A(ImageResources.BitmapNine),
				ImageConverter.A(ImageResources.BitmapTen));
		}

		#endregion // IPlugin

		private void DoCreate(Document document)
		{
			// No SizeCalculator is passed, so the state is resolved with a null one.
			var commandState = CreateCommandState(document, CommandMode.Create);

			var command = CreateCommand(document, commandState);
			command.Run(document.ActiveView);
        }

		private void DoEdit(Document document)
		{
			var logger = Container.A<ILogger>();
			logger.Info(StringTable.GetString0());
			var flight = pendingFragment ?? TryFindSelectedFlight(document);
			pendingFragment = null;
			// No fragment was found as pending or in the selection, so a warning is logged and no
			// command runs.
			if (flight == null)
			{
				logger.Warn(StringTable.GetString1());
				return;
			}
			// Order matters: the ModelParameters receives the fragment first, then the
			// SizeCalculator built on it is set to Edit mode and filled from the fragment before
			// being handed to the command state.
			var errorHandler = new ModelParameters(Container.A<DataSource>());
			errorHandler.A(flight, document, logger);
			var dataBuilder = new SizeCalculator(errorHandler, logger);
			dataBuilder.A(CommandMode.Edit);
			dataBuilder.A(flight, document);
			var commandState = CreateCommandState(document, CommandMode.Edit, dataBuilder);
			var command = CreateCommand(document, commandState);
			command.Run(document.ActiveView);
			logger.Info(StringTable.GetString2());
		}

		/// <summary>
		/// Returns the first selected object's fragment that FragmentLookup finds, or null when the
		/// document is null or nothing matches.
		/// </summary>
		private Fragment3D TryFindSelectedFlight(Document document)
		{
			if (document == null)
				return null;
			foreach (ModelObject modelObject in document.Selection.GetAllObjects())
			{
                var flight = FragmentLookup.FindFragment(modelObject, document);
                if (flight != null)
                    return flight;
			}
			return null;
		}

        private ProgressCommand CreateCommand(Document document, PointPatternCommand commandState)
		{
			// The state is passed under its base type CommandState, with the command info and
			// document.
			return Container.A<ProgressCommand>(new ResolutionArgument[]
			{
				new TypedArgument<CommandInfo>(ExternalCommandsProvider),
				new TypedArgument<Document>(document),
				new TypedArgument<CommandState>(commandState)
			});
		}

		/// <summary>
		/// dataBuilder is passed as a typed argument even when it is null.
		/// </summary>
		private PointPatternCommand CreateCommandState(Document document, CommandMode editType,
			SizeCalculator dataBuilder = null)
		{
			return Container.A<PointPatternCommand>(new ResolutionArgument[]
			{
				new TypedArgument<CommandInfo>(ExternalCommandsProvider),
				new TypedArgument<Document>(document),
				new TypedArgument<CommandOptions>(Container),
				new TypedArgument<CommandMode>(editType),
				new TypedArgument<SizeCalculator>(dataBuilder)
			});
		}
	}
}

/*
 * Hosts a two-form properties window for beam feature handles. One form shows the model object of
 * each handle, and the other shows a profile-and-material element panel. Callers subscribe through
 * the add/remove pairs, and the window re-raises panel events to them: apply clicks, value edits,
 * refreshes, and an object update whenever an element is selected. SetElements refills the element
 * panel from the first handle, or from a settings-based edit context when no handles are given.
 * While it does so, skipEvents keeps those writes from reaching subscribers as user edits.
 */
using IServiceContext = Bootstrap.IResolver;
using IBeamSettings = Profiles.IRecordRepository;
using ObjectsEventArgs = a.ObjectsEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using c;
using D;
using i;
using J;
using j;
using m;
using N;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using ElementEventArgs = K.ElementEventArgs;

namespace App.Fragments
{
	public class BeamPropertiesWindow : PropertiesWindow
	{
		/// <summary>
		/// Raised by SelectElement with the single selected model object.
		/// </summary>
		private EventHandler<ObjectsEventArgs> OnUpdate;

		private EventHandler<ControlEventArgs> AfterApply;

		private EventHandler<ElementEventArgs> AfterChanged;

		private EventHandler AfterPanelChanged;

		/// <summary>
		/// True only while SetElements pushes values into the element panel; the ValuesChanged
		/// forwarder checks it so that loaded values are not reported as edits.
		/// </summary>
		private bool skipEvents;

		private ModelObjectPanel beamPropertyPanel;

		private readonly IServiceContext context;

		private readonly EditContext isBaseUnits;

		private readonly EditContext unitsDepended;

		private ElementPanel beamPointsControl;

		/// <summary>
		/// Snapshot of the handles last given; CreateBaseForm reads it, so it must be set before
		/// InitializeControls runs.
		/// </summary>
		private FeatureHandle[] arrayCommand;

		public BeamPropertiesWindow(IServiceContext context, IEnumerable<FeatureHandle> command)
		{
			this.context = context;
			arrayCommand = command.ToArray();
			// Builds an edit context from the resolved IBeamSettings service and uses it as the
			// fallback shown when no handle is given; both context fields refer to this one
			// instance.
			unitsDepended = ContextFactory.Create(context.GetRequiredService<IBeamSettings>());
			isBaseUnits = unitsDepended;
			// Order matters: the controls read arrayCommand, and SetElements needs
			// beamPointsControl, which InitializeControls creates.
			InitializeControls();
			SetElements(arrayCommand);
		}

		public void AddClosedHandler(EventHandler<ObjectsEventArgs> handler)
		{
			// Delegate.Combine appends the handler to the invocation list, so adding the same
			// handler twice makes it run twice; Delegate.Remove drops its last occurrence.
			OnUpdate = (EventHandler<ObjectsEventArgs>)Delegate.Combine(OnUpdate, handler);
		}

		public void RemoveClosedHandler(EventHandler<ObjectsEventArgs> handler)
		{
			OnUpdate = (EventHandler<ObjectsEventArgs>)Delegate.Remove(OnUpdate, handler);
		}

		public void AddClosedHandler(EventHandler<ControlEventArgs> handler)
		{
			AfterApply = (EventHandler<ControlEventArgs>)Delegate.Combine(AfterApply, handler);
		}

		public void RemoveClosedHandler(EventHandler<ControlEventArgs> handler)
		{
			AfterApply = (EventHandler<ControlEventArgs>)Delegate.Remove(AfterApply, handler);
		}

		public void AddClosedHandler(EventHandler<ElementEventArgs> handler)
		{
			AfterChanged = (EventHandler<ElementEventArgs>)Delegate.Combine(AfterChanged, handler);
		}

		public void RemoveClosedHandler(EventHandler<ElementEventArgs> handler)
		{
			AfterChanged = (EventHandler<ElementEventArgs>)Delegate.Remove(AfterChanged, handler);
		}

		public void AddClosedHandler(EventHandler handler)
		{
			AfterPanelChanged = (EventHandler)Delegate.Combine(AfterPanelChanged, handler);
		}

		public void RemoveClosedHandler(EventHandler handler)
		{
			AfterPanelChanged = (EventHandler)Delegate.Remove(AfterPanelChanged, handler);
		}

		/// <summary>
		/// Shows the first command's edit context and material, or the default settings when the
		/// sequence is empty; only the first element feeds the element panel.
		/// </summary>
		// The handlers under the names 038's beam edit command adds and removes them by.
		public void A(EventHandler<ObjectsEventArgs> handler) => AddClosedHandler(handler);

		public void a(EventHandler<ObjectsEventArgs> handler) => RemoveClosedHandler(handler);

		public void A(EventHandler<ControlEventArgs> handler) => AddClosedHandler(handler);

		public void a(EventHandler<ControlEventArgs> handler) => RemoveClosedHandler(handler);

		public void A(EventHandler<ElementEventArgs> handler) => AddClosedHandler(handler);

		public void a(EventHandler<ElementEventArgs> handler) => RemoveClosedHandler(handler);

		public void SetElements(IEnumerable<FeatureHandle> command)
		{
			skipEvents = true;
			// The sequence is materialized once, so a lazy query is enumerated only here, and Any
			// and the index read the same array.
			arrayCommand = command.ToArray();
			if (arrayCommand.Any())
			{
				// Only the first handle's settings are shown; with three handles, the panel shows
				// handle 0 and the other two are not used here.
				beamPointsControl.SetValues(arrayCommand[0].GetSettings().GetEditContext(), arrayCommand[0].GetSettings().GetMaterial());
			}
			else
			{
				// An empty sequence falls back to the settings-based context and its material.
				beamPointsControl.SetValues(unitsDepended, unitsDepended.GetMaterial());
			}
			skipEvents = false;
		}

		public void SelectElement(FeatureHandle beamCommand)
		{
			beamPropertyPanel.SetParameter(beamCommand.GetObject());
			// Subscribers get a one-element array holding the same model object that was passed to
			// the panel.
			OnUpdate?.Invoke(this, new ObjectsEventArgs(new ModelObject[] { beamCommand.GetObject() }));
		}

		public void RefreshModelPanel()
		{
			beamPropertyPanel?.Refresh();
		}

		public void ApplyElementSettings(EditContext units, string measureName)
		{
			beamPointsControl.SetValues(units, measureName);
		}

		private void InitializeControls()
		{
			ControlsWindowForm baseForm = CreateBaseForm();
			AppendBaseForm(baseForm);
			ControlsWindowForm beamPointsForm = CreateFixPointAndLengthWindow();
			AppendBaseForm(beamPointsForm);
		}

		private ControlsWindowForm CreateBaseForm()
		{
			beamPropertyPanel = new ModelObjectPanel();
			// The panel's original sender is forwarded rather than this window.
			beamPropertyPanel.AfterApply += delegate(object _, ControlEventArgs e)
			{
				AfterApply?.Invoke(_, e);
			};
			beamPropertyPanel.Refresh();
			FeatureHandle[] array = arrayCommand;
			// Each handle's object is passed in order; with no handles the panel gets no parameter
			// before Build.
			foreach (FeatureHandle feature in array)
			{
				beamPropertyPanel.SetParameter(feature.GetObject());
			}
			return new ControlsWindowForm
			{
			    Caption = StringResources.CommandProperties(),
			    Controls = { beamPropertyPanel.Build() }
			};
		}

		private ControlsWindowForm CreateFixPointAndLengthWindow()
		{
			beamPointsControl = new ElementPanel(context, unitsDepended);
			beamPointsControl.ValuesChanged += delegate(object _, ElementEventArgs e)
			{
				// Suppressed while SetElements runs, so only changes made outside it reach
				// AfterChanged.
				if (!skipEvents)
				{
					AfterChanged?.Invoke(this, e);
				}
			};
			beamPointsControl.AfterRefresh += delegate(object _, EventArgs e)
			{
				// Refresh notifications are forwarded unconditionally, even during SetElements.
				AfterPanelChanged?.Invoke(this, e);
			};
			return new ControlsWindowForm
			{
			    Caption = LocalizedResources.LocalizedText16,
			    Controls = { beamPointsControl.Build() }
			};
		}
	}
}

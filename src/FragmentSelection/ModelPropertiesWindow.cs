/*
 * Builds a properties window with two selector panels, one for operations and one for a position
 * list, and passes their activity on as events. The constructor creates both panels, and in doing
 * so assigns the selector fields that SelectObject and AddValueObject use. A pick in either panel
 * first removes the picked objects from the shared SelectionSet and then raises the matching event
 * with the same arguments, so subscribers see the set already updated. Focus in the operation
 * panel raises Changed, and focus in the position panel raises Activated.
 */
using System;

namespace FragmentSelection
{
	internal class ModelPropertiesWindow : TFlex.Command.PropertiesWindow
	{
		/// <summary>
		/// Shared with the caller; both pick handlers remove the picked objects from it.
		/// </summary>
		private readonly SelectionSet _selection;
		private App.Commands.ModelObjectSelector _operationChooser;
		private App.Commands.ModelObjectSelectControl _position;

		public event EventHandler<App.Controls.SelectionChangedEventArgs> OnOperationSelectionChanged
		{
			// Synchronized add and remove lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot drop each other's handler from the combined delegate; all
			// four events use the same pattern.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onOperationSelectionChanged = (EventHandler<App.Controls.SelectionChangedEventArgs>)global::System.Delegate.Combine(_onOperationSelectionChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onOperationSelectionChanged = (EventHandler<App.Controls.SelectionChangedEventArgs>)global::System.Delegate.Remove(_onOperationSelectionChanged, value); }
		}
		private global::System.EventHandler<App.Controls.SelectionChangedEventArgs> _onOperationSelectionChanged;
		public event EventHandler Changed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onChanged = (EventHandler)global::System.Delegate.Combine(_onChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onChanged = (EventHandler)global::System.Delegate.Remove(_onChanged, value); }
		}
		private global::System.EventHandler _onChanged;
		public event EventHandler Activated
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onActivated = (EventHandler)global::System.Delegate.Combine(_onActivated, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onActivated = (EventHandler)global::System.Delegate.Remove(_onActivated, value); }
		}
		private global::System.EventHandler _onActivated;
		public event EventHandler<App.Controls.SelectionChangedEventArgs> OnPlaneSelectorChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onPlaneSelectorChanged = (EventHandler<App.Controls.SelectionChangedEventArgs>)global::System.Delegate.Combine(_onPlaneSelectorChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onPlaneSelectorChanged = (EventHandler<App.Controls.SelectionChangedEventArgs>)global::System.Delegate.Remove(_onPlaneSelectorChanged, value); }
		}
		private global::System.EventHandler<App.Controls.SelectionChangedEventArgs> _onPlaneSelectorChanged;

		public ModelPropertiesWindow(SelectionSet selection)
		{
			_selection = selection;
			Caption = UiStrings.WindowCaption;
			// Panels are appended in this order, so the operation panel comes before the position
			// panel.
			AppendForm(SelectOperationForm());
			AppendForm(SetPlaneForm());
		}

		public void SelectObject(TFlex.Model.ModelObject obj)
		{
			// This depends on the constructor having created the selector; TryAddObject lets the
			// selector decide whether it accepts the object.
			_operationChooser.TryAddObject(obj);
		}
		public void AddValueObject(TFlex.Model.ModelObject obj)
		{
			_position.TryAddObject(obj);
		}

		private TFlex.Dialogs.ControlsWindowForm SelectOperationForm()
		{
			var form = new TFlex.Dialogs.ControlsWindowForm()
			{
				Caption = UiStrings.ObjectsCaption
			};

			_operationChooser = new App.Commands.ModelObjectSelector();
			_operationChooser.SelectedObjectsChanged += OperChooser_OnPick;
			_operationChooser.FocusGained += OperChooser_OnEditStart;

			form.Controls.Add(_operationChooser.GetRootControl());

			return form;
		}

		private void OperChooser_OnPick(object sender, App.Controls.SelectionChangedEventArgs e)
		{
			_selection.RemoveObjects(e.GetObjects());
			// Raised only after the removal; with no subscribers the null-conditional call does
			// nothing.
			_onOperationSelectionChanged?.Invoke(this, e);

		}


		private TFlex.Dialogs.ControlsWindowForm SetPlaneForm()
		{
			_position = new App.Commands.ModelObjectSelectControl(UiStrings.ListCaption, null, true, 100);

			_position.FocusGained += _position_OnEditStart;
			_position.SelectedObjectsChanged += _position_OnPick;
			var form = new TFlex.Dialogs.ControlsWindowForm()
			{
				Caption = UiStrings.SecondFormCaption
			};
			form.Controls.Add(_position.GetRootControl());
			return form;
		}

		private void _position_OnPick(object sender, App.Controls.SelectionChangedEventArgs e)
		{
			// Unlike the operation handler, this uses the notifying removal before it raises
			// OnPlaneSelectorChanged.
			_selection.RemoveObjectsAndNotify(e.GetObjects());
			_onPlaneSelectorChanged?.Invoke(this, e);

		}

		private void OperChooser_OnEditStart(object sender, EventArgs e)
		{
			// Raises Changed with empty arguments; the focus event's own arguments are not passed
			// on.
			_onChanged?.Invoke(this, EventArgs.Empty);
		}

		private void _position_OnEditStart(object sender, App.Commands.FocusedEventArgs e)
		{
			_onActivated?.Invoke(this, EventArgs.Empty);
		}
	}
}

using System;

namespace FragmentSelection
{
	/// <summary>
	/// Properties panel with two forms, one for choosing the operation and one for the joint
	/// position; it raises events for the owning command.
	/// </summary>
	internal class ModelPropertiesWindow : TFlex.Command.PropertiesWindow
	{
		/// <summary>
		/// Objects picked in either form are removed from this shared selection set.
		/// </summary>
		private readonly SelectionSet _selection;
		private m.RollingObjectChooser _operationChooser;
		private A.Position _position;

		public event EventHandler<a.SelectionEventArgs> OnOperationSelectionChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onOperationSelectionChanged = (EventHandler<a.SelectionEventArgs>)global::System.Delegate.Combine(_onOperationSelectionChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onOperationSelectionChanged = (EventHandler<a.SelectionEventArgs>)global::System.Delegate.Remove(_onOperationSelectionChanged, value); }
		}
		private global::System.EventHandler<a.SelectionEventArgs> _onOperationSelectionChanged;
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
		public event EventHandler<a.SelectionEventArgs> OnPlaneSelectorChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { _onPlaneSelectorChanged = (EventHandler<a.SelectionEventArgs>)global::System.Delegate.Combine(_onPlaneSelectorChanged, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { _onPlaneSelectorChanged = (EventHandler<a.SelectionEventArgs>)global::System.Delegate.Remove(_onPlaneSelectorChanged, value); }
		}
		private global::System.EventHandler<a.SelectionEventArgs> _onPlaneSelectorChanged;

		public ModelPropertiesWindow(SelectionSet selection)
		{
			// Both forms must be built here, because SelectObject and AddValueObject use controls
			// that only they create.
			_selection = selection;
			Caption = UiStrings.WindowCaption;
			AppendForm(SelectOperationForm());
			AppendForm(SetPlaneForm());
		}

		public void SelectObject(TFlex.Model.ModelObject obj)
		{
			_operationChooser.SetObject(obj);
		}
		public void AddValueObject(TFlex.Model.ModelObject obj)
		{
			_position.SetObject(obj);
		}

		private TFlex.Dialogs.ControlsWindowForm SelectOperationForm()
		{
			var form = new TFlex.Dialogs.ControlsWindowForm()
			{
				Caption = UiStrings.ObjectsCaption
			};

			_operationChooser = new m.RollingObjectChooser();
			_operationChooser.OnPick += OperChooser_OnPick;
			_operationChooser.OnEditStart += OperChooser_OnEditStart;

			form.Controls.Add(_operationChooser.Form);

			return form;
		}

		private void OperChooser_OnPick(object sender, a.SelectionEventArgs e)
		{
			// Removes the picked objects from the selection set before subscribers hear of the new
			// pick, so they see the updated set.
			_selection.RemoveObjects(((A.ObjectsPickedEventArgs)e).GetObjects());
			_onOperationSelectionChanged?.Invoke(this, e);

		}


		private TFlex.Dialogs.ControlsWindowForm SetPlaneForm()
		{
			_position = new A.Position(UiStrings.ListCaption, null, true, 100);

			_position.OnEditStart += _position_OnEditStart;
			_position.OnPick += _position_OnPick;
			var form = new TFlex.Dialogs.ControlsWindowForm()
			{
				Caption = UiStrings.SecondFormCaption
			};
			form.Controls.Add(_position.Form);
			return form;
		}

		private void _position_OnPick(object sender, a.SelectionEventArgs e)
		{
			// Unlike the operation pick, this removal also notifies, so listeners of the selection
			// set hear about the change.
			_selection.RemoveObjectsAndNotify(((A.ObjectsPickedEventArgs)e).GetObjects());
			_onPlaneSelectorChanged?.Invoke(this, e);

		}

		private void OperChooser_OnEditStart(object sender, EventArgs e)
		{
			// Starting an edit in the operation chooser raises Changed, while starting one in the
			// position form raises Activated, so the owner can tell which form became active.
			_onChanged?.Invoke(this, EventArgs.Empty);
		}

		private void _position_OnEditStart(object sender, A.EditStartEventArgs e)
		{
			_onActivated?.Invoke(this, EventArgs.Empty);
		}
	}
}

/*
 * Edits one favorite entry in a framed panel. A form table holds thickness and height inputs in
 * millimetres, and below it a grid holds two toggles. A user edit writes into the entry, saves it
 * through SaveToFavorite and posts a RefreshMessage on the bus. Apply and SetFavorite push the
 * entry's values back into the controls while _loading suppresses the change handlers. The bus
 * subscription enables or disables the two input rows on an EnabledStateMessage and rebinds the
 * inputs' parameters on an ItemValuesEvent. Clicks on the inputs and completed edits are reported
 * to subscribers through the _layout change event.
 */
using System;
using A;
using a;
using App.Bindings;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;

namespace StairsFavorites
{
	internal class StraightStairsEditor : FavoriteControlBase
	{
		private readonly BaseControl _control;

		/// <summary>
		/// Change subscribers; raised with the input's tag when a parameter input is clicked, and
		/// with an empty tag when editing completes.
		/// </summary>
		private EventHandler<ChangeEventArgs> _layout;
		
		private FavoriteEntry _layoutProfileStraightStairs;

		private readonly EventBus _facade;

		/// <summary>
		/// True while the controls are set from code; the toggle and value handlers return early
		/// while it is set.
		/// </summary>
		private bool _loading;

		private NumericParameterControl _thicknessParameter;

		private IFormRow _layoutThickness;
		
		private NumericParameterControl _heightParameter;

		private IFormRow _layoutHeight;

		private ToggleControl _toggleCheckbox;
		private ToggleControl _toggleCheckbox2;

		public override BaseControl CreateControl() => _control;

		public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler) => _layout += handler;

		public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler) => _layout -= handler;

		public StraightStairsEditor(
			FavoriteEntry layoutProfileStraightStairs,
			EventBus facade,
			FavoriteEditorContext<StraightStairsFavoriteItemPayload> itemPayload) : base(itemPayload)
		{
			_layoutProfileStraightStairs = layoutProfileStraightStairs;
			_facade = facade;
			// CreateFrame assigns every control field, so it must finish before Apply or bus
			// messages can run.
			_control = CreateFrame();
			_facade.A(new EventHandler<MessageEventArgs>(OnFacadeChanged));
		}

		public override void Apply()
		{
			_loading = true;

			// Both rows take their enabled state from the same x() value.
			UpdateThickness(_layoutProfileStraightStairs.x());
			UpdateHeight(_layoutProfileStraightStairs.x());
			// Parameters are rebound from g() and j(), and the toggles from D() and F().
			UpdateThicknessParameter(_layoutProfileStraightStairs.g());
			UpdateHeightParameter(_layoutProfileStraightStairs.j());
			UpdateToggleCheckbox(_toggleCheckbox, _layoutProfileStraightStairs.D());
			UpdateToggleCheckbox(_toggleCheckbox2, _layoutProfileStraightStairs.F());

			_loading = false;
		}

		public void SetFavorite(FavoriteEntry layoutProfileStraightStairs)
		{
			_layoutProfileStraightStairs = layoutProfileStraightStairs;
			Apply();
		}

		private FrameControl CreateFrame()
		{
			var result = new FrameControl
			{
				Orientation = GroupControlOrientation.Vertical,
				HorizontalAlignment = HorizontalAlignment.Left,
				HeaderText = Labels.bI(),
				AutoAddLabelColon = true
			};

			var layout = CreateLayout();
			var grid = CreateGrid();

			result.Children.Add(layout.A());
			result.Children.Add(grid);

			return result;
		}

		private GridControl CreateGrid()
		{
			// Set while building, because each toggle's handler is attached before its initial
			// CheckState is assigned.
			_loading = true;
			
			const int col = 2;
			const int row = 1;

			var result = new GridControl();
			
			result.SetDimensions(row, col);
			// The first toggle takes 30% of the row width and the second 70%.
			result.WidthRatios[0] = 0.3;
			result.WidthRatios[1] = 0.7;

			var toggle1 = CreateToggleCheckbox();
			result.SetControl(0, 0, toggle1);
			
			var toggle2 = CreateToggleCheckbox2();
			result.SetControl(0, 1, toggle2);
			
			_loading = false;

			return result;
		}

		private ToggleControl CreateToggleCheckbox()
		{
			_toggleCheckbox = new ToggleControl
			{
				Text = Labels.bf()
			};

			_toggleCheckbox.CheckedChanged += OnToggleCheckedChanged;
			
			// Assigning CheckState here raises CheckedChanged, which is swallowed because
			// CreateGrid has _loading set.
			UpdateToggleCheckbox(_toggleCheckbox, _layoutProfileStraightStairs.D());
			
			return _toggleCheckbox;
		}
		
		private ToggleControl CreateToggleCheckbox2()
		{
			_toggleCheckbox2 = new ToggleControl
			{
				Text = Labels.b()
			};

			_toggleCheckbox2.CheckedChanged += OnToggle2CheckedChanged;
			
			UpdateToggleCheckbox(_toggleCheckbox2, _layoutProfileStraightStairs.F());
			
			return _toggleCheckbox2;
		}

		private void OnToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if(_loading)
				return;

			// Only Checked counts as true; Unchecked and any other state pass false.
			_layoutProfileStraightStairs.a(e.Arg == CheckState.Checked);
			SaveToFavorite(_layoutProfileStraightStairs.ab());
			
			_facade.A(this, new RefreshMessage());
		}
		
		private void OnToggle2CheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if(_loading)
				return;

			_layoutProfileStraightStairs.C(e.Arg == CheckState.Checked);
			SaveToFavorite(_layoutProfileStraightStairs.ab());
			
			_facade.A(this, new RefreshMessage());
		}

		private void UpdateToggleCheckbox(ToggleControl toggle, bool value)
		{
			// Always writes one of the two states, never indeterminate.
			toggle.CheckState = value
				? CheckState.Checked
				: CheckState.Unchecked;
		}

		private FormTable CreateLayout()
		{
			var layout = new FormTable(new DefaultLayout(), LayoutConstants.bhi, 2, LayoutConstants.bhh);
			
			var rows = new[]
			{
				CreateThicknessInput(),
				CreateHeightInput()
			};
			
			// Creating the rows assigns _thicknessParameter, _heightParameter and both row fields.
			layout.A(rows);

			return layout;
		}
		
		private IFormRow CreateThicknessInput()
		{
			var nameLabel = new ControlLabel(StringTable.Text250());
			var iconLabel = new ControlLabel(Labels.BG());

			_thicknessParameter = new NumericParameterControl(
				_layoutProfileStraightStairs.g(),
				CommonUnits.Milimeter,
				StringTable.Text251());

			_thicknessParameter.A(new EventHandler<ValueChangedEventArgs>(OnThicknessChanged));
			_thicknessParameter.A(new EventHandler(OnParameterClick));
			_thicknessParameter.B(new EventHandler(OnEditingComplete));
				
			_layoutThickness = new FormRow(new IControlItem[]
			{
				nameLabel,
				iconLabel,
				_thicknessParameter
			});
			
			// Needs _layoutThickness, which is assigned just above, because UpdateThickness
			// dereferences it.
			UpdateThickness(_layoutProfileStraightStairs.x());
			
			return _layoutThickness;
		}
		
		private IFormRow CreateHeightInput()
		{
			var nameLabel = new ControlLabel(StringTable.Text252());
			var iconLabel = new ControlLabel(Labels.h());

			_heightParameter = new NumericParameterControl(
				_layoutProfileStraightStairs.j(),
				CommonUnits.Milimeter,
				StringTable.Text253());

			_heightParameter.A(new EventHandler<ValueChangedEventArgs>(OnHeightChanged));
			_heightParameter.A(new EventHandler(OnParameterClick));
			_heightParameter.B(new EventHandler(OnEditingComplete));
				
			_layoutHeight = new FormRow(new IControlItem[]
			{
				nameLabel,
				iconLabel,
				_heightParameter
			});
			
			// Like the thickness row, the height row starts in the enabled state read from x().
			UpdateHeight(_layoutProfileStraightStairs.x());
			
			return _layoutHeight;
		}
		
		private void OnThicknessChanged(object sender, ValueChangedEventArgs e)
		{
			if(_loading)
				return;
			
			// The as cast yields null when the inner control is not a NumericInputControl.
			var numericInput = ((IParameterInput) _thicknessParameter).A() as NumericInputControl;
			Formatter.A(_layoutProfileStraightStairs.g(), numericInput);
			// The one thickness input is passed to Formatter.A twice, with g() and then with H().
			Formatter.A(_layoutProfileStraightStairs.H(), numericInput);
			SaveToFavorite(_layoutProfileStraightStairs.ab());
			
			_facade.A(this, new RefreshMessage());
		}
		
		private void OnParameterClick(object sender, EventArgs e)
		{
			// A sender that is not a NumericParameterControl gives a null input, so the change
			// then carries a null tag.
			var input = (IParameterInput) (sender as NumericParameterControl);
			var args = new ChangeEventArgs(new ChangeInfo(input?.A()?.Tag as string, Array.Empty<ChangeItem>()));
			_layout?.Invoke(this, args);
		}
		
		/// <summary>
		/// Raises a change with an empty tag before committing the input of the numeric parameter
		/// control that raised it.
		/// </summary>
		private void OnEditingComplete(object sender, EventArgs e)
		{
			var args = new ChangeEventArgs(new ChangeInfo(string.Empty, Array.Empty<ChangeItem>()));
			_layout?.Invoke(this, args);
			
			// Commits nothing when the sender or its inner control is not of the expected numeric
			// type.
			if(!((sender as NumericParameterControl)?.GetNumericControl() is NumericInputControl numericInput))
				return;
			
			numericInput.ApplyChanges();
		}
		
		private void OnHeightChanged(object sender, ValueChangedEventArgs e)
		{
			if(_loading)
				return;
			
			// Unlike thickness, height passes its input only to j().
			Formatter.A(_layoutProfileStraightStairs.j(), ((IParameterInput) _heightParameter).A() as NumericInputControl);
			SaveToFavorite(_layoutProfileStraightStairs.ab());
			
			_facade.A(this, new RefreshMessage());
		}

		private void UpdateThickness(bool enabled)
		{
			// true calls c() on the row and false calls D(); the row must already exist.
			if (enabled)
				_layoutThickness.c();
			else 
				_layoutThickness.D();
		}
		
		private void UpdateHeight(bool enabled)
		{
			if (enabled)
				_layoutHeight.c();
			else 
				_layoutHeight.D();
		}
		
		private void OnFacadeChanged(object sender, MessageEventArgs e)
		{
			// Enabling runs outside the guard, while rebinding runs inside it; the earlier value
			// is restored rather than false, so a message during Apply or CreateGrid leaves
			// _loading set.
			UpdateEnabled(e?.A());
			var wasLoading = _loading;
			_loading = true;
			UpdateParameters(e?.A());
			_loading = wasLoading;
		}

		private void UpdateParameters(IChangeMessage message)
		{
			// Any other message type leaves the parameters untouched.
			if (message is ItemValuesEvent args)
			{
				UpdateThicknessParameter(args.GetThirdParameter());
				UpdateHeightParameter(args.B());
			}
		}
		
		private void UpdateHeightParameter(Parameter parameter)
		{
			// Rebinding is skipped when the input has not been created yet.
			if(_heightParameter == null)
				return;

			_heightParameter.A(parameter);
		}
		
		private void UpdateThicknessParameter(Parameter parameter)
		{
			if(_thicknessParameter == null)
				return;

			_thicknessParameter.A(parameter);
		}

		private void UpdateEnabled(IChangeMessage message)
		{
			if (message is EnabledStateMessage args)
			{
				// Both rows follow the same flag from the message.
				UpdateThickness(args.A());
				UpdateHeight(args.A());
			}
		}
	}
}

/*
 * Builds a three-row dialog layout from a ProfileSelector, a retention toggle and a
 * ParameterPanel, and re-exposes their changes as its own events. The constructor creates the
 * selector and the panel first and subscribes private handlers to them; only then does it assemble
 * the layout grid, which reads both through their getters. Each handler forwards the child's value
 * to subscribers added through the Add/Remove methods. The three value handlers also store the
 * value through a parameter setter, and they do nothing while isUpdatingUi is set, which
 * SetToggleState does around a programmatic toggle fill.
 */
using System;
using System.Threading;
using App.Codes;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls;
using TFlex;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamDialogs
{
	public class BeamDialog
	{
		#region Fields

		/// <summary>
		/// Set only inside SetToggleState. While it is true, OnFirstValueChanged,
		/// OnSecondValueChanged and OnThirdValueChanged neither store nor forward values.
		/// </summary>
		private bool isUpdatingUi;

		/// <summary>
		/// Raised by both OnFillRetentionChanged and OnFillProfileChanged, with the source's sender
		/// passed through. That sender is the only thing that tells the two sources apart.
		/// </summary>
		private EventHandler<bool> activeChanged;

		private EventHandler<double> firstValueChanged;

		private EventHandler<double> secondValueChanged;

		private EventHandler<double> thirdValueChanged;

		private EventHandler<ServiceHolder> selectionChanged;

		private StaticTextControl retentionLabel;

		private SingleToggleButton toggleButton;

		private ParameterPanel parameterPanel;

		private ProfileSelector profileSelector;

		private GridControl layoutGrid;

		private Parameter widthParameter;

		private Parameter heightParameter;

		private Parameter depthParameter;

		#endregion



		/// <summary>
		/// Lock-free subscribe: reads the current delegate, builds a combined list, and publishes
		/// it with CompareExchange only if the field still holds what was read. If another thread
		/// changed the field in the meantime, CompareExchange returns the newer value and the loop
		/// retries with it, so no concurrent add or remove is lost. Every Add and Remove method
		/// here uses this pattern on its own field; this overload is picked by
		/// EventHandler&lt;bool&gt; and targets activeChanged.
		/// </summary>
		public void AddSelectionChanged(EventHandler<bool> handler)
		{
			var eventHandler = activeChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<bool>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activeChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Delegate.Remove drops the last matching occurrence of handler, and a handler that is not
		/// subscribed leaves the list unchanged. Removing the only handler leaves the field null,
		/// which the ?. invocations handle.
		/// </summary>
		public void RemoveSelectionChanged(EventHandler<bool> handler)
		{
			var eventHandler = activeChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<bool>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activeChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Has the same name as the bool overload but takes EventHandler&lt;double&gt;, so the
		/// delegate type is what selects firstValueChanged as the target.
		/// </summary>
		public void AddSelectionChanged(EventHandler<double> handler)
		{
			var eventHandler = firstValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref firstValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveSelectionChanged(EventHandler<double> handler)
		{
			var eventHandler = firstValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref firstValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Subscribes to secondValueChanged, which OnSecondValueChanged raises after storing the
		/// value.
		/// </summary>
		public void AddHeightChanged(EventHandler<double> handler)
		{
			var eventHandler = secondValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref secondValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveHeightChanged(EventHandler<double> handler)
		{
			var eventHandler = secondValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref secondValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Subscribes to thirdValueChanged, which OnThirdValueChanged raises after storing the
		/// value.
		/// </summary>
		public void AddDepthChanged(EventHandler<double> handler)
		{
			var eventHandler = thirdValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref thirdValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveDepthChanged(EventHandler<double> handler)
		{
			var eventHandler = thirdValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref thirdValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Subscribes to selectionChanged, which OnConnectionTypeChanged raises whenever the
		/// profile selector reports a connection type.
		/// </summary>
		public void AddSelectionChanged(EventHandler<ServiceHolder> handler)
		{
			var eventHandler = selectionChanged;
			EventHandler<ServiceHolder> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<ServiceHolder>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveSelectionChanged(EventHandler<ServiceHolder> handler)
		{
			var eventHandler = selectionChanged;
			EventHandler<ServiceHolder> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<ServiceHolder>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public SingleToggleButton GetToggleButton()
		{
			return toggleButton;
		}

		private void SetToggleButton(SingleToggleButton value)
		{
			toggleButton = value;
		}

		public ParameterPanel GetParameterPanel()
		{
			return parameterPanel;
		}

		private void SetParameterPanel(ParameterPanel value)
		{
			parameterPanel = value;
		}

		public ProfileSelector GetProfileSelector()
		{
			return profileSelector;
		}

		private void SetProfileSelector(ProfileSelector value)
		{
			profileSelector = value;
		}

		public GridControl GetLayoutGrid()
		{
			return layoutGrid;
		}

		private void SetLayoutGrid(GridControl value)
		{
			layoutGrid = value;
		}

		public Parameter GetWidthParameter()
		{
			return widthParameter;
		}

		public void SetWidthParameter(Parameter value)
		{
			widthParameter = value;
		}

		public Parameter GetHeightParameter()
		{
			return heightParameter;
		}

		public void SetHeightParameter(Parameter value)
		{
			heightParameter = value;
		}

		public Parameter GetDepthParameter()
		{
			return depthParameter;
		}

		public void SetDepthParameter(Parameter value)
		{
			depthParameter = value;
		}

		/// <summary>
		/// The two Create calls must come first, because the layout steps below dereference
		/// GetProfileSelector() and GetParameterPanel(). Both are null until those calls assign
		/// them.
		/// </summary>
		public BeamDialog()
		{
			CreateFillPropertiesControlBuilder();
			CreateFillProfileProperties();
			SetLayoutGrid(new GridControl());
			// Three rows and one column. Row 0 holds the connection-type selector, row 1 the
			// retention label and toggle, and row 2 the parameter rows.
			GetLayoutGrid().SetDimensions(3, 1);
			GetLayoutGrid().SetControl(0, 0, GetProfileSelector().GetSelectorGrid());
			GetLayoutGrid().SetControl(1, 0, CreateFillRetentionControls());
			GetLayoutGrid().SetControl(2, 0, GetParameterPanel().GetRowGrid());
		}

		/// <summary>
		/// Builds row 1 of the layout: a two-row grid with the label above the toggle. The toggle
		/// is hosted through WPFWindow inside a NativeControl named with a fresh GUID string, so
		/// each dialog instance gets its own name for it.
		/// </summary>
		private GridControl CreateFillRetentionControls()
		{
			retentionLabel = new StaticTextControl
			{
				Text = ResourceStrings.GetResourceText3()
			};
			SetToggleButton(new SingleToggleButton());
			// Subscribed before the toggle is placed in the grid, so every toggle change reaches
			// activeChanged through OnFillRetentionChanged. That handler does not check
			// isUpdatingUi.
			GetToggleButton().ValueChanged += OnFillRetentionChanged;
			var gridControl = new GridControl();
			gridControl.SetDimensions(2, 1);
			gridControl.SetControl(0, 0, retentionLabel);
			gridControl.SetControl(1, 0, new NativeControl(Guid.NewGuid().ToString(),
				new WPFWindow(GetToggleButton())));
			return gridControl;
		}

		private void CreateFillProfileProperties()
		{
			SetParameterPanel(new ParameterPanel());
			// The explicit delegate types select the AddActiveChanged overload: the bool handler
			// goes to the panel's activeChanged and the double handler to its firstValueChanged.
			GetParameterPanel().AddActiveChanged(new EventHandler<bool>(OnFillProfileChanged));
			GetParameterPanel().AddActiveChanged(new EventHandler<double>(OnFirstValueChanged));
			GetParameterPanel().AddSecondValueChanged(OnSecondValueChanged);
			GetParameterPanel().AddThirdValueChanged(OnThirdValueChanged);
		}

		private void CreateFillPropertiesControlBuilder()
		{
			SetProfileSelector(new ProfileSelector());
			GetProfileSelector().AddSelectionChanged(OnConnectionTypeChanged);
		}

		/// <summary>
		/// Does nothing while isUpdatingUi is set. Otherwise it stores the value first and then
		/// forwards it with the original sender, so subscribers already see the stored parameter
		/// updated.
		/// </summary>
		private void OnThirdValueChanged(object value, double d)
		{
			if (!isUpdatingUi)
			{
				SetHeightParameter(d);
				thirdValueChanged?.Invoke(value, d);
			}
		}

		private void OnSecondValueChanged(object value, double d)
		{
			if (!isUpdatingUi)
			{
				SetWidthParameter(d);
				secondValueChanged?.Invoke(value, d);
			}
		}

		private void OnFirstValueChanged(object value, double d)
		{
			if (!isUpdatingUi)
			{
				SetDepthParameter(d);
				firstValueChanged?.Invoke(value, d);
			}
		}

		/// <summary>
		/// Sets isUpdatingUi to isFilling for the duration of the Fill call. With isFilling true,
		/// any value change that Fill causes synchronously is neither stored nor forwarded by the
		/// three value handlers. Afterwards the flag is reset to false, not restored to its earlier
		/// value.
		/// </summary>
		public void SetToggleState(bool isFillRetention, bool isFilling)
		{
			isUpdatingUi = isFilling;
			GetToggleButton().Fill(isFillRetention);
			isUpdatingUi = false;
		}

		private void OnFillRetentionChanged(object value, bool b)
		{
			activeChanged?.Invoke(value, b);
		}

		private void OnFillProfileChanged(object value, bool b)
		{
			activeChanged?.Invoke(value, b);
		}

		/// <summary>
		/// Passes on the ServiceHolder that ProfileSelector built, together with its sender,
		/// without adding anything.
		/// </summary>
		private void OnConnectionTypeChanged(object value, ServiceHolder t)
		{
			selectionChanged?.Invoke(value, t);
		}
	}
}

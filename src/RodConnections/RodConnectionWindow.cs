/*
 * Builds a smaller properties window with two pages. The first holds a single selection list for
 * connection ends; the second holds a model handle and a RodConnectionDialog built with the
 * owner's Width. Picks the selector accepts are stored as grouped records in the owner, and the
 * selector's three events are re-raised to handlers registered through the AddItemChangedHandler
 * overloads. When the owner reports a caption change, the dialog is refreshed unless Suppressed is
 * set.
 */
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using System;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using A;
using a;
using c;
using H;
using J;
using m;
using h;
using ParameterDialogs;
using RodConnectionCommands;
using NLog;

namespace RodConnections
{
	public class RodConnectionWindow : PropertiesWindow
	{
		private ControlsWindowForm _propertiesPagePrimaryElements;
		private ControlsWindowForm _propertiesPageAdditionalElements;
		private IconMenuItem _primaryElementsSelector;
		private RodConnectionDialog _parametersDialog;
		private ModelHandle _modelHandle;

		protected readonly ServiceContainer Session;
		protected readonly ILogger Logger;
		protected readonly RodViewModelBase Owner;
		/// <summary>
		/// While this is true, caption changes from the owner do not refresh the parameter dialog.
		/// Nothing in this class sets it.
		/// </summary>
		protected bool Suppressed = false;

		private EventHandler _valueChanged;
		private EventHandler<SelectionChangedEventArgs> _primaryElementsSelectionChanged;
		private EventHandler<DetailsEventArgs> _rodConnectionSelected;

		/// <summary>
		/// Owner is assigned only from the NotifyingFlag constructor argument, so this cast returns
		/// that same object.
		/// </summary>
		private NotifyingFlag _InstrumentsAsIWithPropertiesPage => Owner as NotifyingFlag;

		private ISelectionHost<ModelObject[]> PrimarySelector => (ISelectionHost<ModelObject[]>)_primaryElementsSelector;

		public RodConnectionWindow(ServiceContainer session, ILogger logger, NotifyingFlag owner)
		{
			Session = session;
			Logger = logger;
			Owner = owner;
			// Pages and controls must exist before AttachForms places them. Events are attached
			// last, after Owner is set, because the caption subscription goes through Owner.
			InitializePropertiesPage();
			InitializeControls();
			AttachForms();
			AppendForms();
			SubscribeToEvents();
		}

		/// <summary>
		/// Подписывается на события.
		/// </summary>
		private void SubscribeToEvents()
		{
			PrimarySelector.A(new EventHandler<DetailsEventArgs>(OnRodConnectionSelected));
			PrimarySelector.A(new EventHandler<SelectionChangedEventArgs>(OnPrimaryElementsSelectionChanged));
			PrimarySelector.A(new EventHandler<ChangeEventArgs>(OnValueChanged));
			// The owner's caption-change notification is the only thing in this class that
			// refreshes the dialog.
			_InstrumentsAsIWithPropertiesPage.AddCaptionChanged(new EventHandler(ValueChanged));
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			if (Suppressed)
			{
				return;
			}
			_parametersDialog?.RefreshUi();
		}

		/// <summary>
		/// Инициализирует контролы
		/// </summary>
		private void InitializeControls()
		{
			InitializePrimaryElementsSelector();
			InitializeParametersDialog();
			InitializeModelHandle();
		}

		private void InitializeModelHandle()
		{
			_modelHandle = new ModelHandle(ApplicationHost.amq, string.Empty, Array.Empty<ControlItem>());
		}

		/// <summary>
		/// Инициализирует выбор примарисоединения.
		/// </summary>
		private void InitializePrimaryElementsSelector()
		{
			_primaryElementsSelector = new IconMenuItem(UiStrings.StringResource03, null, true, 0d);
		}

		private void InitializeParametersDialog()
		{
			// The owner's Width is read once, here, when the dialog is built.
			_parametersDialog = new RodConnectionDialog(_InstrumentsAsIWithPropertiesPage.Width, true);
		}

		/// <summary>
		/// Прикрепляет элементы управления к соответствующим вкладкам
		/// </summary>
		private void AttachForms()
		{
			// The first page gets the selector's control; the second gets the model handle and the
			// dialog grid.
			_propertiesPagePrimaryElements.Controls.Add(PrimarySelector.a());

			_propertiesPageAdditionalElements.Controls.Add(_modelHandle.A());
			_propertiesPageAdditionalElements.Controls.Add(_parametersDialog.MainGrid);
		}

		private void AppendForms()
		{
			AppendForm(_propertiesPagePrimaryElements);
			AppendForm(_propertiesPageAdditionalElements);
		}

		/// <summary>
		/// Инициализирует вкладки
		/// </summary>
		private void InitializePropertiesPage()
		{
			_propertiesPagePrimaryElements = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource13
			};

			_propertiesPageAdditionalElements = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource12
			};
		}

		/// <summary>
		/// Each overload keeps its own delegate field, chosen by the handler's delegate type. A
		/// handler added twice is invoked twice, and removing it once drops one copy.
		/// </summary>
		public void AddItemChangedHandler(EventHandler handler)
		{
			_valueChanged += handler;
		}

		public void RemoveItemChangedHandler(EventHandler handler)
		{
			_valueChanged -= handler;
		}

		public void AddItemChangedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_primaryElementsSelectionChanged += handler;
		}

		public void RemoveItemChangedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_primaryElementsSelectionChanged -= handler;
		}

		public void AddItemChangedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_rodConnectionSelected += handler;
		}

		public void RemoveItemChangedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_rodConnectionSelected -= handler;
		}

		public void RecordConnection(ConnectionEnd connectionEnd, ModelObject joint, ModelFace face)
		{
			// A connection end becomes a record only if the selector accepts it. If Records() is
			// null, the pick is not stored.
			if (PrimarySelector.A(ModelObjectConverter.A((ModelObject)connectionEnd.l())))
			{
				_InstrumentsAsIWithPropertiesPage.Records()?.Add(new RodConnectionGroupedRecord(connectionEnd, joint, face));
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The base window is disposed first, then the handle created in InitializeModelHandle.
			_modelHandle.Dispose();
		}

		/// <summary>
		/// Вызывает событие выбора соединения
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="e">Аргументы события</param>
		private void OnRodConnectionSelected(object sender, DetailsEventArgs e)
		{
			_rodConnectionSelected?.Invoke(sender, e);
		}

		private void OnPrimaryElementsSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			_primaryElementsSelectionChanged?.Invoke(sender, e);
		}

		private void OnValueChanged(object sender, ChangeEventArgs e)
		{
			// ChangeEventArgs is passed through a plain EventHandler, so subscribers receive it as
			// EventArgs.
			_valueChanged?.Invoke(sender, e);
		}
	}
}

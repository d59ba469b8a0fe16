/*
 * Presents six AngleParameter controls in one window, one per grid row, and keeps them in step
 * with the object returned by m_uParameters.GetParameters().c(). Init builds each control from a
 * pair of values read from that object. It registers two callbacks through the control's A and B
 * methods and subscribes to its AngleChanged event. Edits come back through the Handle* methods,
 * which write into the same object, set flags on it to true and raise Changed. Each B callback is
 * forwarded to a public event of its own. LoadValues pushes the stored values into the controls,
 * and RefreshAll runs it with the controls suspended.
 */
using App.Fragments.Railings;
using System;
using App.Naming;
using App.Text.Railings;
using Localization;
using StringTable = App.Text.Railings.StringTable;

namespace App.Fragments
{
    using Resources2 = global::Localization.Resources2;
	/// <summary>
	/// Besides the suspended flag, the panel only holds the window, the grid and the six controls;
	/// every edited value is written into the builder passed to the constructor or to Document.
	/// </summary>
	public class ParameterGridPanel
	{
		/// <summary>
		/// Form with controls
		/// </summary>
		private TFlex.Dialogs.ControlsWindowForm m_controlWnd;

		/// <summary>
		/// Grid with controls
		/// </summary>
		private TFlex.Dialogs.GridControl m_controlCanvas;

		/// <summary>
		/// Suspended state
		/// </summary>
		private bool m_bSuspended;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uClosedProfileControl;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uOpenedProfileControl;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uClosedProfileBaseControl;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uOpenedProfileTopControl;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uClosedProfileTopControl;

		/// <summary>
		/// Parameter control
		/// </summary>
		private AngleParameter m_uOpenedProfileBaseControl;

		/// <summary>
		/// Параметры
		/// </summary>
		private ConnectorFragmentBuilder m_uParameters;

		/// <summary>
		/// Raised by all twelve value handlers after they have written into the builder, with the
		/// sender and arguments they received passed on unchanged.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Applied, Reset, Refreshed, Committed, Validated and Closed are each fed by one control's
		/// B callback: the closed, opened, closed base, opened top, closed top and opened base
		/// controls respectively.
		/// </summary>
		public event EventHandler Applied;

		public event EventHandler Reset;

		public event EventHandler Refreshed;

		public event EventHandler Committed;

		public event EventHandler Validated;

		public event EventHandler Closed;

		// The properties window's names of the subscriptions.
		public void AddChanged(EventHandler handler) => Changed += handler;
		/// <summary>
		/// Each Add method only subscribes; a handler stays attached until it is removed through
		/// the event itself.
		/// </summary>
		public void AddApplied(EventHandler handler) => Applied += handler;
		public void AddReset(EventHandler handler) => Reset += handler;
		public void AddRefreshed(EventHandler handler) => Refreshed += handler;
		public void AddCommitted(EventHandler handler) => Committed += handler;
		public void AddValidated(EventHandler handler) => Validated += handler;
		public void AddClosed(EventHandler handler) => Closed += handler;

		/// <summary>
		/// Параметры
		/// </summary>
		public ConnectorFragmentBuilder Document
		{
			get { return m_uParameters; }
			// Replacing the builder reloads every control from it at once, without suspending them
			// as RefreshAll does; assigning null leaves the controls showing their previous values
			// because LoadValues returns early.
			set
			{
				m_uParameters = value;
				LoadValues();
			}
		}

		/// <summary>
		/// Form with controls
		/// </summary>
		public TFlex.Dialogs.ControlsWindowForm Window
		{
			get { return m_controlWnd; }
			// Replacing the window does not move the grid into it; Init added the grid only to the
			// window it created.
			set { m_controlWnd = value; }
		}

		/// <summary>
		/// Доступность для управления
		/// </summary>
		public bool SetControlsEnabled
		{
			// Write-only: the flag is passed to the A method of all six controls and is not stored
			// here, so it cannot be read back.
			set
			{
				m_uClosedProfileControl.A(value);
				m_uOpenedProfileControl.A(value);
				m_uClosedProfileBaseControl.A(value);
				m_uOpenedProfileTopControl.A(value);
				m_uClosedProfileTopControl.A(value);
				m_uOpenedProfileBaseControl.A(value);
			}
		}

		/// <summary>
		/// Grid with controls
		/// </summary>
		public TFlex.Dialogs.GridControl Grid
		{
			get { return m_controlCanvas; }
			// Assigning a different grid neither detaches the six controls from the grid Init
			// built nor adds the new grid to the window.
			set { m_controlCanvas = value; }
		}

		/// <summary>
		/// Suspended state
		/// </summary>
		public bool Suspended
		{
			get { return m_bSuspended; }
			set
			{
				// The same steps as SetSuspended: the field is stored first, then the flag goes to
				// the B method of each of the six controls.
				m_bSuspended = value;
				m_uClosedProfileControl.B(value);
				m_uOpenedProfileControl.B(value);
				m_uClosedProfileBaseControl.B(value);
				m_uOpenedProfileTopControl.B(value);
				m_uClosedProfileTopControl.B(value);
				m_uOpenedProfileBaseControl.B(value);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ParameterGridPanel(ConnectorFragmentBuilder uParameters)
		{
			// The builder must be stored before Init runs, because Init reads the initial angles
			// from it without checking for null.
			m_uParameters = uParameters;
			Init();
		}

		/// <summary>
		/// Initialization
		/// </summary>
		private void Init()
		{
			m_controlWnd = new TFlex.Dialogs.ControlsWindowForm();
			m_controlWnd.Caption = Resources2.eK();

			// Six rows and one column, one row for each control placed below.
			m_controlCanvas = new TFlex.Dialogs.GridControl(StringTable.GetString469(), 6, 1);
			// Each control is built from two values of the c() object (here cME and j()) plus a
			// caption; A receives the value handler, B the event forwarder, and AngleChanged the
			// handler that stores Angle.
			m_uClosedProfileControl = new AngleParameter(m_uParameters.GetParameters().c().cME, m_uParameters.GetParameters().c().j(), Resources2.Eu());
			m_uClosedProfileControl.A(HandleClosedProfileParameterChanged);
			m_uClosedProfileControl.B(HandleApplied);
			m_uClosedProfileControl.AngleChanged += HandleClosedProfileParameterChangedInterface;
			m_uOpenedProfileControl = new AngleParameter(m_uParameters.GetParameters().c().cMF, m_uParameters.GetParameters().c().k(), Resources2.EU());
			m_uOpenedProfileControl.A(HandleOpenedProfileParameterChanged);
			m_uOpenedProfileControl.B(HandleReset);
			m_uOpenedProfileControl.AngleChanged += HandleOpenedProfileParameterChangedInterface;

			m_uClosedProfileBaseControl = new AngleParameter(m_uParameters.GetParameters().c().cMe, m_uParameters.GetParameters().c().K(), Resources2.dv());
			m_uClosedProfileBaseControl.A(HandleClosedProfileBaseParameterChanged);
			m_uClosedProfileBaseControl.B(HandleRefreshed);
			m_uClosedProfileBaseControl.AngleChanged += HandleClosedProfileBaseParameterChangedInterface;

			m_uOpenedProfileTopControl = new AngleParameter(m_uParameters.GetParameters().c().cMf, m_uParameters.GetParameters().c().L(), Resources2.eA());
			m_uOpenedProfileTopControl.A(HandleOpenedProfileTopParameterChanged);
			m_uOpenedProfileTopControl.B(HandleCommitted);
			m_uOpenedProfileTopControl.AngleChanged += HandleOpenedProfileTopParameterChangedInterface;
			m_uClosedProfileTopControl = new AngleParameter(m_uParameters.GetParameters().c().cMG, m_uParameters.GetParameters().c().l(), Resources2.eq());
			m_uClosedProfileTopControl.A(HandleClosedProfileTopParameterChanged);
			m_uClosedProfileTopControl.B(HandleValidated);
			m_uClosedProfileTopControl.AngleChanged += HandleClosedProfileTopParameterChangedInterface;
			m_uOpenedProfileBaseControl = new AngleParameter(m_uParameters.GetParameters().c().cMg, m_uParameters.GetParameters().c().M(), Resources2.eu());
			m_uOpenedProfileBaseControl.A(HandleOpenedProfileBaseParameterChanged);
			m_uOpenedProfileBaseControl.B(HandleClosed);
			m_uOpenedProfileBaseControl.AngleChanged += HandleOpenedProfileBaseParameterChangedInterface;

			// Grid order differs from creation order: rows 0 to 5 hold the closed, closed base,
			// opened, opened top, closed top and opened base controls.
			m_controlCanvas.SetControl(0, 0, m_uClosedProfileControl.RootGrid);
			m_controlCanvas.SetControl(1, 0, m_uClosedProfileBaseControl.RootGrid);
			m_controlCanvas.SetControl(2, 0, m_uOpenedProfileControl.RootGrid);
			m_controlCanvas.SetControl(3, 0, m_uOpenedProfileTopControl.RootGrid);
			m_controlCanvas.SetControl(4, 0, m_uClosedProfileTopControl.RootGrid);
			m_controlCanvas.SetControl(5, 0, m_uOpenedProfileBaseControl.RootGrid);
			// Only here is the grid added to a window, so the window Window returns shows the
			// controls from construction on.
			m_controlWnd.Controls.Add(m_controlCanvas);
		}

		/// <summary>
		/// Answers AngleChanged: stores the control's Angle through the setter A and sets cMH, one
		/// of the three flags that LoadValues later hands back to this control.
		/// </summary>
		private void HandleClosedProfileParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().A(m_uClosedProfileControl.Angle);
			m_uParameters.GetParameters().c().cMH = true;
			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// The five handlers below follow the same pattern with their own setter and flag: opened
		/// uses B and cMI, closed base a and cMh, opened top b and cMi, closed top C and cMJ,
		/// opened base c and cMj.
		/// </summary>
		private void HandleOpenedProfileParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().B(m_uOpenedProfileControl.Angle);
			m_uParameters.GetParameters().c().cMI = true;
			if (Changed != null)
				Changed(sender, e);
		}

		private void HandleClosedProfileBaseParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().a(m_uClosedProfileBaseControl.Angle);
			m_uParameters.GetParameters().c().cMh = true;
			if (Changed != null)
				Changed(sender, e);
		}

		private void HandleOpenedProfileTopParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().b(m_uOpenedProfileTopControl.Angle);
			m_uParameters.GetParameters().c().cMi = true;
			if (Changed != null)
				Changed(sender, e);
		}

		private void HandleClosedProfileTopParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().C(m_uClosedProfileTopControl.Angle);
			m_uParameters.GetParameters().c().cMJ = true;
			if (Changed != null)
				Changed(sender, e);
		}

		private void HandleOpenedProfileBaseParameterChangedInterface(object sender, EventArgs e)
		{
			// Сохранение значения
			m_uParameters.GetParameters().c().c(m_uOpenedProfileBaseControl.Angle);
			m_uParameters.GetParameters().c().cMj = true;
			if (Changed != null)
				Changed(sender, e);
		}

		#region Interface

		/// <summary>
		/// Callback registered through A. Unlike the AngleChanged handlers, it copies two values
		/// out of the control: A() goes into cMg, the field the control was built from, and a()
		/// goes through the setter c. It then sets cMm and cMp, which LoadValues passes back to
		/// this control.
		/// </summary>
		private void HandleOpenedProfileBaseParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cMg = m_uOpenedProfileBaseControl.A();
			m_uParameters.GetParameters().c().c(m_uOpenedProfileBaseControl.a());
			m_uParameters.GetParameters().c().cMm = true;
			m_uParameters.GetParameters().c().cMp = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Same pattern for the closed top control: cMG and the setter C, with flags cMM and cMP.
		/// </summary>
		private void HandleClosedProfileTopParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cMG = m_uClosedProfileTopControl.A();
			m_uParameters.GetParameters().c().C(m_uClosedProfileTopControl.a());
			m_uParameters.GetParameters().c().cMM = true;
			m_uParameters.GetParameters().c().cMP = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Same pattern for the opened top control: cMf and the setter b, with flags cMl and cMo.
		/// </summary>
		private void HandleOpenedProfileTopParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cMf = m_uOpenedProfileTopControl.A();
			m_uParameters.GetParameters().c().b(m_uOpenedProfileTopControl.a());
			m_uParameters.GetParameters().c().cMl = true;
			m_uParameters.GetParameters().c().cMo = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Same pattern for the closed base control: cMe and the setter a, with flags cMk and cMn.
		/// </summary>
		private void HandleClosedProfileBaseParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cMe = m_uClosedProfileBaseControl.A();
			m_uParameters.GetParameters().c().a(m_uClosedProfileBaseControl.a());
			m_uParameters.GetParameters().c().cMk = true;
			m_uParameters.GetParameters().c().cMn = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Same pattern for the opened control: cMF and the setter B, with flags cML and cMO.
		/// </summary>
		private void HandleOpenedProfileParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cMF = m_uOpenedProfileControl.A();
			m_uParameters.GetParameters().c().B(m_uOpenedProfileControl.a());
			m_uParameters.GetParameters().c().cML = true;
			m_uParameters.GetParameters().c().cMO = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Same pattern for the closed control: cME and the setter A, with flags cMK and cMN.
		/// </summary>
		private void HandleClosedProfileParameterChanged(object sender, EventArgs e)
		{
			m_uParameters.GetParameters().c().cME = m_uClosedProfileControl.A();
			m_uParameters.GetParameters().c().A(m_uClosedProfileControl.a());
			m_uParameters.GetParameters().c().cMK = true;
			m_uParameters.GetParameters().c().cMN = true;

			if (Changed != null)
				Changed(sender, e);
		}

		/// <summary>
		/// Forwarders for the B callbacks: each raises its public event with the control's sender
		/// and arguments, and does nothing while nobody has subscribed.
		/// </summary>
		private void HandleApplied(object sender, EventArgs e)
		{
			if (Applied != null)
				Applied(sender, e);
		}

		private void HandleReset(object sender, EventArgs e)
		{
			if (Reset != null)
				Reset(sender, e);
		}

		private void HandleRefreshed(object sender, EventArgs e)
		{
			if (Refreshed != null)
				Refreshed(sender, e);
		}

		private void HandleValidated(object sender, EventArgs e)
		{
			if (Validated != null)
				Validated(sender, e);
		}

		private void HandleCommitted(object sender, EventArgs e)
		{
			if (Committed != null)
				Committed(sender, e);
		}

		private void HandleClosed(object sender, EventArgs e)
		{
			if (Closed != null)
				Closed(sender, e);
		}

		#endregion

		/// <summary>
		/// Обновить значения
		/// </summary>
		internal void RefreshAll()
		{
			// Remembers the caller's state so it can be restored: an unsuspended panel is
			// suspended only while LoadValues runs and ends unsuspended again, while a suspended
			// panel stays suspended.
			bool bSuspended = m_bSuspended;
			SetSuspended(true);
			LoadValues();
			SetSuspended(bSuspended);
		}

		/// <summary>
		/// Взять значения из параметров
		/// </summary>
		private void LoadValues()
		{
			// With no builder nothing is loaded, and the controls keep whatever they showed
			// before.
			if (m_uParameters == null)
				return;

			// Each control receives six values: the two it was built from, a getter result, and
			// its three flags, with the first A-callback flag first, the AngleChanged flag second
			// and the other A-callback flag last.
			m_uClosedProfileControl.A(
				m_uParameters.GetParameters().c().cME,
				m_uParameters.GetParameters().c().j(),
				m_uParameters.GetParameters().c().A(),
				m_uParameters.GetParameters().c().cMK,
				m_uParameters.GetParameters().c().cMH,
				m_uParameters.GetParameters().c().cMN
			);
			m_uOpenedProfileControl.A(
				m_uParameters.GetParameters().c().cMF,
				m_uParameters.GetParameters().c().k(),
				m_uParameters.GetParameters().c().b(),
				m_uParameters.GetParameters().c().cML,
				m_uParameters.GetParameters().c().cMI,
				m_uParameters.GetParameters().c().cMO
			);
			m_uClosedProfileBaseControl.A(
				m_uParameters.GetParameters().c().cMe,
				m_uParameters.GetParameters().c().K(),
				m_uParameters.GetParameters().c().B(),
				m_uParameters.GetParameters().c().cMk,
				m_uParameters.GetParameters().c().cMh,
				m_uParameters.GetParameters().c().cMn
			);
			m_uOpenedProfileTopControl.A(
				m_uParameters.GetParameters().c().cMf,
				m_uParameters.GetParameters().c().L(),
				m_uParameters.GetParameters().c().C(),
				m_uParameters.GetParameters().c().cMl,
				m_uParameters.GetParameters().c().cMi,
				m_uParameters.GetParameters().c().cMo
			);
			m_uClosedProfileTopControl.A(
				m_uParameters.GetParameters().c().cMG,
				m_uParameters.GetParameters().c().l(),
				m_uParameters.GetParameters().c().c(),
				m_uParameters.GetParameters().c().cMM,
				m_uParameters.GetParameters().c().cMJ,
				m_uParameters.GetParameters().c().cMP
			);
			m_uOpenedProfileBaseControl.A(
				m_uParameters.GetParameters().c().cMg,
				m_uParameters.GetParameters().c().M(),
				m_uParameters.GetParameters().c().D(),
				m_uParameters.GetParameters().c().cMm,
				m_uParameters.GetParameters().c().cMj,
				m_uParameters.GetParameters().c().cMp
			);
		}

		/// <summary>
		/// Called only from RefreshAll; it changes the field and the six controls exactly as the
		/// Suspended setter does.
		/// </summary>
		private void SetSuspended(bool bSuspended)
		{
			m_bSuspended = bSuspended;
			m_uClosedProfileControl.B(bSuspended);
			m_uOpenedProfileControl.B(bSuspended);
			m_uClosedProfileBaseControl.B(bSuspended);
			m_uOpenedProfileTopControl.B(bSuspended);
			m_uClosedProfileTopControl.B(bSuspended);
			m_uOpenedProfileBaseControl.B(bSuspended);
		}

		internal void ApplyDocumentValues()
		{
			// Six flags are derived from the current builder, and each is passed to one control's
			// A method in field order rather than grid order.
			VisibilityFlags flags = BendLineBuilder.ToSegmentOptions(m_uParameters);
			m_uClosedProfileControl.A(flags.GetShowGrid());
			m_uOpenedProfileControl.A(flags.GetSnapToGrid());
			m_uClosedProfileBaseControl.A(flags.GetShowAxes());
			m_uOpenedProfileTopControl.A(flags.GetSnapToAxes());
			m_uClosedProfileTopControl.A(flags.GetLockX());
			m_uOpenedProfileBaseControl.A(flags.GetLockY());
		}

		/// <summary>
		/// SetFirstValue to SetSixthValue follow field order (closed, opened, closed base, opened
		/// top, closed top, opened base), so the third targets grid row 1 and the second targets
		/// row 2; each passes true as the second argument.
		/// </summary>
		internal void SetFirstValue(J.ParameterValue uProfile)
		{
			m_uClosedProfileControl.A(uProfile, true);
		}

		internal void SetSecondValue(J.ParameterValue uProfile)
		{
			m_uOpenedProfileControl.A(uProfile, true);
		}

		internal void SetThirdValue(J.ParameterValue uProfile)
		{
			m_uClosedProfileBaseControl.A(uProfile, true);
		}

		internal void SetFourthValue(J.ParameterValue uProfile)
		{
			m_uOpenedProfileTopControl.A(uProfile, true);
		}

		internal void SetFifthValue(J.ParameterValue uProfile)
		{
			m_uClosedProfileTopControl.A(uProfile, true);
		}

		internal void SetSixthValue(J.ParameterValue uProfile)
		{
			m_uOpenedProfileBaseControl.A(uProfile, true);
		}
	}
}

/*
 * Shows a window with a two-row grid that holds a check-state panel and a ParameterEditor2, both
 * filled from values that m_uParameters.GetParameters() yields through E() and D(). Changes from
 * either control end in HandleParameterChanged, which raises Changed. The Document setter pushes
 * the E() and D() values to both controls again, while RefreshChildren pushes only the D() values
 * and then refreshes and commits. ActivateChildren calls the controls' preview methods, and
 * DeactivateChildren refreshes the check states and commits the editor.
 */
using System;
using App.Text.Railings;
using Localization;
using StringTable = App.Text.Railings.StringTable;

namespace App.Fragments
{
    using Resources2 = global::Localization.Resources2;
	public class ViewOptionsPanel
	{
		/// <summary>
		/// Form with controls
		/// </summary>
		private TFlex.Dialogs.ControlsWindowForm m_controlWnd;

		private ParameterDialogs.CheckStatePanel m_uStepConstraintRateForCompareControl;

		private ParameterDialogs.ParameterEditor2 m_uStepConstraintRateForCompareLastStepControl;

		/// <summary>
		/// Grid with controls
		/// </summary>
		private TFlex.Dialogs.GridControl m_controlCanvas;

		/// <summary>
		/// Параметры
		/// </summary>
		private ConnectorFragmentBuilder m_uParameters;

		/// <summary>
		/// Изменения
		/// </summary>
		public event EventHandler Changed;

		/// <summary>The properties window's name of the subscription.</summary>
		public void AddChanged(EventHandler handler) => Changed += handler;

		/// <summary>
		/// Параметры
		/// </summary>
		public ConnectorFragmentBuilder Document
		{
			get { return m_uParameters; }
			set
			{
				m_uParameters = value;
				// Mirrors Init: the panel gets E().B() and then D().J() and D().L() through A, and
				// the editor gets E().A() as State plus the same two D() values as Mode and Kind;
				// unlike RefreshChildren, no refresh or commit follows.
				m_uStepConstraintRateForCompareControl.A(
					m_uParameters.GetParameters().E().B()
				);
				m_uStepConstraintRateForCompareControl.A(
					m_uParameters.GetParameters().D().J()
				);
				m_uStepConstraintRateForCompareControl.A(
					m_uParameters.GetParameters().D().L()
				);

				m_uStepConstraintRateForCompareLastStepControl.State =
					m_uParameters.GetParameters().E().A();
				m_uStepConstraintRateForCompareLastStepControl.Mode =
					m_uParameters.GetParameters().D().J();
				m_uStepConstraintRateForCompareLastStepControl.Kind =
					m_uParameters.GetParameters().D().L();
			}
		}


		/// <summary>
		/// Form with controls
		/// </summary>
		public TFlex.Dialogs.ControlsWindowForm Window
		{
			get { return m_controlWnd; }
			set { m_controlWnd = value; }
		}

		public bool Visible
		{
			// Forwards straight to whichever window is currently set.
			get { return m_controlWnd.Visible; }
			set { m_controlWnd.Visible = value; }
		}


		/// <summary>
		/// Grid with controls
		/// </summary>
		public TFlex.Dialogs.GridControl Grid
		{
			get { return m_controlCanvas; }
			set { m_controlCanvas = value; }
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public ViewOptionsPanel(ConnectorFragmentBuilder uParameters)
		{
			// Stored before Init, which reads from it to build both controls.
			m_uParameters = uParameters;

			Init();
		}

		/// <summary>
		/// Initialization
		/// </summary>
		private void Init()
		{
			m_controlWnd = new TFlex.Dialogs.ControlsWindowForm();
			m_controlWnd.Caption = Resources2.HG();

			m_uStepConstraintRateForCompareControl = new ParameterDialogs.CheckStatePanel(
				m_uParameters.GetParameters().E().B()
			);
			m_uStepConstraintRateForCompareControl.A(
				m_uParameters.GetParameters().D().J()
			);
			m_uStepConstraintRateForCompareControl.A(
				m_uParameters.GetParameters().D().L()
			);
			// The panel takes its handler through a Changed method and the editor through an
			// event, but both lead to the same handler.
			m_uStepConstraintRateForCompareControl.Changed(HandleParameterChanged);

			m_uStepConstraintRateForCompareLastStepControl = new ParameterDialogs.ParameterEditor2(
				m_uParameters.GetParameters().E().A()
			);
			m_uStepConstraintRateForCompareLastStepControl.Mode =
				m_uParameters.GetParameters().D().J();
			m_uStepConstraintRateForCompareLastStepControl.Kind =
				m_uParameters.GetParameters().D().L();
			m_uStepConstraintRateForCompareLastStepControl.Changed += HandleParameterChanged;

			// Two rows and one column: the panel in row 0, the editor in row 1.
			m_controlCanvas = new TFlex.Dialogs.GridControl(StringTable.GetString336(), 2, 1);
			m_controlCanvas.SetControl(0, 0, m_uStepConstraintRateForCompareControl.RootGrid());
			m_controlCanvas.SetControl(1, 0, m_uStepConstraintRateForCompareLastStepControl.Layout);
			m_controlWnd.Controls.Add(m_controlCanvas);
		}

		/// <summary>
		/// Handle a change of a parameter in the GUI
		/// </summary>
		private void HandleParameterChanged(object sender, EventArgs e)
		{
			// Passes on the child's sender, so subscribers see the control that changed rather
			// than this panel.
			if (Changed != null)
				Changed(sender, e);
		}

		internal void ActivateChildren()
		{
			m_uStepConstraintRateForCompareControl.ReleasePreview();
			m_uStepConstraintRateForCompareLastStepControl.DisposePreview();
		}

		/// <summary>
		/// Обновить значения
		/// </summary>
		internal void DeactivateChildren()
		{
			// Refreshes the panel's check states and commits the editor without reloading values;
			// RefreshChildren does the same after re-reading D().
			m_uStepConstraintRateForCompareControl.RefreshCheckStates();
			m_uStepConstraintRateForCompareLastStepControl.Commit();
		}

		public void RefreshChildren()
		{
			// E() values are not re-read here; only D().J() and D().L() are pushed again before
			// the refresh and the commit.
			m_uStepConstraintRateForCompareControl.A(
				m_uParameters.GetParameters().D().J()
			);
			m_uStepConstraintRateForCompareControl.A(
				m_uParameters.GetParameters().D().L()
			);
			m_uStepConstraintRateForCompareControl.RefreshCheckStates();
			m_uStepConstraintRateForCompareLastStepControl.Mode =
				m_uParameters.GetParameters().D().J();
			m_uStepConstraintRateForCompareLastStepControl.Kind =
				m_uParameters.GetParameters().D().L();
			m_uStepConstraintRateForCompareLastStepControl.Commit();
		}
	}
}

/*
 * Hosts a WPF point-fixation selector inside a one-cell dialog grid and re-raises its selection
 * event as PointFixationSelected. RootGrid is the control to place in a dialog. SetEnabled and
 * ApplyPointFixation drive the embedded control directly.
 */
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui;
using System;
using TFlex.Dialogs;

namespace Measurement
{
    public class PointFixationPanel
    {
        private SelectPointFixationControl fixationControl;

        public GridControl RootGrid { get; private set; }

        public event EventHandler<PointFixationArgs> PointFixationSelected;

        /// <summary>
        /// Chains to the parameterless constructor first, so the embedded control exists before the
        /// points are passed to it.
        /// </summary>
        public PointFixationPanel(D.FixationPoint[] points) : this()
        {
            fixationControl.A(points);
        }

        public PointFixationPanel()
        {
            InitializeComponents();

            fixationControl = new SelectPointFixationControl();

            // Each panel gets a fresh Guid as its native control name, so two panels never share a
            // name.
            var wpfWindow = new NativeControl((Guid.NewGuid()).ToString(), new WPFWindow(fixationControl));

            RootGrid.SetControl(0, 0, wpfWindow);

            fixationControl.A(new EventHandler<PointFixationArgs>(this.FixationControl_PointFixationSelected));
        }

        private void InitializeComponents()
        {
            RootGrid = new GridControl();
            RootGrid.SetDimensions(1, 1);
        }

        public void SetEnabled(bool enabled)
        {
            fixationControl.A(enabled);
        }

        public void ApplyPointFixation(D.FixationPoint point)
        {
            fixationControl.baq.SelectPointFixationCommand.Execute(point);
        }

        private void FixationControl_PointFixationSelected(object sender, PointFixationArgs e)
        {
            // Forwards the embedded control's sender unchanged, so handlers receive that control
            // rather than this panel as sender.
            PointFixationSelected?.Invoke(sender, e);
        }
    }
}

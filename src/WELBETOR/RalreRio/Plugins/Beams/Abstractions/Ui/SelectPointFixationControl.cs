namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui
{
    using System;
    using System.Windows.Controls;
    using Measurement;

    /// <summary>
    /// WPF selector of the point a beam is fixed at (in the point fixation panel): one button a point; a click runs
    /// the view model's command, which raises the selection event.
    /// </summary>
    public class SelectPointFixationControl : UserControl
    {
        public readonly SelectPointFixationViewModel baq = new SelectPointFixationViewModel();

        private readonly WrapPanel panel = new WrapPanel();

        public SelectPointFixationControl()
        {
            Content = panel;
            DataContext = baq;
        }

        /// <summary>Lists the points, one button each.</summary>
        public void A(D.FixationPoint[] points)
        {
            baq.Points = points ?? new D.FixationPoint[0];
            panel.Children.Clear();
            foreach (D.FixationPoint point in baq.Points)
                panel.Children.Add(new Button { Content = point, Command = baq.SelectPointFixationCommand, CommandParameter = point });
        }

        /// <summary>Subscribes to the selection of a point.</summary>
        public void A(EventHandler<PointFixationArgs> handler)
        {
            baq.PointFixationSelected += handler;
        }

        public void A(bool enabled)
        {
            IsEnabled = enabled;
        }
    }
}

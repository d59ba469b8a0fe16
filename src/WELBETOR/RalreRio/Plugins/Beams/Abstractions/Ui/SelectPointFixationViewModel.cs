namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui
{
    using System;
    using System.Windows.Input;
    using FavoriteContracts;
    using Measurement;

    /// <summary>
    /// The points of the fixation selector and the chosen one: selecting a
    /// point keeps it and raises PointFixationSelected with it.
    /// </summary>
    public class SelectPointFixationViewModel
    {
        public SelectPointFixationViewModel()
        {
            SelectPointFixationCommand = new RelayCommand(point => Select(point as D.FixationPoint));
        }

        public D.FixationPoint[] Points { get; set; } = new D.FixationPoint[0];

        public D.FixationPoint SelectedPoint { get; private set; }

        public ICommand SelectPointFixationCommand { get; }

        public event EventHandler<PointFixationArgs> PointFixationSelected;

        private void Select(D.FixationPoint point)
        {
            SelectedPoint = point;
            PointFixationSelected?.Invoke(this, new PointFixationArgs(point));
        }
    }
}

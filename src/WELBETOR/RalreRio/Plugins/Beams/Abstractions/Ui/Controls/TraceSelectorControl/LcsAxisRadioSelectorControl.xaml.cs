namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TraceSelectorControl
{
    using System;
    using System.Windows.Controls;
    using WELBETOR.RalreRio.Shared.Classes;

    /// <summary>
    /// Radio buttons choosing the X, Y or Z axis of a coordinate system; the choice lives in its
    /// view model.
    /// </summary>
    public partial class LcsAxisRadioSelectorControl : UserControl
    {
        public LcsAxisRadioSelectorControl()
        {
            InitializeComponent();
        }

        public LcsAxisRadioViewModel LcsAxisSelectorModel => viewModel;

        public void AddSelectedChanged(EventHandler<LCSOrientation> handler) => viewModel.AddSelectedChanged(handler);

    }
}

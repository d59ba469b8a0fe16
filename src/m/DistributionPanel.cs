using System;
using System.Linq;
using BeamDistribution;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The panel of what the row is laid along: the kind (paths, edges, nodes or
    /// loops), the objects picked for each kind, and whether a row through nodes closes on its first node. Choosing a
    /// kind in the panel is reported through ItemSelected; the command sets it through SetMode without a report.
    /// </summary>
    internal class DistributionPanel : SelectionHost
    {
        private readonly SelectControl kindSelect = new SelectControl();
        private readonly ToggleControl closeToggle = new ToggleControl { Type = ToggleControlType.CheckBox };
        private bool isSettingMode;

        public DistributionPanel()
        {
            foreach (SelectionKind kind in new[] { SelectionKind.Paths, SelectionKind.Edges, SelectionKind.Nodes, SelectionKind.Loops })
                kindSelect.Items.Add(new SelectControlItem { Text = Caption(kind), Tag = kind });
            kindSelect.SelectedIndex = 0;
            kindSelect.SelectedItemChanged += OnKindChanged;
            closeToggle.Text = LocalizedStrings.IsCyclicalParameterName();
            closeToggle.CheckedChanged += (sender, e) => StateChanged?.Invoke(this, IsValid);
            FrameControl = new FrameControl();
            FrameControl.Children.Add(kindSelect);
            FrameControl.Children.Add(PrimaryList.Control);
            FrameControl.Children.Add(PointList.Control);
            FrameControl.Children.Add(SecondaryList.Control);
            FrameControl.Children.Add(TertiaryList.Control);
            FrameControl.Children.Add(closeToggle);
        }

        /// <summary>Raised with the closing state when the user changes it.</summary>
        public event EventHandler<bool> StateChanged;

        public FrameControl FrameControl { get; }

        /// <summary>The picked paths.</summary>
        public SelectableList<SelectionKind> PrimaryList { get; } = new SelectableList<SelectionKind>(SelectionKind.Paths, Icons.BT());

        /// <summary>The picked nodes.</summary>
        public SelectableList<SelectionKind> SecondaryList { get; } = new ObjectCollectionSource(Icons.Bo());

        /// <summary>The picked loops.</summary>
        public SelectableList<SelectionKind> TertiaryList { get; } = new SelectableList<SelectionKind>(SelectionKind.Loops, Icons.BQ());

        /// <summary>The picked edges with their points.</summary>
        public ObjectSource PointList { get; } = new ObjectSource(Icons.BP());

        public SelectionKind CurrentKind { get; private set; } = SelectionKind.Paths;

        /// <summary>Whether a row through nodes closes on its first node.</summary>
        public bool IsValid => closeToggle.IsChecked == true;

        /// <summary>Shows the kind as the chosen one (only with setCurrent), without reporting it back.</summary>
        public void SetMode(SelectionKind kind, bool setCurrent)
        {
            if (!setCurrent)
                return;
            CurrentKind = kind;
            isSettingMode = true;
            try
            {
                kindSelect.SelectedItem = kindSelect.Items.FirstOrDefault(item => (SelectionKind)item.Tag == kind);
            }
            finally
            {
                isSettingMode = false;
            }
        }

        /// <summary>Empties the paths: a row runs along one path, so a new one replaces it.</summary>
        public void Undo() => PrimaryList.Clear();

        /// <summary>Empties the nodes.</summary>
        public void Redo() => SecondaryList.Clear();

        /// <summary>Empties the loops: a row runs along one loop, so a new one replaces it.</summary>
        public void EndEdit() => TertiaryList.Clear();

        /// <summary>Empties the edges and their points.</summary>
        public void BeginEdit() => PointList.Clear();

        private void OnKindChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isSettingMode || kindSelect.SelectedItem == null)
                return;
            CurrentKind = (SelectionKind)kindSelect.SelectedItem.Tag;
            OnItemSelected(CurrentKind);
        }

        private static string Caption(SelectionKind kind)
        {
            switch (kind)
            {
                case SelectionKind.Edges:
                    return Icons.BP();
                case SelectionKind.Nodes:
                    return Icons.Bo();
                case SelectionKind.Loops:
                    return Icons.BQ();
                default:
                    return Icons.BT();
            }
        }
    }
}

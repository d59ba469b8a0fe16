/*
 * A two-row grid whose top row holds an object button for choosing a fragment, optionally preceded
 * by an action button. The bottom row shows the fragment's title, height and width beside a model
 * viewer. When the object button changes, the panel loads the chosen fragment into the viewer,
 * refreshes the three value texts and raises SelectionChanged with the fragment, which may be
 * null. The action button raises ActionRequested, and the viewer's document-loaded notification
 * triggers a redraw and is forwarded as DocumentLoaded. CloseDocument and GetDocument do nothing
 * when the viewer is absent.
 */
using System;
using App.Controls;
using ResourceStrings = Localization2.ResourceStrings;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using Localization;
using Localization2;
using TFlex.Dialogs;
using ContourSegment = D.ContourSegment;
using DocumentEventArgs = D.DocumentEventArgs;

namespace Dimensioning
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public class SelectionPanel : GridControl, IObservable
    {
        private ObjectButton _objectButton;
        private ButtonControl _actionButton;
        private StaticTextControl _titleText;
        private StaticTextControl _heightText;
        private StaticTextControl _widthText;
        private ModelViewer _viewer;
        /// <summary>
        /// AppendSuffix adds this to the label and value texts. The placeholders UpdateInfo shows
        /// when nothing is selected do not get it.
        /// </summary>
        private string _valueSuffix = ResourceStrings.amw();

        public event EventHandler<FragmentBase> SelectionChanged;

        public event EventHandler ActionRequested;

        public event EventHandler<DocumentEventArgs> DocumentLoaded;

        public FragmentBase Selected
        {
            // Returns null while the object button is absent.
            get
            {
                FragmentBase item = null;
                if (_objectButton != null)
                    item = _objectButton.GetItem();
                return item;
            }
            set => _objectButton.SetItem(value);
        }

        public SelectionPanel(string key) : base(key, 2, 1)
        {
            // This overload always shows the action button.
            Initialize(true);
        }

        public SelectionPanel(string key, bool showActionButton) : base(key, 2, 1)
        {
            Initialize(showActionButton);
        }

        private void Initialize(bool showActionButton = true)
        {
            HeightRatios[0] = GridControl.AutoRatioValue;
            HeightRatios[1] = GridControl.AutoRatioValue;
            BaseControl selectorRow = CreateSelectorRow(showActionButton);
            BaseControl detailsGrid = CreateDetailsGrid();
            SetControl(0, 0, selectorRow);
            SetControl(1, 0, detailsGrid);
        }

        private BaseControl CreateDetailsGrid()
        {
            // The grid has four rows and three columns: labels in column 0, values in column 1 and
            // the viewer in column 2. The fourth row is otherwise empty and absorbs leftover
            // height.
            var grid = new GridControl(ResourceStrings.amX(), 4, 3);
            var titleLabel = new StaticTextControl(ResourceStrings.amY(), AppendSuffix(ResourceStrings2.ResourceText1262()));
            var heightLabel = new StaticTextControl(ResourceStrings.amy(), AppendSuffix(ResourceStrings2.ResourceText1162()));
            var widthLabel = new StaticTextControl(ResourceStrings.amZ(), AppendSuffix(ResourceStrings2.ResourceText192()));
            grid.SetControl(0, 0, titleLabel);
            grid.SetControl(1, 0, heightLabel);
            grid.SetControl(2, 0, widthLabel);

            // The initial values come from FragmentBase.GetCurrent(), not from the object button,
            // so the texts show that fragment until the first change.
            _titleText = new StaticTextControl(ResourceStrings.amz(), AppendSuffix(FragmentBase.GetCurrent().GetTitle()));
            // Numbers use the same format string as in UpdateInfo, so values look alike before and
            // after a selection change.
            _heightText = new StaticTextControl(ResourceStrings.aNA(), AppendSuffix(FragmentBase.GetCurrent().GetHeight().ToString(ResourceStrings.yL())));
            _widthText = new StaticTextControl(ResourceStrings.aNa(), AppendSuffix(FragmentBase.GetCurrent().GetWidth().ToString(ResourceStrings.yL())));
            _titleText.HorizontalAlignment = HorizontalAlignment.Right;
            _heightText.HorizontalAlignment = HorizontalAlignment.Right;
            _widthText.HorizontalAlignment = HorizontalAlignment.Right;
            grid.SetControl(0, 1, _titleText);
            grid.SetControl(1, 1, _heightText);
            grid.SetControl(2, 1, _widthText);
            // The title value stays in column 1.
            grid.SetColumnSpan(0, 1, 1);

            NativeControl viewerControl = CreateViewerControl();
            grid.SetControl(0, 2, viewerControl);
            // The viewer occupies column 2 in rows 0 to 3.
            grid.SetRowSpan(0, 2, 4);

            // Column 0 fits its labels, and the remaining width is split 35 to 65 between the
            // values and the viewer.
            grid.WidthRatios[0] = GridControl.AutoRatioValue;
            grid.WidthRatios[1] = 0.35;
            grid.WidthRatios[2] = 0.65;
            grid.HeightRatios[0] = GridControl.AutoRatioValue;
            grid.HeightRatios[1] = GridControl.AutoRatioValue;
            grid.HeightRatios[2] = GridControl.AutoRatioValue;
            // Rows 0 to 2 fit their text and row 3 takes the rest, which lets the spanned viewer
            // grow while the text rows stay compact.
            grid.HeightRatios[3] = 1;
            return grid;
        }

        private BaseControl CreateSelectorRow(bool showActionButton)
        {
            _objectButton = new ObjectButton(ResourceStrings.aNB());
            _objectButton.AddChanged(new ObjectButton.ChangedHandler(ObjectButton_Changed));
            if (showActionButton)
            {
                _actionButton = new ButtonControl(ResourceStrings.aNb(), ResourceStrings.CachedText004());
                _actionButton.Icon = new Icon(new System.Drawing.Icon(IconResources.aY(), new System.Drawing.Size(16, 16)));
                _actionButton.Clicked += ActionButton_Clicked;
                var row = new GridControl(ResourceStrings.aNC(), 1, 2);
                row.SetControl(0, 0, _actionButton);
                row.SetControl(0, 1, _objectButton);
                // The action button keeps its natural width, while column 1 stretches the object
                // button across the rest of the row.
                row.SetAutoWidth(0);
                row.WidthRatios[1] = 1;
                return row;
            }
            // Without the action button, the object button fills a one-cell grid under the same
            // key, and _actionButton stays null.
            var singleRow = new GridControl(ResourceStrings.aNC(), 1, 1);
            singleRow.SetControl(0, 0, _objectButton);
            return singleRow;
        }

        private void ObjectButton_Changed(ObjectButton sender)
        {
            // The item may be null. LoadModel then passes it to the viewer unchanged, UpdateInfo
            // shows placeholders, and subscribers receive null.
            FragmentBase item = sender.GetItem();
            LoadModel(item);
            UpdateInfo(item);
            SelectionChanged?.Invoke(this, item);
        }

        private void LoadModel(FragmentBase item)
        {
            if (_viewer != null)
                _viewer.LoadModel(item);
        }

        private void UpdateInfo(FragmentBase item)
        {
            // Example: clearing the selection sets all three values to the Message047 text,
            // without the suffix.
            if (item == null)
            {
                _titleText.Text = ResourceStrings2.Message047();
                _heightText.Text = ResourceStrings2.Message047();
                _widthText.Text = ResourceStrings2.Message047();
                return;
            }
            if (_titleText != null && _heightText != null && _widthText != null)
            {
                _titleText.Text = AppendSuffix(item.GetTitle());
                _heightText.Text = AppendSuffix(item.GetHeight().ToString(ResourceStrings.yL()));
                _widthText.Text = AppendSuffix(item.GetWidth().ToString(ResourceStrings.yL()));
            }
        }

        private void ActionButton_Clicked(object sender, BaseEventArgs e)
        {
            ActionRequested?.Invoke(this, EventArgs.Empty);
        }

        private string AppendSuffix(string text)
        {
            return text + _valueSuffix;
        }

        private NativeControl CreateViewerControl()
        {
            _viewer = new ModelViewer();
            _viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            _viewer.AddDocumentLoaded(new EventHandler<DocumentEventArgs>(Viewer_DocumentLoaded));
            _viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            return new NativeControl(null, new WinFormsWindow(_viewer), 150);
        }

        private void Viewer_DocumentLoaded(object sender, DocumentEventArgs e)
        {
            // The view is redrawn first; subscribers then get the same event args, with the panel
            // as the sender.
            _viewer.RedrawView();
            DocumentLoaded?.Invoke(this, e);
        }

        public void CloseDocument()
        {
            if (_viewer == null)
                return;
            // Any exception while fetching or closing the document is discarded. A document that
            // is not a TFlex.Model.Document is left open.
            try
            {
                var document = ((DocumentViewHost)_viewer).GetDocument() as TFlex.Model.Document;
                if (document != null)
                    document.Close();
            }
            catch (Exception)
            {
            }
        }

        public ContourSegment GetDocument()
        {
            ContourSegment segment = null;
            // Returns null when no viewer exists; otherwise returns whatever IsDesignerProcess
            // returns.
            if (_viewer != null)
                segment = _viewer.IsDesignerProcess();
            return segment;
        }
    }
}

/*
 * Code-behind for a view that shows one document page in an embedded preview control driven by
 * DocumentPreviewViewModel. The constructor configures the preview and subscribes to the view
 * model when the markup created one. Changes to Document, Page and Background go through a
 * name-to-action map onto the preview, and ModelChanged re-zooms and refreshes it. Loading swaps
 * the placeholder rectangle for the preview, unloading closes the document, and mouse presses on
 * the preview are re-raised as ControlMouseDown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using TFlex;
using NativeControl = System.Windows.Forms.Control;
using Color = System.Drawing.Color;
using Document = TFlex.Model.Document;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;

namespace WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview
{
    public partial class DocumentPreviewControl : IDisposable
    {
        public event ControlMouseDown? ControlMouseDown;

        private readonly IDictionary<string, Action> _dictionaryPropertyNameAction;

        public DocumentPreviewControl()
        {
            InitializeComponent();

            // Without a view model no handlers are attached, so Loaded never hides the placeholder
            // and Unloaded closes nothing.
            if (viewModel is not null)
            {
                viewModel.ModelChanged += ViewModelOnDataChanged;
                viewModel.PropertyChanged += ViewModelOnPropertyChanged;
                Loaded += OnLoaded;
                Unloaded += OnUnloaded;
            }

            previewControl.ShowControlButtons = false;
            previewControl.HideConstructions = true;
            previewControl.Hide3DAnnotations = true;
            previewControl.ExplodeMode = false;
            previewControl.ViewType = true;
            previewControl.GlobalLcsVisible = false;
            previewControl.EnableFragmentEditing = false;
            previewControl.MouseDown += ActiveXControlOnMouseDown;

            // Keys are the property names SetProperty raises in the view model; any other property
            // name is ignored.
            _dictionaryPropertyNameAction = new Dictionary<string, Action>
            {
                {
                    nameof(DocumentPreviewViewModel.Document),
                    DocumentPropertyUpdated
                },
                {
                    nameof(DocumentPreviewViewModel.Page),
                    PagePropertyUpdated
                },
                {
                    nameof(DocumentPreviewViewModel.Background),
                    BackgroundUpdated
                }
            };
        }

        public DocumentPreviewViewModel GetViewModel()
        {
            return viewModel;
        }

        private void ActiveXControlOnMouseDown(object sender, ControlEventArgs args)
        {
            ControlMouseDown?.Invoke(sender, args);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            loadingRectangle.Visibility = Visibility.Collapsed;
            previewControl.Visible = true;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            viewModel?.CloseDocument();
        }

        private void UpdateView()
        {
            if (viewModel is null)
            {
                return;
            }

            // ZoomLimits runs first. The view model's stored rectangle wins; otherwise the
            // preview's current rectangle is widened by 2 on each side through ExpandRectangle.
            previewControl.ZoomLimits();

            var documentSize = viewModel.GetZoomRectangle() ?? viewModel.ExpandRectangle(previewControl.ZoomRectangle);

            previewControl.SetZoomRectangle(documentSize);
        }

        ~DocumentPreviewControl()
        {
            // The finalizer only reaches the empty unmanaged cleanup; the view model and preview
            // are disposed only through Dispose().
            Dispose(false);
        }

        private void ViewModelOnDataChanged(object? sender, EventArgs e)
        {
            UpdateView();

            previewControl?.Refresh();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_dictionaryPropertyNameAction.TryGetValue(e.PropertyName, out Action action))
            {
                action();
            }
        }

        private void PagePropertyUpdated()
        {
            if (previewControl != null)
            {
                previewControl.Page = viewModel?.Page;
            }
        }

        private void DocumentPropertyUpdated()
        {
            if (previewControl != null)
            {
                previewControl.Document = viewModel?.Document;
            }
        }

        private void ReleaseUnmanagedResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();

            if (disposing)
            {
                // Disposing the view model also closes its document through CloseDocument.
                viewModel?.Dispose();
                previewControl?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void BackgroundUpdated()
        {
            // Background is read as an image file path, and each change builds a new Bitmap from
            // it.
            previewControl.BackgroundImage = new Bitmap(viewModel.Background);
        }

        public void Redraw()
        {
            previewControl.Redraw();
        }
    }
}

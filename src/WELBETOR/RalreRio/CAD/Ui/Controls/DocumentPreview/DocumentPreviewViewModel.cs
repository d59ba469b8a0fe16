/*
 * Holds the document and page shown in the preview and loads them through command objects.
 * OpenDocument closes any current document, runs the open command, then OpenPage picks the page by
 * name. Document, Page and Background raise PropertyChanged only on real changes, while
 * ModelChanged asks the view to re-zoom. ApplyVariables writes values inside one change block, and
 * CloseDocument, also run by Dispose, closes the document and passes its file name to the delete
 * command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using App.Commands;
using App.Controls;
using Document = TFlex.Model.Document;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;
using Page = TFlex.Model.Page;
using Rectangle = TFlex.Drawing.Rectangle;

namespace WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview
{
    public class DocumentPreviewViewModel : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        public event EventHandler? ModelChanged;

        private readonly ICommand _activeDocumentCloseCommand;
        private readonly ICommand _fileDeleteCommand;
        private readonly OpenDocumentCommand _loadDocumentCommand;
        private readonly SelectPageCommand _loadPageCommand;

        private string? _activeDocument;
        private Document? _document;
        private Page? _page;
        private string? _background;
        /// <summary>
        /// Optional zoom rectangle from OpenDocument; null lets the view fall back to an expanded
        /// current rectangle.
        /// </summary>
        private Rectangle? _documentSize;

        public DocumentPreviewViewModel()
        {
            _activeDocumentCloseCommand = new DocumentCloseCommand();
            _fileDeleteCommand = new FileDeleteCommand();
            _loadDocumentCommand = new();
            _loadPageCommand = new();
        }

        [Obfuscation(Exclude = true)]
        public Document Document
        {
            get => _document;
            private set => SetProperty(ref _document, value);
        }

        [Obfuscation(Exclude = true)]
        public Page Page
        {
            get => _page;
            private set => SetProperty(ref _page, value);
        }

        [Obfuscation(Exclude = true)]
        public string Background
        {
            get => _background;
            set => SetProperty(ref _background, value);
        }

        public Rectangle? GetZoomRectangle()
        {
            return _documentSize;
        }

        public void OpenDocument(string fileName, string pageName, bool visible = true, Rectangle? documentSize = default)
        {
            // Stored first, so it applies even if the open command refuses the request.
            _documentSize = documentSize;

            if (Document is not null)
            {
                CloseDocument(); // using document, should be disposed as first thing
            }

            var loadDocumentCommand = new OpenDocumentRequest(fileName, visible);

            if (_loadDocumentCommand.CanExecute(loadDocumentCommand))
            {
                _loadDocumentCommand.Execute(loadDocumentCommand);
                // The document is taken from the request's holder after Execute. A successful open
                // raises ModelChanged twice when OpenPage also loads a page.
                Document = loadDocumentCommand.GetDocumentHolder().GetDocument();
                _activeDocument = Document?.FileName ?? string.Empty;
                OpenPage(pageName);
                ModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void OpenPage(string pageName)
        {
            // Without an open document, or when the page command refuses, Page keeps its previous
            // value and no event fires.
            if (Document is null)
            {
                return;
            }

            var args = new PageSelectionContext(pageName, Document);

            if (_loadPageCommand.CanExecute(args))
            {
                _loadPageCommand.Execute(args);

                Page = args.GetPageHolder().GetPage();
                ModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void ApplyVariables(IEnumerable<VariableEntry> variables)
        {
            // The input is materialized once so it is not enumerated twice; with no document or no
            // entries nothing changes.
            var variablesArray = variables as VariableEntry[] ?? variables.ToArray();

            if (Document is null || !variablesArray.Any())
            {
                return;
            }

            Document.BeginChanges("Изменение значений переменных");

            foreach (VariableEntry variable in variablesArray)
            {
                // Existing variables are updated and missing ones created; a double goes in as a
                // real value and anything else as text via ToString. For example, ("Width", 40.0)
                // sets RealValue 40 on an existing Width, while ("Mark", "A") creates a text
                // variable when Mark is absent.
                if (DocumentExtensions.HasVariable(Document, variable.GetName()))
                {
                    var documentVariable = Document.FindVariable(variable.GetName());

                    var variableValue = variable.GetValue();
                    if (variableValue is double doubleValue)
                    {
                        documentVariable.RealValue = doubleValue;
                    }
                    else
                    {
                        documentVariable.TextValue = variable.GetValue().ToString();
                    }
                }
                else
                {
                    var variableValue = variable.GetValue();
                    if (variableValue is double doubleValue)
                    {
                        Document.CreateRealVariable(variable.GetName(), doubleValue);
                    }
                    else
                    {
                        Document.CreateTextVariable(variable.GetName(), variable.GetValue().ToString());
                    }
                }
            }

            Document.ApplyChanges(true);
            Document.EndChanges();

            ModelChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CloseDocument()
        {
            try
            {
                // Only a document that is not yet disposed goes to the close command; any failure
                // is rethrown wrapped with the method name.
                if (Document?.IsDisposed is false)
                {
                    if (_activeDocumentCloseCommand.CanExecute(Document))
                    {
                        _activeDocumentCloseCommand.Execute(Document);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{nameof(CloseDocument)} failed: Not sure what exception should be handled",
                    ex);
            }
            finally
            {
                // This runs even after a failed close. Document is cleared only when the delete
                // command accepts the recorded file name; otherwise it keeps the closed instance.
                if (_fileDeleteCommand.CanExecute(_activeDocument))
                {
                    _fileDeleteCommand.Execute(_activeDocument);
                    Document = null;
                }
            }
        }

        public Rectangle ExpandRectangle(Rectangle originSize)
        {
            // Each edge moves by 2: Top 50, Bottom 10, Left 0, Right 100 becomes Top 52, Bottom 8,
            // Left -2, Right 102, so both spans grow by 4.
            var conturSize = originSize;

            conturSize.Top += 2;
            conturSize.Left -= 2;
            conturSize.Bottom -= 2;
            conturSize.Right += 2;

            return conturSize;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            // Values that the type's default comparer finds equal leave the field untouched and
            // raise nothing; the caller's member name, such as Document, becomes the event's
            // property name.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);

            return true;
        }

        public void Dispose()
        {
            CloseDocument();
        }

        public void ResetPageColors()
        {
            // Nothing changes unless both a document and a page are open; the colours are then
            // edited and passed back through Assign.
            var document = Document;
            var documentPage = Page;

            if (document is null || documentPage is null)
            {
                return;
            }

            var pageColors = documentPage.Properties.PageColors;
            pageColors.BackgroundColor = 15;
            pageColors.SetColors = true;
            pageColors.GridColor = 15;

            documentPage.Properties.PageColors.Assign(pageColors);
        }
    }
}

namespace Measurement
{
    using System;
    using System.Windows;
    using Adapters;
    using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
    using TFlex;
    using TFlex.Dialogs;
    using TFlex.Model;

    /// <summary>
    /// Обертка элемента отображения моделей дом.панелей
    /// </summary>
    public class DocumentPreviewHost : IDisposable
    {
        #region Поля

        private readonly BaseControl _wrapper;
        private readonly string _typeName;
        private readonly string _docName;
        private DocumentPreviewControl _innerDocViewer;
        private readonly App.Commands.VariableEntry[] _initVariables;

        /// <summary>
        /// Событие окончания загрузки элемента отображения модели
        /// </summary>
        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Событие о нажатии на нативном окне
        /// </summary>
        public event ControlMouseDown MouseDown;

        #endregion // Поля

        #region Свойства

        /// <summary>
        /// Элемент контрола
        /// </summary>
        public BaseControl RootControl
        {
            get
            {
                return _wrapper;
            }
        }

        /// <summary>
        /// Элемент отображения модели
        /// </summary>
        public DocumentPreviewControl PreviewControl
        {
            get
            {
                return _innerDocViewer;
            }
        }

        /// <summary>
        /// Отображаемый документ
        /// </summary>
        public Document Document
        {
            get
            {
                return _innerDocViewer.GetViewModel().Document;
            }
        }

        #endregion // Свойства

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="typeName">Тип модели / документа</param>
        /// <param name="docName">Имя типа модели / документа</param>
        /// <param name="initVariables">
        /// Массив переменных контекста документа. Может быть указан, как для создания,
        /// так и для загрузки документов
        /// </param>
        public DocumentPreviewHost(string typeName, string docName, params App.Commands.VariableEntry[] initVariables)
        {
            // These fields must be set before _initializeControl, which reads them and also
            // creates _innerDocViewer.
            _typeName = typeName;
            _docName = docName;
            _initVariables = initVariables;
            _wrapper = _initializeControl();            
        }

        #endregion // Конструкторы

        #region Методы

        /// <summary>
        /// Метод загрузки модели
        /// </summary>
        /// <param name="profile">Запрос на отображение документа</param>
        public void ShowPreview(PreviewRequest profile)
        {
            // A null request or a blank path leaves the current document and its variables
            // untouched.
            if (profile == null || string.IsNullOrWhiteSpace(profile.FilePath))
                return;

            // The document is loaded before SetVariables so the variables go to the newly loaded
            // document rather than the previous one.
            _innerDocViewer.GetViewModel().OpenDocument(profile.FilePath, _docName);
            _innerDocViewer.GetViewModel().ApplyVariables(profile.Variables);
        }

        /// <summary>
        /// Метод высвобождения ресурсов обертки
        /// </summary>
        public void Dispose()
        {
            // The inner viewer is disposed first, then the grid that hosts it; a null field is
            // skipped.
            _innerDocViewer?.Dispose();
            _wrapper?.Dispose();
        }

        private BaseControl _initializeControl()
        {
            var result = new GridControl();
            result.SetDimensions(1, 1);

            _innerDocViewer = new DocumentPreviewControl
            {
                MinHeight = 200
            };

            // A one-pixel black border frames the preview inside the dialog.
            _innerDocViewer.BorderThickness = new Thickness(1);
            _innerDocViewer.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

            // This is the initial load by type and document name; _previewLoaded repeats it only
            // if no document is present.
            _innerDocViewer.GetViewModel().OpenDocument(_typeName, _docName, false);
            _innerDocViewer.GetViewModel().ApplyVariables(_initVariables);

            _innerDocViewer.Loaded += _previewLoaded;

            _innerDocViewer.ControlMouseDown += _onMouseDown;

            // The WPF preview sits in the T-FLEX dialog grid through a NativeControl that wraps a
            // WPFWindow.
            result.SetControl(0, 0, new NativeControl { Window = new WPFWindow(_innerDocViewer) });

            return result;
        }

        private void _onMouseDown(object sender, ControlEventArgs e)
        {
            MouseDown?.Invoke(sender, e);
        }

        /// <summary>
        /// Метод контроля переинициализации элемента контрола после перехода на другую закладку.
        /// Это хак XAML. который я не успел научиться победить.
        /// </summary>
        public void Refresh()
        {
            _innerDocViewer.InitializeComponent();
        }

        private void _previewLoaded(object sender, RoutedEventArgs e)
        {
            // When a document is already present, Loaded is not raised at all; it fires only after
            // this fallback load.
            if (_innerDocViewer.GetViewModel().Document != null) 
                return;

            _innerDocViewer.GetViewModel().OpenDocument(_typeName, _docName, false);
            Loaded?.Invoke(sender, e);
        }

        #endregion // Методы
    }
}

namespace App.Pipeline
{
    using System;
    using App.Pipeline.Localization;
    using TFlex.Model;

    /// <summary>
    /// Обертка над моделью документа или сборки
    /// </summary>
    public abstract class RequestBase
    {
        #region Поля

        /// <summary>
        /// Neither field can be null once the object exists, because the constructor rejects null.
        /// </summary>
        private readonly TFlex.Model.Document selectedDocument;

        private readonly D.RequestDataContext variableManager;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestBase"/> class.
        /// </summary>
        /// <param name="selectedDocument">The selected document.</param>
        /// <param name="variableManager">The variable manager.</param>
        protected RequestBase(TFlex.Model.Document selectedDocument, D.RequestDataContext variableManager)
        {
            // The variable manager is checked first, so when both arguments are null the exception
            // names the variable manager.
            this.variableManager = variableManager ?? throw new System.ArgumentNullException(LocalizedStrings.Text00(), LocalizedStrings.Text01());
            // The two-argument ArgumentNullException takes the parameter name first and then the
            // message.
            this.selectedDocument = selectedDocument ?? throw new System.ArgumentNullException(LocalizedStrings.Text02(), LocalizedStrings.Text03());
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Returns document
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.Document Document()
        {
            return this.selectedDocument;
        } 
        
        /// <summary>
        /// Returns instance of variable manager
        /// </summary>
        /// <returns></returns>
        public D.RequestDataContext DataContext()
        {
            return this.variableManager;
        }

        #endregion
    }
}

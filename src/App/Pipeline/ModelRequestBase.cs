namespace App.Pipeline
{
    using TFlex.Model;

    /// <summary>
    /// Базовые параметры запроса по объектам модели.
    /// </summary>
    public abstract class ModelRequestBase
    {
        #region Поля

        private readonly TFlex.Model.Document documentForReferences;

        /// <summary>
        /// These two are mutable and start out null; they are set only through the FirstObject and
        /// SecondObject setters.
        /// </summary>
        private TFlex.Model.ModelObject lcsForFirstCorrotube;

        private TFlex.Model.ModelObject lcsForSecondCorrotube;

        /// <summary>
        /// Neither the document nor the target is null-checked here, unlike RequestBase.
        /// </summary>
        private readonly i.ModelTarget parameters;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelRequestBase"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="parameters">The parameters.</param>
        protected ModelRequestBase(TFlex.Model.Document documentForReferences, i.ModelTarget parameters)
        {
            // A null document is passed straight on to the fragment builder.
            this.documentForReferences = documentForReferences;
            this.parameters = parameters;
        }
        #endregion

        #region Методы Public

        /// <summary>
        /// Gets the document for references.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.Document Document()
        {
            return this.documentForReferences;
        }

        /// <summary>
        /// Gets the first object.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.ModelObject FirstObject()
        {
            return this.lcsForFirstCorrotube;
        }

        /// <summary>
        /// Устанавливает <see cref="lcsForFirstCorrotube"/>.
        /// </summary>
        /// <param name="value">Значение <see cref="lcsForFirstCorrotube"/></param>
        public void FirstObject(TFlex.Model.ModelObject value)
        {
            this.lcsForFirstCorrotube = value;
        }

        /// <summary>
        /// Gets the second object.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.ModelObject SecondObject()
        {
            // QueryRequest passes only this second object to the builder; the first object is not
            // used by that overload.
            return this.lcsForSecondCorrotube;
        }

        /// <summary>
        /// Устанавливает <see cref="lcsForSecondCorrotube"/>.
        /// </summary>
        /// <param name="value">Значение <see cref="lcsForSecondCorrotube"/></param>
        public void SecondObject(TFlex.Model.ModelObject value)
        {
            this.lcsForSecondCorrotube = value;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns></returns>
        public i.ModelTarget ObjectBuilder()
        {
            return this.parameters;
        }

        #endregion
    }
}

namespace App.Requests
{
    using c;
    using i;
    using App.Pipeline;
    using TFlex.Model;

    /// <summary>
    /// Параметры запроса фрагмента.
    /// </summary>
    public class QueryRequest : ModelRequestBase
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="parameters"> Параметры. </param>
        /// <param name="size"> Размер. </param>
        public QueryRequest(Document documentForReferences, ModelTarget parameters, J.FragmentSize size) : base(documentForReferences, parameters)
        {
            // Size is not null-checked and can be set only from within this class.
            this.Size = size;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public J.FragmentSize Size { get; private set; }

        #endregion
    }
}

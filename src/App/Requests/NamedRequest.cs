namespace App.Requests
{
    using c;
    using e;
    using App.Pipeline;
    using TFlex.Model;

    /// <summary>
    /// Параметры именованного запроса.
    /// </summary>
    public class NamedRequest : ModelFaceContext
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="NamedRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="parameters"> Параметры. </param>
        /// <param name="size"> Размер. </param>
        public NamedRequest(Document documentForReferences, J.ModelHost parameters, J.JE size) : base(documentForReferences, parameters)
        {
            // Size is stored without a check, and Label and Opposite start with their defaults
            // (ei.rx and true).
            this.Size = size;
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Размер
        /// </summary>
        /// <value>
        /// Размер.
        /// </value>
        public J.JE Size { get; }

        /// <summary>
        /// Имя.
        /// </summary>
        /// <value>
        /// Имя.
        /// </value>
        public string Label { get; set; } = ei.rx;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="NamedRequest"/> is opposite.
        /// </summary>
        /// <value>
        ///   <c>true</c> if opposite; otherwise, <c>false</c>.
        /// </value>
        public bool Opposite{ get; set; } = true;
        #endregion
    }
}

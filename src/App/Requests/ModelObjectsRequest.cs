namespace App.Requests
{
    using i;
    using App.Pipeline;
    using TFlex.Model;

    /// <summary>
    /// Параметры запроса по нескольким объектам модели.
    /// </summary>
    public class ModelObjectsRequest : ModelRequestBase
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelObjectsRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="parameters"> Параметры. </param>
        /// <param name="primary"> Основной объект. </param>
        public ModelObjectsRequest(Document documentForReferences, ModelTarget parameters, ModelObject primary) : base(documentForReferences, parameters)
        {
            // Primary is required by the constructor, while Secondary is needed only when Tertiary
            // or Quaternary is missing.
            this.Primary = primary;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Основной объект.
        /// </summary>
        public ModelObject Primary { get; }

        /// <summary>
        /// Второй объект.
        /// </summary>
        public ModelObject Secondary { get; set; }

        /// <summary>
        /// Третий объект.
        /// </summary>
        public ModelObject Tertiary { get; set; }

        /// <summary>
        /// Четвертый объект.
        /// </summary>
        public ModelObject Quaternary { get; set; }

        #endregion
    }
}

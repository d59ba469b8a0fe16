namespace App.Requests
{
    using App.Pipeline;
    using G;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Параметры запроса по пути.
    /// </summary>
    public class PathRequest : RequestBase
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="PathRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="variableManager"> Менеджер переменных. </param>
        /// <param name="path"> Путь. </param>
        /// <param name="direction"> Направление. </param>
        public PathRequest(Document documentForReferences, D.RequestDataContext variableManager, Path3D path, BaseDirection direction) : base(documentForReferences, variableManager)
        {
            // Path and direction are not null-checked; only the document and the variable manager
            // are checked, by the base class.
            this.Path = path;
            this.Direction = direction;
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Путь.
        /// </summary>
        public Path3D Path { get; }

        /// <summary>
        /// Направление.
        /// </summary>
        public BaseDirection Direction { get; }

        /// <summary>
        /// Параметр.
        /// </summary>
        public Parameter Parameter { get; set; } = new Parameter(0);

        /// <summary>
        /// Режим результата.
        /// </summary>
        public PathResultMode ResultMode { get; set; } = PathResultMode._01;

        /// <summary>
        /// Разрешает повторное использование.
        /// </summary>
        public bool AllowReuse { get; set; } = true;

        #endregion
    }
}

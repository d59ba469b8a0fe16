namespace App.Requests
{
    using c;
    using G;
    using App.Pipeline;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Контейнер для пластин по двум точкам.
    /// </summary>
    public class TwoPointsRequest : PointsRequestBase
    {
        #region Поля

        /// <summary>
        /// These points are not null-checked, and the builder receives them in the order first,
        /// second.
        /// </summary>
        private readonly ModelPoint3D first;
        private readonly ModelPoint3D second;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="TwoPointsRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="variableManager"> Менеджер переменных. </param>
        /// <param name="pointsLCS"> Точки lcs. </param>
        /// <param name="first"> Первая точка. </param>
        /// <param name="second"> Вторая точка. </param>
        /// <param name="direction"> Направление. </param>
        /// <param name="plateOrintation"> <see cref="PlateOrientation"/> - ориентация пластины. </param>
        /// <param name="step"> Шаг. </param>
        public TwoPointsRequest(Document documentForReferences, D.RequestDataContext variableManager, PointsLCS pointsLCS, ModelPoint3D first, ModelPoint3D second, BaseDirection direction, PlateOrientation plateOrintation, Parameter step) : base(documentForReferences, variableManager, pointsLCS, direction, PointsRequestKind._01, plateOrintation, step)
        {
            // The base call fixes PointsKind to PointsRequestKind._01, which pairs this request with the
            // two-point builder overload.
            this.first = first;
            this.second = second;
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Gets the first.
        /// </summary>
        /// <value>
        /// The first.
        /// </value>
        public ModelPoint3D First => this.first;

        /// <summary>
        /// Gets the second.
        /// </summary>
        /// <value>
        /// The second.
        /// </value>
        public ModelPoint3D Second => this.second;

        #endregion
    }
}

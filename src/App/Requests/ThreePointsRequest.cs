namespace App.Requests
{
    using c;
    using G;
    using App.Pipeline;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Контейнер для второго вида пластин.
    /// </summary>
    public class ThreePointsRequest : PointsRequestBase
    {
        #region Поля

        /// <summary>
        /// These points are not null-checked, and the builder receives them in the order first,
        /// second, third.
        /// </summary>
        private readonly ModelPoint3D first;

        private readonly ModelPoint3D second;

        private readonly ModelPoint3D third;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreePointsRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="lcsPoints">The LCS points.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="plateOrintation">The plate orintation.</param>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <param name="third">The third.</param>
        /// <param name="variableManager">The variable manager.</param>
        /// <param name="step">The step.</param>
        public ThreePointsRequest(Document documentForReferences, D.RequestDataContext variableManager, PointsLCS lcsPoints, ModelPoint3D first, ModelPoint3D second, ModelPoint3D third, BaseDirection direction, PlateOrientation plateOrintation, Parameter step) : base(documentForReferences, variableManager, lcsPoints, direction, PointsRequestKind._00, plateOrintation, step)
        {
            // The base call fixes PointsKind to PointsRequestKind._00; it is the three-point builder overload
            // that matches this kind.
            this.first = first;
            this.second = second;
            this.third = third;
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

        /// <summary>
        /// Gets the third.
        /// </summary>
        /// <value>
        /// The third.
        /// </value>
        public ModelPoint3D Third => this.third;

        #endregion
    }
}

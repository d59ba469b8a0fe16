namespace App.Requests
{
    using c;
    using G;
    using App.Pipeline;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Контейнер для генерации пластин по точкам.
    /// </summary>
    public class PointsRequestBase : RequestBase
    {
        #region Конструкторы и деструкторы

        #region Поля

        /// <summary>
        /// PointsKind, the mode and the step are fixed at construction, while the insertion point,
        /// reversal, offset, angle and closed flag stay settable afterwards.
        /// </summary>
        private readonly PointsLCS pointsLCS;

        private readonly BaseDirection direction;

        /// <summary>
        /// The settable values start out null or false, and the builder receives them unchanged if
        /// the caller never sets them.
        /// </summary>
        private BasePoint3D insertionPoint;

        private readonly PointsRequestKind pointsKind;

        private readonly PlateOrientation plateOrintation;

        /// <summary>
        /// Settable through IsReversed after construction.
        /// </summary>
        private bool isReversed;

        private readonly Parameter step;

        /// <summary>
        /// Exposed as OffsetParameter.
        /// </summary>
        private Parameter variable;

        /// <summary>
        /// Exposed as AngleParameter.
        /// </summary>
        private Parameter angle;

        /// <summary>
        /// Exposed as IsClosed.
        /// </summary>
        private bool isMounting;

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="PointsRequestBase"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="variableManager"> Менеджер переменных. </param>
        /// <param name="pointsLCS"> Точки lcs. </param>
        /// <param name="direction"> Направление. </param>
        /// <param name="plateType"> <see cref="PointsRequestKind"/> тип точек. </param>
        /// <param name="plateOrintation"> <see cref="PlateOrientation"/> - режим точек. </param>
        /// <param name="step"> Шаг. </param>
        public PointsRequestBase(Document documentForReferences, D.RequestDataContext variableManager, PointsLCS pointsLCS, BaseDirection direction, PointsRequestKind plateType, PlateOrientation plateOrintation, Parameter step) : base(documentForReferences, variableManager)
        {
            // Only the document and the variable manager are null-checked, by the base class, so
            // everything else here may be null.
            this.pointsLCS = pointsLCS;
            this.direction = direction;
            this.pointsKind = plateType;
            this.plateOrintation = plateOrintation;
            this.step = step;
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Gets the points LCS.
        /// </summary>
        /// <value>
        /// The points LCS.
        /// </value>
        public PointsLCS PointsLCS => this.pointsLCS;

        /// <summary>
        /// Gets the direction.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public BaseDirection Direction => this.direction;

        /// <summary>
        /// Gets or sets the insertion point.
        /// </summary>
        /// <value>
        /// The insertion point.
        /// </value>
        public BasePoint3D BasePoint { get => this.insertionPoint; set => this.insertionPoint = value; }

        /// <summary>
        /// Gets the kind of the points.
        /// </summary>
        /// <value>
        /// The kind of the points.
        /// </value>
        public PointsRequestKind PointsKind => this.pointsKind;

        /// <summary>
        /// Gets the mode of the points.
        /// </summary>
        /// <value>
        /// The mode of the points.
        /// </value>
        public PlateOrientation PointsMode => this.plateOrintation;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reversed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reversed; otherwise, <c>false</c>.
        /// </value>
        public bool IsReversed { get => this.isReversed; set => this.isReversed = value; }

        /// <summary>
        /// Gets the step.
        /// </summary>
        /// <value>
        /// The step.
        /// </value>
        public Parameter LengthParameter => this.step;

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public Parameter OffsetParameter { get => this.variable; set => this.variable = value; }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <value>
        /// The angle.
        /// </value>
        public Parameter AngleParameter { get => this.angle; set => this.angle = value; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is closed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is closed; otherwise, <c>false</c>.
        /// </value>
        public bool IsClosed { get => this.isMounting; set => this.isMounting = value; }

        #endregion
    }
}

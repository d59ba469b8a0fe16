namespace App.Requests
{
    using c;
    using G;
    using App.Pipeline;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Параметры для первых пластин.
    /// </summary>
    public class LinearPointsRequest : PointsRequestBase
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearPointsRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="variableManager">The variable manager.</param>
        /// <param name="pointsLCS">The points LCS.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="plateOrintation">The plate orintation.</param>
        /// <param name="step">The step.</param>
        public LinearPointsRequest(Document documentForReferences, D.RequestDataContext variableManager, PointsLCS pointsLCS, BaseDirection direction, PlateOrientation plateOrintation, Parameter step) : base(documentForReferences, variableManager, pointsLCS, direction, PointsRequestKind._10, plateOrintation, step)
        {
        }
        #endregion
    }
}

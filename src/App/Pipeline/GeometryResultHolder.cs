namespace App.Pipeline
{
    /// <summary>
    /// Результат создания.
    /// </summary>
    public class GeometryResultHolder
    {
        #region Поля

        /// <summary>
        /// Holds the shovel-parts builder result and may be null, since Convert(PathRequest) wraps
        /// a null result too.
        /// </summary>
        private readonly G.CreatedParts createdParts;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryResultHolder"/> class.
        /// </summary>
        /// <param name="createdParts">The created parts.</param>
        public GeometryResultHolder(G.CreatedParts createdParts)
        {
            this.createdParts = createdParts;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Созданные детали.
        /// </summary>
        /// <returns></returns>
        public G.CreatedParts Geometry()
        {
            return this.createdParts;
        }
        #endregion
    }
}

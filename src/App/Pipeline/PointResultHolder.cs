namespace App.Pipeline
{
    /// <summary>
    /// Результат создания.
    /// </summary>
    public class PointResultHolder
    {
        #region Поля

        /// <summary>
        /// Holds whatever createGenirTubeBuilder returned, including null when the build failed.
        /// </summary>
        private readonly J.JE createdParts;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="PointResultHolder"/> class.
        /// </summary>
        /// <param name="createdParts">The created parts.</param>
        public PointResultHolder(J.JE createdParts)
        {
            this.createdParts = createdParts;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Созданные детали.
        /// </summary>
        /// <returns></returns>
        public J.JE Result()
        {
            return this.createdParts;
        }
        #endregion
    }
}

namespace App.Pipeline
{
    /// <summary>
    /// Результат создания пластин.
    /// </summary>
    public class ModelResultHolder
    {
        #region Поля

        /// <summary>
        /// Holds the plate builder result as returned; the constructor does not check it for null.
        /// </summary>
        private readonly J.CreatedPlates parts;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelResultHolder"/> class.
        /// </summary>
        /// <param name="parts">The parts.</param>
        public ModelResultHolder(J.CreatedPlates parts) {
            this.parts = parts;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Детали.
        /// </summary>
        /// <returns></returns>
        public J.CreatedPlates Model()
        {
            return this.parts;
        }

        #endregion
    }
}

namespace App.Pipeline
{
    /// <summary>
    /// Результат создания ЛСК в заданной точке
    /// </summary>
    public class ModelElementResult
    {
        #region Поля

        /// <summary>
        /// Holds the created LCS as returned by the builder; it is never null-checked here.
        /// </summary>
        private readonly k.CreatedLcs lcs;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelElementResult"/> class.
        /// </summary>
        /// <param name="lcs">The LCS.</param>
        public ModelElementResult(k.CreatedLcs lcs)
        {
            this.lcs = lcs;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Gets the created LCS.
        /// </summary>
        /// <returns></returns>
        public k.CreatedLcs ModelElement()
        {
            return this.lcs;
        }

        #endregion
    }
}

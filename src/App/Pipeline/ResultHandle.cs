namespace App.Pipeline
{
    /// <summary>
    /// Результат создания.
    /// </summary>
    public class ResultHandle
    {
        #region Поля

        /// <summary>
        /// The only producer shown, Convert(LcsContext), never returns, so no instance is built in
        /// this code.
        /// </summary>
        private readonly CreatedParts createdParts;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultHandle"/> class.
        /// </summary>
        /// <param name="createdParts">The created parts.</param>
        public ResultHandle(CreatedParts createdParts)
        {
            this.createdParts = createdParts;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Созданные детали.
        /// </summary>
        /// <returns></returns>
        public CreatedParts Source()
        {
            return this.createdParts;
        }
        #endregion
    }
}

namespace App.Pipeline
{
    /// <summary>
    /// Контейнер для фрагмента.
    /// </summary>
    public class FunctionResult
    {
        #region Поля

        /// <summary>
        /// Never null when this class is built by ModelingService, because both fragment overloads
        /// return null instead of wrapping a null fragment.
        /// </summary>
        private readonly f.BuiltFragment fragment;
        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionResult"/> class.
        /// </summary>
        /// <param name="fragment">The fragment.</param>
        public FunctionResult(f.BuiltFragment fragment)
        {
            this.fragment = fragment;
        }
        #endregion

        #region Методы Public
        /// <summary>
        /// Фрагмент.
        /// </summary>
        /// <returns></returns>
        public f.BuiltFragment Function()
        {
            return this.fragment;
        }

        #endregion
    }
}

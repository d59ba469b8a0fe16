namespace App.Requests
{
    using App.Pipeline;
    using App.Pipeline.Localization;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Параметры запроса с ЛСК.
    /// </summary>
    public class LcsLookupRequest : ModelFaceContext
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="LcsLookupRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences"> Документ ссылок. </param>
        /// <param name="parameters"> Параметры. </param>
        /// <param name="lcs"> ЛСК. </param>
        public LcsLookupRequest(Document documentForReferences, J.ModelHost parameters, LCS lcs) : base(documentForReferences, parameters)
        {
            // Unlike LcsRequest, this passes only a message, so the exception has no parameter
            // name.
            this.LCS = lcs ?? throw new System.ArgumentNullException(LocalizedStrings.Text04());
        }
        #endregion

        #region Свойства

        /// <summary>
        /// LCS.
        /// </summary>
        public LCS LCS { get; }

        #endregion
    }
}

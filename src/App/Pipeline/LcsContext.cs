namespace App.Pipeline
{
    /// <summary>
    /// Контекст ЛСК: документ, владелец и ЛСК.
    /// </summary>
    public class LcsContext
    {
        #region Поля

        /// <summary>
        /// Stored as given; the constructor checks nothing, so any of the three values may be null
        /// and callers of the getters must allow for that.
        /// </summary>
        private readonly TFlex.Model.Document documentForReferences;

        private readonly lg variableManager;

        private readonly TFlex.Model.Model3D.LCS lcs;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="LcsContext"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="variableManager">The owner.</param>
        /// <param name="lcs">The lcs.</param>
        public LcsContext(TFlex.Model.Document documentForReferences, lg variableManager, TFlex.Model.Model3D.LCS lcs)
        {
            // No null checks here, unlike the request classes, which throw ArgumentNullException
            // on a missing document.
            this.documentForReferences = documentForReferences;
            this.variableManager = variableManager;
            this.lcs = lcs;
        }

        /// <summary>
        /// Gets the document for references.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.Document GetDocument()
        {
            return this.documentForReferences;
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <returns></returns>
        public lg GetOwner()
        {
            return this.variableManager;
        }

        /// <summary>
        /// Gets the LCS.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.Model3D.LCS GetLcs()
        {
            // The only consumer shown, Convert(LcsContext), throws NotImplementedException before
            // reading any of these values.
            return this.lcs;
        }

        #endregion
    }
}

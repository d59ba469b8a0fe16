namespace App.Pipeline
{
    using System;
    using App.Pipeline.Localization;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Параметры для создания ЛСК по объекту модели.
    /// </summary>
    public class ModelObjectRequest
    {
        #region Поля

        /// <summary>
        /// All three fields are non-null after construction, because the private constructor checks
        /// each one.
        /// </summary>
        private readonly TFlex.Model.Document documentForReferences;

        private readonly TFlex.Model.ModelObject lcs;

        /// <summary>
        /// Despite the name, this is what Owner() returns and what the LCS builder receives as its
        /// owner argument.
        /// </summary>
        private readonly k.kD size;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelObjectRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="size">The size.</param>
        /// <param name="lcs">The LCS.</param>
        public ModelObjectRequest(TFlex.Model.Document documentForReferences, k.kD size, LCS lcs) : this(documentForReferences, (TFlex.Model.ModelObject)lcs, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelObjectRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="size">The size.</param>
        /// <param name="lcs">The LCS.</param>
        public ModelObjectRequest(TFlex.Model.Document documentForReferences, k.kD size, TopolReference lcs) : this(documentForReferences, (TFlex.Model.ModelObject)lcs, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelObjectRequest"/> class.
        /// </summary>
        /// <param name="documentForReferences">The document for references.</param>
        /// <param name="size">The size.</param>
        /// <param name="lcs">The LCS.</param>
        public ModelObjectRequest(TFlex.Model.Document documentForReferences, k.kD size, Node3D lcs) : this(documentForReferences, (TFlex.Model.ModelObject)lcs, size)
        {
        }

        /// <summary>
        /// The public constructors narrow the accepted types to LCS, TopolReference and Node3D, the
        /// same three that Convert(ModelObjectRequest) dispatches on; casting each to ModelObject
        /// funnels them into this single checked path.
        /// </summary>
        private ModelObjectRequest(TFlex.Model.Document documentForReferences, TFlex.Model.ModelObject lcs, k.kD size)
        {
            // The document is checked before the object and the size, so with several nulls the
            // first of these three is the one reported.
            this.documentForReferences = documentForReferences ?? throw new System.ArgumentNullException(LocalizedStrings.Text02());
            this.lcs = lcs ?? throw new System.ArgumentNullException(LocalizedStrings.Text04());
            this.size = size ?? throw new System.ArgumentNullException(LocalizedStrings.Text05());
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Gets the document for references.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.Document Document()
        {
            return this.documentForReferences;
        }

        /// <summary>
        /// Gets the LCS.
        /// </summary>
        /// <returns></returns>
        public TFlex.Model.ModelObject ModelObject()
        {
            return this.lcs;
        }

        /// <summary>
        /// Получает размер.
        /// </summary>
        /// <returns></returns>
        public k.kD Owner()
        {
            return this.size;
        }

        #endregion
    }
}

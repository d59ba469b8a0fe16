namespace App.Requests
{
    using System;
    using e;
    using App.Pipeline;
    using App.Pipeline.Localization;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Параметры запроса по ЛСК.
    /// </summary>
    public class LcsRequest : RequestBase
    {
        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="LcsRequest"/> class.
        /// </summary>
        /// <param name="variableManager">The variable manager.</param>
        /// <param name="selectedDocument">The selected document.</param>
        /// <param name="lcs">The LCS.</param>
        public LcsRequest(D.RequestDataContext variableManager, Document selectedDocument, LCS lcs) : base(selectedDocument, variableManager)
        {
            // LCS is required; Name, BasePoint and Enabled keep their defaults (null, null, false)
            // unless the caller sets them.
            this.LCS = lcs ?? throw new System.ArgumentNullException(LocalizedStrings.Text44(), LocalizedStrings.Text45());
        }
        #endregion

        #region Свойства

        /// <summary>
        /// LCS.
        /// </summary>
        /// <value>
        /// LCS.
        /// </value>
        public LCS LCS { get; }

        /// <summary>
        /// Наименование.
        /// </summary>
        /// <value>
        /// Наименование.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Точка вставки.
        /// </summary>
        /// <value>
        /// Точка вставки.
        /// </value>
        public BasePoint3D BasePoint { get; set; }

        /// <summary>
        /// Признак включения.
        /// </summary>
        /// <value>
        /// <c>true</c> включено; <c>false</c> выключено.
        /// </value>
        public bool Enabled { get; set; }

        #endregion
    }
}

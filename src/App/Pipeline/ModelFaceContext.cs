/*
 * Abstract base state that fixes a document and host at construction and carries a target, two
 * faces and an active flag that callers may set at any time.
 */
using System;
using i;
using J;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Pipeline
{
    public abstract class ModelFaceContext
    {
        private ModelTarget m_target;
        private ModelFace m_primaryFace;
        private ModelFace m_secondaryFace;
        private bool m_isActive;

        /// <summary>
        /// Throws ArgumentNullException for a null document or factory, so Document and Host are
        /// never null afterwards; the other fields start as null or false.
        /// </summary>
        protected ModelFaceContext(Document document, ModelHost factory)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
            Host = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public Document Document { get; }
        public ModelHost Host { get; }

        /// <summary>
        /// Target, both faces and IsActive have unchecked public setters, so each may be null or
        /// replaced at any time.
        /// </summary>
        public ModelTarget Target
        {
            get => m_target;
            set => m_target = value;
        }

        public ModelFace PrimaryFace
        {
            get => m_primaryFace;
            set => m_primaryFace = value;
        }

        public ModelFace SecondaryFace
        {
            get => m_secondaryFace;
            set => m_secondaryFace = value;
        }

        public bool IsActive { get => m_isActive; set => m_isActive = value; }
    }
}

/*
 * Holds the settings of a beam-on-path favorite: profile guid, material, global trim type, fix
 * point and rotation. Guid and material default to values from ApplicationSession, the two modes
 * default to IsolatedTrimming and Middle2D, and rotation defaults to 0.0. Update copies all five
 * from a PayloadState.
 */
using System;
using ApplicationSession = an.ApplicationSession;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Favorites
{
    /// <summary>
    /// Полезная нагрузка для элемента избранного подробностей балки по траектории.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BeamOnPathFavoriteItemPayload
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public BeamOnPathFavoriteItemPayload()
        {
        }

        public Guid BeamProfileGuid { get; set; } = new Guid(ApplicationSession.ag());

        public string Material { get; set; } = ApplicationSession.aH();

        public SelectionMode GlobalTrimType { get; set; } = SelectionMode.IsolatedTrimming;

        public SelectionMode FixPoint { get; set; } = SelectionMode.Middle2D;

        /// <summary>
        /// Update writes into Value of this same instance and never replaces it, so any holder of
        /// the parameter object sees the new rotation.
        /// </summary>
        public AppBootstrap.ModelParameter RotationDegree { get; set; } = new AppBootstrap.ModelParameter(0.0);

        /// <summary>
        /// Обновление полезной нагрузки.
        /// </summary>
        public void Update(BeamOnPathFavorites.PayloadState variables)
        {
            // The profile guid and the material are both read through variables.A(), one from its
            // A().Guid and one from its a().
            this.BeamProfileGuid = variables.A().A().Guid;
            this.Material = variables.A().a();
            this.GlobalTrimType = variables.D();
            this.FixPoint = variables.c();
            this.RotationDegree.Value = variables.b().Value;
        }
    }
}

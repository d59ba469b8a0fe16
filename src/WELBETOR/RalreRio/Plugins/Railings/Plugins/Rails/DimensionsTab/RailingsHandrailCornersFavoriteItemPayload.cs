/*
 * Holds a left and right corner payload and copies values between them and a dialog options model,
 * handing each side to that corner payload's own UpdateFromModel or ApplyToModel. Both directions
 * do nothing when the model is null.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class RailingsHandrailCornersFavoriteItemPayload
    {
        #region Properties

        public RailingsHandrailCornerFavoriteItemPayload Left { get; set; } = new RailingsHandrailCornerFavoriteItemPayload();

        public RailingsHandrailCornerFavoriteItemPayload Right { get; set; } = new RailingsHandrailCornerFavoriteItemPayload();

        #endregion

        #region Public methods

        public void UpdateFromModel(global::Gui.DialogOptions handlaufeckenValues)
        {
            if (handlaufeckenValues is null)
            {
                return;
            }
            // Sides that were set to null are recreated here so both updates below have a target.
            Left ??= new RailingsHandrailCornerFavoriteItemPayload();
            Right ??= new RailingsHandrailCornerFavoriteItemPayload();
            Left.UpdateFromModel(handlaufeckenValues.GetLeft());
            Right.UpdateFromModel(handlaufeckenValues.GetRight());
        }

        public void ApplyToModel(global::Gui.DialogOptions handlaufeckenValues)
        {
            if (handlaufeckenValues is null)
            {
                return;
            }
            // Unlike UpdateFromModel, a null side is skipped rather than recreated, leaving that
            // side of the model unchanged.
            Left?.ApplyToModel(handlaufeckenValues.GetLeft());
            Right?.ApplyToModel(handlaufeckenValues.GetRight());
        }

        #endregion
    }
}

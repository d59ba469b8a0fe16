/*
 * Narrows selection of topological elements to one geometry type. The base is always built for the
 * topological object type, while the geometry type derived from the constructor argument drives
 * acceptance, naming, the button it updates and the saved state. As a result IsFor and MatchesName
 * answer both for the geometry's object type and for the topological type, but only TopolReference
 * objects of the matching geometry are accepted.
 */
using App.Commands;
using e;
using System;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Selection
{
    internal class GeometryTypeSelectionFilter : ObjectTypeSelectionFilter
    {
        private GeometryType mGeometryType = GeometryType.None;
        protected GeometryTypeSelectionFilter(ObjectType InfoType) : base(ObjectType.Topol)
        {
            mGeometryType = InfoType.GetGeometryType();
        }

        /// <summary>
        /// Unlike the base, this ignores GroupType: anything that is not a TopolReference is
        /// rejected even when the filter is active and visible.
        /// </summary>
        public override bool CanAccept(ModelObject InObject)
        {
            if (IsActive && IsVisible)
            {
                if (InObject is TopolReference)
                    return (InObject as TopolReference).GeometryType == mGeometryType;
            }
            return false;
        }

        public override bool IsFor(ObjectType InType)
        {
            return (mGeometryType.ToObjectType() == InType) || base.IsFor(InType);
        }

        /// <summary>
        /// Compares case-insensitively after trimming, so " None " matches a filter whose geometry
        /// type is None. A miss falls back to the base comparison with the topological type's name.
        /// </summary>
        public override bool MatchesName(string Word)
        {
            var geometryType = Enum.GetName(typeof(GeometryType), mGeometryType).ToLower().Trim();
            var is_suit = Word.ToLower().Trim() == geometryType;
            if (is_suit)
                return is_suit;
            else
                return base.MatchesName(Word);
        }

        public override void HandleButtonClick(SelectionFilterButtonClickEventArgs e, SelectionCommand io)
        {
            if (e.ButtonType == SelectionFilterButtonType.CommandAborted)
            {
                IsActive = false;
                Detach(io);
                return;
            }
            var geometry = mGeometryType.ToObjectType();
            if (!IsVisible || geometry != e.ObjectType)
                return;
            IsActive = !IsActive;
            Detach(io);
            RaiseChanged();
        }

        /// <summary>
        /// Updates the button of the geometry's object type, not the topological type held by the
        /// base.
        /// </summary>
        public override void Detach(SelectionCommand IODoc)
        {
            var objectType = mGeometryType.ToObjectType();
            IODoc.ShowSelectionFilterButton(objectType, IsVisible);
            IODoc.SetSelectionFilterButtonState(objectType, IsActive, IsPressed);
            IODoc.SetSelectionFilterButtonToolTip(objectType, Title);
        }

        protected internal override ObjectDescriptor CreateState()
        {
            return new ObjectDescriptor()
            {
                ObjectType = mGeometryType.ToObjectType(),
                IsActive = IsActive
            };
        }

        public static SelectionFilter GetFilter(ObjectType InfoType)
        {
            return new GeometryTypeSelectionFilter(InfoType);
        }
    }
}

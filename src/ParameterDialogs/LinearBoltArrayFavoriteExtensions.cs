/*
 * Copies a saved favorite payload onto the variables of a linear bolt array. A null payload leaves
 * the array unchanged. Otherwise it sets kind, insert position, favorite id, the three counts,
 * both identical-distance flags, rotation and circle diameter, then replaces both distance lists,
 * applies the per-hole values and finally the connecting elements.
 */
using WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace ParameterDialogs
{
    public static class LinearBoltArrayFavoriteExtensions
    {
        public static void ApplyLinearBoltArrayFavorite(this BoltVariables.LinearBoltArray variableManager, LinearBoltArrayFavoriteItemPayload payload)
        {
            if (payload == null)
            {
                return;
            }
            variableManager.GetKind().A(payload.Layout.A());
            variableManager.d().A(payload.InsertPosition.A());
            variableManager.SetFavoriteId(payload.GUID);
            variableManager.SetHorizontalCount(payload.NH);
            variableManager.SetVerticalCount(payload.NV);
            variableManager.SetCircleCount(payload.NC);
            variableManager.SetHorizontalIdentical(payload.AllDistancesHorizontalIdentical);
            variableManager.SetVerticalIdentical(payload.AllDistancesVerticalIdentical);
            variableManager.GetRotation().Value = payload.Rotation.Value;
            variableManager.GetCircleDiameter().Value = payload.PartialCircleDiameter.Value;
            // Both distance lists are rebuilt from the payload, so their lengths follow it: three
            // payload items give three distances, whatever the count was before.
            ApplyDistances(payload.DistancesH, payload.DistancesV, ref variableManager);
            if (payload.LongholeVarsCollection != null)
            {
                // The loop runs over the array's own B() count and reads the payload collection at
                // the same index, so the payload needs at least that many entries, and extra ones
                // are ignored. The whole step is skipped when the collection is null.
                for (int i = 0; i < variableManager.B().Count; ++i)
                {
                    variableManager.B()[i].ApplyLongholeVarsFavorite(payload.LongholeVarsCollection[i]);
                }
            }
            // Applied last, to the array's A() variables, every time the payload is not null.
            payload.ConnectingElementsVariables.ToConnectingElementsVars(variableManager.A());
        }

        private static void ApplyDistances(List<Parameters2.ParameterItem> _dH, List<Parameters2.ParameterItem> _dV, ref BoltVariables.LinearBoltArray variableManager)
        {
            // The old list is emptied before a new list built from the payload values is
            // installed.
            variableManager.GetHorizontalDistances().Clear();
            variableManager.SetHorizontalDistances(_dH.Select(_ => new Parameter(_.Value)).ToList());
            variableManager.GetVerticalDistances().Clear();
            variableManager.SetVerticalDistances(_dV.Select(_ => new Parameter(_.Value)).ToList());
        }
    }
}

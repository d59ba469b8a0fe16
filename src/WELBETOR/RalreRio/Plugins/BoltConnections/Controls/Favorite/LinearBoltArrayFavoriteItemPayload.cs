/*
 * Holds a JSON-serializable copy of a linear bolt array's settings: layout, insert position, an
 * id, three counts, identical-distance flags, rotation, circle diameter, horizontal and vertical
 * distances, longhole entries and connecting-element settings. A new instance starts from fixed
 * defaults: counts 2, 2 and 3, distances and diameter 100, rotation 0 and four default longhole
 * entries. Update copies current values from a BoltVariables.LinearBoltArray. It fills nested
 * objects in place and replaces the distance and longhole lists with new lists built from the
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class LinearBoltArrayFavoriteItemPayload
    {
        public BoltLayouts.ArrayKind Layout { get; set; } = new BoltLayouts.ArrayKind();
        
        public BoltLayouts.AlignmentSetting InsertPosition { get; set; } = new BoltLayouts.AlignmentSetting();
        
        public Guid GUID { get; set; } = new Guid(BoltOptions.DrawingStyles.ZR);
        
        public int NH { get; set; } = 2;
        
        public int NV { get; set; } = 2;
        
        public int NC { get; set; } = 3;
        
        public BoltOptions.CheckMode AllDistancesHorizontalIdentical { get; set; } = BoltOptions.CheckMode.A;
        
        public BoltOptions.CheckMode AllDistancesVerticalIdentical { get; set; } = BoltOptions.CheckMode.A;
        
        /// <summary>
        /// Replace makes Json.NET build a new list from the JSON instead of appending to the four
        /// default entries. A saved list of two therefore loads as two, not six.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<LongholeVarsFavoriteItemPayload> LongholeVarsCollection { get; set; } = new List<LongholeVarsFavoriteItemPayload>
        {
            new LongholeVarsFavoriteItemPayload(),
            new LongholeVarsFavoriteItemPayload(),
            new LongholeVarsFavoriteItemPayload(),
            new LongholeVarsFavoriteItemPayload()
        };
        
        public Parameters2.ParameterItem Rotation { get; set; } = new Parameters2.ParameterItem(0d);
        
        public Parameters2.ParameterItem PartialCircleDiameter { get; set; } = new Parameters2.ParameterItem(100d);
        
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Parameters2.ParameterItem> DistancesH { get; set; } = Enumerable.Repeat(new Parameters2.ParameterItem(100d), 7).ToList();
        
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Parameters2.ParameterItem> DistancesV { get; set; } = Enumerable.Repeat(new Parameters2.ParameterItem(100d), 7).ToList();
        
        public ConnectingElementsVariablesFavoriteItemPayload ConnectingElementsVariables { get; set; } = new ConnectingElementsVariablesFavoriteItemPayload();

        /// <summary>
        /// A null source returns early and leaves every property as it was.
        /// </summary>
        public void Update(BoltVariables.LinearBoltArray parameters)
        {
            if (parameters == null)
            {
                return;
            }

            this.Layout.A(parameters.GetKind().A());
            this.InsertPosition.A(parameters.d().A());
            this.GUID = parameters.GetFavoriteId();
            this.NH = parameters.GetHorizontalCount();
            this.NV = parameters.GetVerticalCount();
            this.NC = parameters.GetCircleCount();
            this.AllDistancesHorizontalIdentical = parameters.GetHorizontalIdentical();
            this.AllDistancesVerticalIdentical = parameters.GetVerticalIdentical();
            ((Parameter)this.Rotation).Value = parameters.GetRotation().Value;
            ((Parameter)this.PartialCircleDiameter).Value = parameters.GetCircleDiameter().Value;
            // Each distance becomes a new ParameterItem built from the source's Value. Each list's
            // length follows the source rather than the seven defaults.
            this.UpdateDistancePropertiesFromList(parameters.GetHorizontalDistances(), parameters.GetVerticalDistances());

            // Clear empties the old list object before the property points at a new one, so any
            // other holder of the old list sees it empty.
            this.LongholeVarsCollection.Clear();
            this.LongholeVarsCollection = parameters.B().Select(x => {
                var ni = new LongholeVarsFavoriteItemPayload();
                ni.Update(x);
                return ni;
            }).ToList();
            
            this.ConnectingElementsVariables.Update(parameters.A());
        }
        
        private void UpdateDistancePropertiesFromList(List<Parameter> distancesH, List<Parameter> distancesV)
        {
            this.DistancesH.Clear();
            this.DistancesH = distancesH.Select(x => new Parameters2.ParameterItem(x.Value)).ToList();
            this.DistancesV.Clear();
            this.DistancesV = distancesV.Select(x => new Parameters2.ParameterItem(x.Value)).ToList();
        }
    }
}

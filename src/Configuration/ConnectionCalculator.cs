using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector;
using ChangeFlags = AnchorPlate.ChangeFlags;

namespace Configuration
{
    /// <summary>
    /// Sizes a bolt connection (for the configuration window): the length a bolt needs
    /// is the pack it clamps (less what the head sinks into the first hole) plus every washer and nut in use; a pack
    /// whose last hole is threaded counts that hole's thread depth instead of its thickness. The bolt's length is the
    /// shortest catalogue length that reaches it.
    /// </summary>
    public static class ConnectionCalculator
    {
        public static ConnectionData Calculate(ConnectionModel model, List<ConnectorEntry> entries)
        {
            var details = new List<KeyValuePair<string, double>>();
            double pack = 0d;
            if (entries != null && entries.Count > 0)
            {
                int last = Math.Min(entries.Count, model.GetHoleCount() == 0 ? 3 : model.GetHoleCount()) - 1;
                for (int index = 0; index <= last; index++)
                {
                    ConnectorEntry entry = entries[index];
                    BoreHoleParameters hole = entry.GetIndex() < model.GetHoles().Length ? model.GetHoles()[entry.GetIndex()] : null;
                    bool screwedIn = index == last && hole != null && hole.GetState() == ConnectorState.Threaded && hole.ThreadDepth > 0d;
                    pack += screwedIn ? hole.ThreadDepth : entry.GetThickness();
                }
            }
            else
            {
                pack = model.GetThickness();
            }
            pack -= GetHoleAllowance(model.GetHoles()[0]);
            details.Add(new KeyValuePair<string, double>(Labels.MetricThickness(), pack));

            double total = pack;
            foreach (KeyValuePair<CatalogItem, bool> part in UsedParts(model))
            {
                if (!part.Value || part.Key == null)
                    continue;
                total += part.Key.GetHeight();
                details.Add(new KeyValuePair<string, double>(part.Key.GetName(), part.Key.GetHeight()));
            }

            double boltLength = total;
            CatalogItem bolt = model.GetBolt();
            if (bolt != null && bolt.GetLengths() != null && bolt.GetLengths().Count > 0)
            {
                List<double> longEnough = bolt.GetLengths().Where(length => length >= total).ToList();
                boltLength = longEnough.Count > 0 ? longEnough.Min() : 0d;
            }
            return new ConnectionData(total, boltLength, details);
        }

        /// <summary>
        /// How deep the bolt's head sinks into a hole: a counterbore's depth, a countersink's or chamfer's depth; a
        /// plain or missing hole takes none.
        /// </summary>
        public static double GetHoleAllowance(BoreHoleParameters hole)
        {
            if (hole == null)
                return 0d;
            switch (hole.GetHoleType())
            {
                case BoreHoleType.Counterbore:
                case BoreHoleType.Stepped:
                    return hole.CounterBoreDepth;
                case BoreHoleType.Countersink:
                case BoreHoleType.CountersunkAngled:
                case BoreHoleType.ChamferByDepth:
                case BoreHoleType.ChamferByDiameter:
                    return hole.ChamferDepth;
                default:
                    return 0d;
            }
        }

        /// <summary>
        /// The summary's tooltip: one line a layer, its name and its height.
        /// </summary>
        public static string GetTooltip(ConnectionModel model, List<KeyValuePair<string, double>> details, List<ConnectorEntry> entries)
        {
            return string.Join(Environment.NewLine, details.Select(detail => detail.Key + StringTable.TableString204() + Math.Round(detail.Value, 2).ToString(CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// What changed in the configured connection against the one the window was given: another part or part in
        /// use, kit or hole (state, machining or size) changes the connection's structure; another variant, length or
        /// thickness its parameters; nothing, None.
        /// </summary>
        public static ChangeFlags Compare(ConnectionModel initial, ConnectionModel current)
        {
            if (initial == null || current == null)
                return initial == current ? ChangeFlags.None : ChangeFlags.Structure;
            ChangeFlags changes = ChangeFlags.None;
            List<KeyValuePair<CatalogItem, bool>> before = UsedParts(initial);
            List<KeyValuePair<CatalogItem, bool>> after = UsedParts(current);
            for (int index = 0; index < before.Count; index++)
            {
                if (before[index].Value != after[index].Value || before[index].Key?.GetName() != after[index].Key?.GetName()
                    || before[index].Key?.GetStrengthClass() != after[index].Key?.GetStrengthClass())
                    changes |= ChangeFlags.Structure;
            }
            if (initial.GetBolt()?.GetName() != current.GetBolt()?.GetName() || initial.IsBoltUsed() != current.IsBoltUsed() || initial.IsKit() != current.IsKit())
                changes |= ChangeFlags.Structure;
            for (int index = 0; index < initial.GetHoles().Length; index++)
            {
                BoreHoleParameters a = initial.GetHoles()[index];
                BoreHoleParameters b = current.GetHoles()[index];
                if (a == null || b == null)
                {
                    if (a != b)
                        changes |= ChangeFlags.Structure;
                    continue;
                }
                if (a.GetState() != b.GetState() || a.IsThrough() != b.IsThrough() || a.GetHoleType() != b.GetHoleType() || a.GetDiameter() != b.GetDiameter()
                    || a.GetDepth() != b.GetDepth() || a.ThreadDepth != b.ThreadDepth || a.CounterBoreDepth != b.CounterBoreDepth
                    || a.ChamferDepth != b.ChamferDepth)
                    changes |= ChangeFlags.Structure;
            }
            if (initial.GetVariant() != current.GetVariant() || initial.GetNominalLength() != current.GetNominalLength()
                || initial.GetTotalLength() != current.GetTotalLength() || initial.GetThickness() != current.GetThickness())
                changes |= ChangeFlags.Parameters;
            return changes;
        }

        private static List<KeyValuePair<CatalogItem, bool>> UsedParts(ConnectionModel model)
        {
            return new List<KeyValuePair<CatalogItem, bool>>
            {
                new KeyValuePair<CatalogItem, bool>(model.GetHeadLockNut(), model.IsHeadLockNutUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetHeadNut(), model.IsHeadNutUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetHeadWasher(), model.IsHeadWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetHeadSecondWasher(), model.IsHeadSecondWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetFirstWasher(), model.IsFirstWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetSecondWasher(), model.IsSecondWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetFirstNutWasher(), model.IsFirstNutWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetSecondNutWasher(), model.IsSecondNutWasherUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetNut(), model.IsNutUsed()),
                new KeyValuePair<CatalogItem, bool>(model.GetLockNut(), model.IsLockNutUsed()),
            };
        }
    }
}

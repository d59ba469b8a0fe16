/*
 * Converts stored straight-stairs favorites from the first payload shape to the second, for
 * favorites whose descriptor names one fixed writer. MigrateAll drops standard items and hands
 * each remaining item to MigrateItem. MigrateItem builds a new item with the same name, converts
 * the payload through MigratePayload and then copies the identity and flag properties across by
 * reflection. MigratePayload copies the flat settings one by one and spreads the single set of
 * connector values in the old binding variables into per-side connectors. Every converted payload
 * is marked as coming from old favorites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using d;
using FavoriteDescriptor = FavoriteContracts.SyncRequest;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;

namespace App.Bindings
{
    internal class StraightStairsFavoriteMigrator : FavoriteItemMigration<StraightStairsFavoriteItemPayloadV1, StraightStairsFavoriteItemPayloadV2>
    {
        /// <summary>
        /// Fixed identifier returned by Kind; it is a plain constant, so changing it changes the
        /// key under which this migration reports itself.
        /// </summary>
        private const string MigrationKind = "20260319_straight_stairs_favorites_sided_binding";

        /// <summary>
        /// Stored as a UTC midnight value so the same instant is returned whatever the local time
        /// zone of the machine.
        /// </summary>
        private readonly DateTime releaseDate =
            new DateTime(2026, 3, 19, 0, 0, 0, DateTimeKind.Utc);

        public override string Kind()
        {
            return MigrationKind;
        }

        public override DateTime ReleaseDate()
        {
            return releaseDate;
        }

        /// <summary>
        /// Accepts only descriptors whose A() value equals one fixed writer name. The comparison is
        /// ordinal but ignores case, so a name that differs only in letter case still matches. A
        /// null descriptor throws instead of returning false.
        /// </summary>
        public override bool Matches(FavoriteDescriptor descriptor)
        {
            if (descriptor == null) throw new ArgumentNullException(nameof(descriptor));
            if (string.Equals(
                    descriptor.A(),
                    "GarnebexStepsPlugin.TemporaryFavorites.StandardFavorites.TemporaryFavoritesStairsLastUsedFavoriteWriter",
                    StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null item sequence yields an empty result, but a null descriptor still throws, even
        /// though the descriptor is not otherwise read here.
        /// </summary>
        public override IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayloadV2>> MigrateAll(
            IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayloadV1>> items,
            FavoriteDescriptor descriptor)
        {
            if (descriptor == null) throw new ArgumentNullException(nameof(descriptor));
            if (items == null) return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayloadV2>>();

            // Standard items are dropped before conversion, so every item that reaches MigrateItem
            // has IsStandard false. For example, three items of which one is standard give two
            // converted items.
            var source = items
                .Where(it => !it.IsStandard)
                .ToArray();

            var result = new List<FavoriteItem<StraightStairsFavoriteItemPayloadV2>>();

            foreach (var item in source)
            {
                var mapped = MigrateItem(item);
                result.Add(mapped);
            }

            // When nothing survives the filter, the shared empty enumerable is returned rather
            // than the empty list, so callers never receive the mutable list in that case.
            if (result.Count == 0) return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayloadV2>>();
            return result;
        }

        /// <summary>
        /// Builds the second-shape item from the original name and the converted payload.
        /// Properties the constructor does not take are copied afterwards by CopyServiceFields.
        /// </summary>
        private FavoriteItem<StraightStairsFavoriteItemPayloadV2> MigrateItem(
            FavoriteItem<StraightStairsFavoriteItemPayloadV1> item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));

            // A null payload is not an error here: MigratePayload returns null, and the new item
            // is created with a null payload.
            var payload2 = MigratePayload(item.Payload);

            var dst = new FavoriteItem<StraightStairsFavoriteItemPayloadV2>(item.Name, payload2);

            CopyServiceFields(item, dst);

            return dst;
        }

        /// <summary>
        /// Carries over the identity and the three flags so the converted item keeps its place and
        /// selection state. Each copy goes through TrySetProperty, so a property that is missing or
        /// has no setter is skipped silently.
        /// </summary>
        private static void CopyServiceFields(
            FavoriteItem<StraightStairsFavoriteItemPayloadV1> source,
            FavoriteItem<StraightStairsFavoriteItemPayloadV2> target)
        {
            TrySetProperty(target, "Id", source.Id);
            TrySetProperty(target, nameof(FavoriteItem<StraightStairsFavoriteItemPayloadV2>.IsStandard), source.IsStandard);
            TrySetProperty(target, nameof(FavoriteItem<StraightStairsFavoriteItemPayloadV2>.IsLastValues), source.IsLastValues);
            TrySetProperty(target, nameof(FavoriteItem<StraightStairsFavoriteItemPayloadV2>.IsSelected), source.IsSelected);
        }

        /// <summary>
        /// Looks the property up on the closed generic item type, including non-public setters,
        /// which lets values be written that the public surface may not allow.
        /// </summary>
        private static void TrySetProperty<TPayload, TValue>(FavoriteItem<TPayload> target, string propertyName, TValue value)
        {
            var p = typeof(FavoriteItem<TPayload>).GetProperty(propertyName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic);
            // A name that does not resolve, or a property without a setter, is ignored rather than
            // raising, so a copy can be lost without any error.
            if (p == null) return;
            if (!p.CanWrite) return;
            p.SetValue(target, value);
        }

        /// <summary>
        /// Copies every field of the old payload into a fresh second-shape payload. The one value
        /// not taken from the source is the FromOldFavorites marker, and the binding variables are
        /// restructured below.
        /// </summary>
        private StraightStairsFavoriteItemPayloadV2 MigratePayload(StraightStairsFavoriteItemPayloadV1 source)
        {
            if (source == null) return null;

            var dst = new StraightStairsFavoriteItemPayloadV2();

            // ------- простые поля -------
            dst.IsFixedWidth = source.IsFixedWidth;
            // Simple fields are copied one to one. A field added to both payload shapes is carried
            // over only if a line for it is added here.
            dst.LeftBeamMaterial = source.LeftBeamMaterial;
            dst.RightBeamMaterial = source.RightBeamMaterial;

            dst.Material = source.Material;
            dst.TopPlatformMaterial = source.TopPlatformMaterial;
            dst.BottomPlatformMaterial = source.BottomPlatformMaterial;

            dst.Side = source.Side;

            dst.StairsWidth = source.StairsWidth;
            dst.StairsHeight = source.StairsHeight;
            dst.StairsLength = source.StairsLength;
            dst.GapToWall = source.GapToWall;

            dst.StepProtection = source.StepProtection;
            dst.Vs = source.Vs;

            dst.TopEdgeBinding = source.TopEdgeBinding;
            dst.BottomEdgeBinding = source.BottomEdgeBinding;

            dst.AdjustTopLevels = source.AdjustTopLevels;

            dst.StepsNumber = source.StepsNumber;
            dst.StepHole = source.StepHole;

            dst.ScrewSpacing = source.ScrewSpacing;
            dst.DistanceScrewWithSlot = source.DistanceScrewWithSlot;

            dst.RightGap = source.RightGap;
            dst.LeftGap = source.LeftGap;

            dst.UnderCutting = source.UnderCutting;

            dst.TopPlatformParameter = source.TopPlatformParameter;
            dst.BottomPlatformParameter = source.BottomPlatformParameter;

            dst.Switch = source.Switch;

            dst.StepDepth = source.StepDepth;
            dst.StepWidth = source.StepWidth;
            dst.BearingBarsHeight = source.BearingBarsHeight;

            dst.InsertTopPlatform = source.InsertTopPlatform;
            dst.InsertBottomPlatform = source.InsertBottomPlatform;

            dst.InsertLeftFrame = source.InsertLeftFrame;
            dst.InsertRightFrame = source.InsertRightFrame;

            dst.StairsLowerPartType = source.StairsLowerPartType;
            dst.TopFramingExtension = source.TopFramingExtension;
            dst.BottomFramingExtension = source.BottomFramingExtension;

            dst.YDirectionSupportVerticalOffset = source.YDirectionSupportVerticalOffset;
            dst.StairsFramingTopVerticalOffset = source.StairsFramingTopVerticalOffset;
            dst.StairsFramingBottomVerticalOffset = source.StairsFramingBottomVerticalOffset;

            dst.Cutlery = source.Cutlery;

            dst.RotationBeamR = source.RotationBeamR;
            dst.RotationBeamL = source.RotationBeamL;

            dst.Appearance = source.Appearance;
            dst.Gradient = source.Gradient;
            dst.GradientAngle = source.GradientAngle;

            dst.FrameTypeL = source.FrameTypeL;
            dst.FrameTypeR = source.FrameTypeR;

            dst.LengthMode = source.LengthMode;
            dst.StepSize = source.StepSize;

            dst.LeftBeamProfileGuid = source.LeftBeamProfileGuid;
            dst.RightBeamProfileGuid = source.RightBeamProfileGuid;

            dst.InsertPoint = source.InsertPoint;

            dst.StairsHeightExpression = source.StairsHeightExpression;
            dst.StairsLengthExpression = source.StairsLengthExpression;
            dst.StairsWidthExpression = source.StairsWidthExpression;

            // Always set to true, so any payload produced by this migration can be told apart from
            // one created in the second shape directly.
            dst.FromOldFavorites = true; // осознанный маркер миграции

            dst.StepSizeDenomination = source.StepSizeDenomination;
            dst.StepGridVariables = source.StepGridVariables;
            dst.PlatformGridVariables = source.PlatformGridVariables;
            dst.StepType = source.StepType;
            dst.FramesEqual = source.FramesEqual;
            dst.ConstructionMode = source.ConstructionMode;

            // The old step binding variables hold one set of connector values; the new shape has a
            // left and a right connector. Both receive the same values, after which they can be
            // changed independently. When the source block is null, the new payload's step binding
            // variables keep whatever values the new payload was created with.
            if (source.StepBindingVars != null)
            {
                dst.StepBindingVars.CollarDistance = source.StepBindingVars.CollarDistance;
                dst.StepBindingVars.CollarThickness = source.StepBindingVars.CollarThickness;
                dst.StepBindingVars.CollarLength = source.StepBindingVars.CollarLength;
                dst.StepBindingVars.PlateAngle = source.StepBindingVars.PlateAngle;
                dst.StepBindingVars.PlateThickness = source.StepBindingVars.PlateThickness;
                dst.StepBindingVars.PlateDistance = source.StepBindingVars.PlateDistance;
                dst.StepBindingVars.PlateHeight = source.StepBindingVars.PlateHeight;
                dst.StepBindingVars.PlateHoleDistance = source.StepBindingVars.PlateHoleDistance;
                dst.StepBindingVars.StepConnection = source.StepBindingVars.StepConnection;

                // Left/Right независимы
                CopyConnector(source.StepBindingVars, dst.StepBindingVars.LeftConnector);
                CopyConnector(source.StepBindingVars, dst.StepBindingVars.RightConnector);
            }

            // Platform binding variables have a single connector in the new shape. The collar and
            // plate values are copied directly, and the connector values come from the flat old
            // fields.
            if (source.PlatformBindingVars != null)
            {
                dst.PlatformBindingVars.CollarDistance = source.PlatformBindingVars.CollarDistance;
                dst.PlatformBindingVars.CollarThickness = source.PlatformBindingVars.CollarThickness;
                dst.PlatformBindingVars.CollarLength = source.PlatformBindingVars.CollarLength;
                dst.PlatformBindingVars.PlateAngle = source.PlatformBindingVars.PlateAngle;
                dst.PlatformBindingVars.PlateThickness = source.PlatformBindingVars.PlateThickness;
                dst.PlatformBindingVars.PlateDistance = source.PlatformBindingVars.PlateDistance;
                dst.PlatformBindingVars.PlateHeight = source.PlatformBindingVars.PlateHeight;
                dst.PlatformBindingVars.PlateHoleDistance = source.PlatformBindingVars.PlateHoleDistance;
                dst.PlatformBindingVars.StepConnection = source.PlatformBindingVars.StepConnection;

                CopyConnector(source.PlatformBindingVars, dst.PlatformBindingVars.Connector);

                dst.PlatformBindingVars.Connector.InsertBolts = source.PlatformBindingVars.InsertBolts;
                dst.PlatformBindingVars.Connector.InsertWashers = source.PlatformBindingVars.InsertWashers;
                dst.PlatformBindingVars.Connector.InsertHoles = source.PlatformBindingVars.InsertHoles;

                dst.PlatformBindingVars.Connector.StepHoleDiameter = source.PlatformBindingVars.StepHoleDiameter;
                dst.PlatformBindingVars.Connector.Thread = source.PlatformBindingVars.Thread;
                dst.PlatformBindingVars.Connector.TensileStrengthClass = source.PlatformBindingVars.TensileStrengthClass;
            }

            return dst;
        }

        /// <summary>
        /// Moves the six connector values (thread, hole diameter, strength class and the bolt, hole
        /// and washer insert flags) from an old binding block into one side's connector. It is used
        /// for the left and right step connectors and for the platform connector.
        /// </summary>
        private static void CopyConnector(
            BindingVarsFavoriteItemPayloadV1 source,
            ConnectorSideVarsFavoriteItemPayload target)
        {
            target.Thread = source.Thread;
            target.StepHoleDiameter = source.StepHoleDiameter;
            target.TensileStrengthClass = source.TensileStrengthClass;
            target.InsertBolts = source.InsertBolts;
            target.InsertHoles = source.InsertHoles;
            target.InsertWashers = source.InsertWashers;
        }
    }
}

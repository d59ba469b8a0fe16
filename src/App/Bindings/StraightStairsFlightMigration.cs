/*
 * Converts straight-stairs favorites from the V2 payload to the V3 payload, keeping each item's
 * name, Id and flags. ConvertItems drops standard items and passes each remaining item to
 * ConvertItem. ConvertItem builds the new payload with ConvertPayload and then copies the Id and
 * flags onto the new item through reflection. ConvertPayload copies the beam and frame fields
 * directly onto the V3 payload. It moves the flight-related fields into one flight entry and
 * derives two platform entries from the top and bottom platform fields, while also keeping those
 * platform fields at the top level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using d;
using FavoriteDescriptor = FavoriteContracts.SyncRequest;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using L;
using FavoriteSelectionKind = App.Utilities.Tier;
using ItemKind = App.Utilities.ProfileShape;
using ItemName = App.Utilities.Side;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
  internal class StraightStairsFlightMigration : FavoriteItemMigration<StraightStairsFavoriteItemPayloadV2, StraightStairsFavoriteItemPayloadV3>
  {
    private const string MigrationKey = "20260421_straight_stairs_favorites_flights_platforms";

    /// <summary>
    /// Kind is Utc, so the value does not shift with the local time zone of the machine running the
    /// migration.
    /// </summary>
    private readonly DateTime versionDate = new DateTime(2026, 4, 21, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// The key comes from the string table, which also supplies the argument and property names
    /// used throughout this class.
    /// </summary>
    public override string GetKey()
    {
      return StringTable.Text189();
    }

    public override DateTime GetVersionDate()
    {
      return this.versionDate;
    }

    /// <summary>
    /// A null descriptor throws at once. Otherwise the descriptor matches when descriptor.A()
    /// equals the string-table entry under ordinal, case-insensitive comparison, so values that
    /// differ only in letter case still match.
    /// </summary>
    public override bool IsMatch(FavoriteDescriptor descriptor)
    {
      if (descriptor == null)
        throw new ArgumentNullException(StringTable.Text190());
      return string.Equals(descriptor.A(), StringTable.Text191(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The descriptor is only null-checked here; a null descriptor throws even when items is null.
    /// Null items yield an empty sequence. Standard items are not carried over, and the rest keep
    /// their input order. For example, three items of which one is standard produce two converted
    /// items, and an input holding only standard items produces an empty sequence.
    /// </summary>
    public override IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayloadV3>> ConvertItems(IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayloadV2>> items, FavoriteDescriptor descriptor)
    {
      if (descriptor == null)
        throw new ArgumentNullException(StringTable.Text190());
      if (items == null)
        return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayloadV3>>();
      // ToArray runs the filter once over the input, so the source sequence is enumerated a single
      // time before conversion starts.
      FavoriteItem<StraightStairsFavoriteItemPayloadV2>[] array = items.Where((FavoriteItem<StraightStairsFavoriteItemPayloadV2> item) => !item.IsStandard).ToArray<FavoriteItem<StraightStairsFavoriteItemPayloadV2>>();
      List<FavoriteItem<StraightStairsFavoriteItemPayloadV3>> list = new List<FavoriteItem<StraightStairsFavoriteItemPayloadV3>>();
      foreach (FavoriteItem<StraightStairsFavoriteItemPayloadV2> source in array)
      {
        FavoriteItem<StraightStairsFavoriteItemPayloadV3> item = this.ConvertItem(source);
        list.Add(item);
      }
      // When nothing survives the filter, the caller gets Enumerable.Empty instead of an empty
      // List.
      if (list.Count == 0)
        return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayloadV3>>();
      return list;
    }

    /// <summary>
    /// The name goes into the constructor and the payload is rebuilt by ConvertPayload; a null V2
    /// payload stays null. CopyState runs after construction because it writes onto the new item,
    /// so the result carries the source's Id and flags.
    /// </summary>
    private FavoriteItem<StraightStairsFavoriteItemPayloadV3> ConvertItem(FavoriteItem<StraightStairsFavoriteItemPayloadV2> source)
    {
      if (source == null)
        throw new ArgumentNullException(StringTable.Text192());
      StraightStairsFavoriteItemPayloadV3 payload = this.ConvertPayload(source.Payload);
      FavoriteItem<StraightStairsFavoriteItemPayloadV3> favoriteItem = new FavoriteItem<StraightStairsFavoriteItemPayloadV3>(source.Name, payload);
      StraightStairsFlightMigration.CopyState(source, favoriteItem);
      return favoriteItem;
    }

    /// <summary>
    /// Sets four properties on the target by name: the Id, IsStandard, IsLastValues and IsSelected
    /// values of the source, paired with string-table entries 193 to 196 in that order. On the path
    /// through ConvertItems, the IsStandard value copied is always false, because standard items
    /// are filtered out first.
    /// </summary>
    private static void CopyState(FavoriteItem<StraightStairsFavoriteItemPayloadV2> source, FavoriteItem<StraightStairsFavoriteItemPayloadV3> target)
    {
      StraightStairsFlightMigration.SetProperty<StraightStairsFavoriteItemPayloadV3, Guid>(target, StringTable.Text193(), source.Id);
      StraightStairsFlightMigration.SetProperty<StraightStairsFavoriteItemPayloadV3, bool>(target, StringTable.Text194(), source.IsStandard);
      StraightStairsFlightMigration.SetProperty<StraightStairsFavoriteItemPayloadV3, bool>(target, StringTable.Text195(), source.IsLastValues);
      StraightStairsFlightMigration.SetProperty<StraightStairsFavoriteItemPayloadV3, bool>(target, StringTable.Text196(), source.IsSelected);
    }

    /// <summary>
    /// Looks up the property on the closed FavoriteItem&lt;TPayload&gt; type, including non-public
    /// instance properties, so a private setter can still be used. A missing or read-only property
    /// is skipped silently, which leaves that value unset without any error. A value whose type
    /// does not fit the property makes SetValue throw an ArgumentException.
    /// </summary>
    private static void SetProperty<TPayload, TValue>(FavoriteItem<TPayload> item, string propertyName, TValue value)
    {
      System.Reflection.PropertyInfo property = typeof(FavoriteItem<TPayload>).GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
      if (property == null || !property.CanWrite)
        return;
      property.SetValue(item, value);
    }

    /// <summary>
    /// A null V2 payload gives null. Each nested group (step binding, platform binding, their
    /// connectors, and the step and platform grids) is copied only when it is non-null in the
    /// source; otherwise the target keeps whatever the new payload objects start with.
    /// </summary>
    private StraightStairsFavoriteItemPayloadV3 ConvertPayload(StraightStairsFavoriteItemPayloadV2 b)
    {
      if (b == null)
        return null;
      // Beam, frame, gap, gradient and insert-point settings stay on the V3 payload itself, not on
      // the flight.
      StraightStairsFavoriteItemPayloadV3 straightStairsFavoriteItemPayloadV = new StraightStairsFavoriteItemPayloadV3();
      straightStairsFavoriteItemPayloadV.IsFixedWidth = b.IsFixedWidth;
      straightStairsFavoriteItemPayloadV.LeftBeamMaterial = b.LeftBeamMaterial;
      straightStairsFavoriteItemPayloadV.RightBeamMaterial = b.RightBeamMaterial;
      straightStairsFavoriteItemPayloadV.LeftBeamProfileGuid = b.LeftBeamProfileGuid;
      straightStairsFavoriteItemPayloadV.RightBeamProfileGuid = b.RightBeamProfileGuid;
      straightStairsFavoriteItemPayloadV.RightGap = b.RightGap;
      straightStairsFavoriteItemPayloadV.LeftGap = b.LeftGap;
      straightStairsFavoriteItemPayloadV.InsertLeftFrame = b.InsertLeftFrame;
      straightStairsFavoriteItemPayloadV.InsertRightFrame = b.InsertRightFrame;
      straightStairsFavoriteItemPayloadV.StairsLowerPartType = b.StairsLowerPartType;
      straightStairsFavoriteItemPayloadV.RotationBeamR = b.RotationBeamR;
      straightStairsFavoriteItemPayloadV.RotationBeamL = b.RotationBeamL;
      straightStairsFavoriteItemPayloadV.Gradient = b.Gradient;
      straightStairsFavoriteItemPayloadV.FrameTypeL = b.FrameTypeL;
      straightStairsFavoriteItemPayloadV.FrameTypeR = b.FrameTypeR;
      straightStairsFavoriteItemPayloadV.InsertPoint = b.InsertPoint;
      straightStairsFavoriteItemPayloadV.FramesEqual = b.FramesEqual;
      // Per-flight settings go into a single flight payload. FromOldFavorites is set to true on
      // every flight this migration creates.
      StaircaseFlightFavoriteItemPayload staircaseFlightFavoriteItemPayload = new StaircaseFlightFavoriteItemPayload
      {
        Material = b.Material,
        Side = b.Side,
        StairsWidth = b.StairsWidth,
        StairsHeight = b.StairsHeight,
        StairsLength = b.StairsLength,
        GapToWall = b.GapToWall,
        StepProtection = b.StepProtection,
        Vs = b.Vs,
        TopEdgeBinding = b.TopEdgeBinding,
        BottomEdgeBinding = b.BottomEdgeBinding,
        AdjustTopLevels = b.AdjustTopLevels,
        StepsNumber = b.StepsNumber,
        StepHole = b.StepHole,
        ScrewSpacing = b.ScrewSpacing,
        DistanceScrewWithSlot = b.DistanceScrewWithSlot,
        UnderCutting = b.UnderCutting,
        Switch = b.Switch,
        StepDepth = b.StepDepth,
        StepWidth = b.StepWidth,
        BearingBarsHeight = b.BearingBarsHeight,
        TopFramingExtension = b.TopFramingExtension,
        BottomFramingExtension = b.BottomFramingExtension,
        YDirectionSupportVerticalOffset = b.YDirectionSupportVerticalOffset,
        StairsFramingTopVerticalOffset = b.StairsFramingTopVerticalOffset,
        StairsFramingBottomVerticalOffset = b.StairsFramingBottomVerticalOffset,
        Cutlery = b.Cutlery,
        Appearance = b.Appearance,
        GradientAngle = b.GradientAngle,
        LengthMode = b.LengthMode,
        StepSize = b.StepSize,
        StairsHeightExpression = b.StairsHeightExpression,
        StairsLengthExpression = b.StairsLengthExpression,
        StairsWidthExpression = b.StairsWidthExpression,
        StepSizeDenomination = b.StepSizeDenomination,
        StepType = b.StepType,
        ConstructionMode = b.ConstructionMode,
        FromOldFavorites = true
      };
      // Values are copied one by one into the flight's own StepBindingVars instead of assigning
      // the V2 object, so the result does not share this binding object with the old payload.
      if (b.StepBindingVars != null)
      {
        staircaseFlightFavoriteItemPayload.StepBindingVars.CollarDistance = b.StepBindingVars.CollarDistance;
        staircaseFlightFavoriteItemPayload.StepBindingVars.CollarThickness = b.StepBindingVars.CollarThickness;
        staircaseFlightFavoriteItemPayload.StepBindingVars.CollarLength = b.StepBindingVars.CollarLength;
        staircaseFlightFavoriteItemPayload.StepBindingVars.PlateAngle = b.StepBindingVars.PlateAngle;
        staircaseFlightFavoriteItemPayload.StepBindingVars.PlateThickness = b.StepBindingVars.PlateThickness;
        staircaseFlightFavoriteItemPayload.StepBindingVars.PlateDistance = b.StepBindingVars.PlateDistance;
        staircaseFlightFavoriteItemPayload.StepBindingVars.PlateHeight = b.StepBindingVars.PlateHeight;
        staircaseFlightFavoriteItemPayload.StepBindingVars.PlateHoleDistance = b.StepBindingVars.PlateHoleDistance;
        staircaseFlightFavoriteItemPayload.StepBindingVars.StepConnection = b.StepBindingVars.StepConnection;
        // The left and right connectors are checked separately, so a null source connector on one
        // side still lets the other side be copied.
        if (b.StepBindingVars.LeftConnector != null)
        {
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.Thread = b.StepBindingVars.LeftConnector.Thread;
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.StepHoleDiameter = b.StepBindingVars.LeftConnector.StepHoleDiameter;
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.TensileStrengthClass = b.StepBindingVars.LeftConnector.TensileStrengthClass;
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.InsertBolts = b.StepBindingVars.LeftConnector.InsertBolts;
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.InsertHoles = b.StepBindingVars.LeftConnector.InsertHoles;
          staircaseFlightFavoriteItemPayload.StepBindingVars.LeftConnector.InsertWashers = b.StepBindingVars.LeftConnector.InsertWashers;
        }
        if (b.StepBindingVars.RightConnector != null)
        {
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.Thread = b.StepBindingVars.RightConnector.Thread;
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.StepHoleDiameter = b.StepBindingVars.RightConnector.StepHoleDiameter;
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.TensileStrengthClass = b.StepBindingVars.RightConnector.TensileStrengthClass;
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.InsertBolts = b.StepBindingVars.RightConnector.InsertBolts;
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.InsertHoles = b.StepBindingVars.RightConnector.InsertHoles;
          staircaseFlightFavoriteItemPayload.StepBindingVars.RightConnector.InsertWashers = b.StepBindingVars.RightConnector.InsertWashers;
        }
      }
      // The platform binding is stored on the flight payload, not on a platform entry, and has a
      // single Connector instead of a left and right pair.
      if (b.PlatformBindingVars != null)
      {
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.CollarDistance = b.PlatformBindingVars.CollarDistance;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.CollarThickness = b.PlatformBindingVars.CollarThickness;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.CollarLength = b.PlatformBindingVars.CollarLength;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.PlateAngle = b.PlatformBindingVars.PlateAngle;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.PlateThickness = b.PlatformBindingVars.PlateThickness;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.PlateDistance = b.PlatformBindingVars.PlateDistance;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.PlateHeight = b.PlatformBindingVars.PlateHeight;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.PlateHoleDistance = b.PlatformBindingVars.PlateHoleDistance;
        staircaseFlightFavoriteItemPayload.PlatformBindingVars.StepConnection = b.PlatformBindingVars.StepConnection;
        if (b.PlatformBindingVars.Connector != null)
        {
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.Thread = b.PlatformBindingVars.Connector.Thread;
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.StepHoleDiameter = b.PlatformBindingVars.Connector.StepHoleDiameter;
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.TensileStrengthClass = b.PlatformBindingVars.Connector.TensileStrengthClass;
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.InsertBolts = b.PlatformBindingVars.Connector.InsertBolts;
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.InsertHoles = b.PlatformBindingVars.Connector.InsertHoles;
          staircaseFlightFavoriteItemPayload.PlatformBindingVars.Connector.InsertWashers = b.PlatformBindingVars.Connector.InsertWashers;
        }
      }
      // The step grid settings are copied field by field into the flight's grid object.
      if (b.StepGridVariables != null)
      {
        staircaseFlightFavoriteItemPayload.StepGridVariables.EdgeRodThickness = b.StepGridVariables.EdgeRodThickness;
        staircaseFlightFavoriteItemPayload.StepGridVariables.FillRodDistance = b.StepGridVariables.FillRodDistance;
        staircaseFlightFavoriteItemPayload.StepGridVariables.FillRodsSymmetry = b.StepGridVariables.FillRodsSymmetry;
        staircaseFlightFavoriteItemPayload.StepGridVariables.FillRodThickness = b.StepGridVariables.FillRodThickness;
        staircaseFlightFavoriteItemPayload.StepGridVariables.GridAsTexture = b.StepGridVariables.GridAsTexture;
        staircaseFlightFavoriteItemPayload.StepGridVariables.GridHeight = b.StepGridVariables.GridHeight;
        staircaseFlightFavoriteItemPayload.StepGridVariables.MainRodDistance = b.StepGridVariables.MainRodDistance;
        staircaseFlightFavoriteItemPayload.StepGridVariables.MainRodsSymmetry = b.StepGridVariables.MainRodsSymmetry;
        staircaseFlightFavoriteItemPayload.StepGridVariables.MainRodThickness = b.StepGridVariables.MainRodThickness;
        staircaseFlightFavoriteItemPayload.StepGridVariables.MeshRotate90 = b.StepGridVariables.MeshRotate90;
        staircaseFlightFavoriteItemPayload.StepGridVariables.MeshSymbol = b.StepGridVariables.MeshSymbol;
      }
      // The platform grid stays on the V3 payload and is copied through CopyFrom, unlike the other
      // nested groups, which are copied field by field.
      if (b.PlatformGridVariables != null)
        straightStairsFavoriteItemPayloadV.PlatformGridVariables.CopyFrom(b.PlatformGridVariables);
      // The flight list holds exactly the one flight built above.
      straightStairsFavoriteItemPayloadV.StairsCases = new List<StaircaseFlightFavoriteItemPayload>
      {
        staircaseFlightFavoriteItemPayload
      };
      // The top platform gets type Standard, the bottom platform gets type Intermediate, and both
      // are Straight with Left rotation. Length, Insert and Material come from the matching top or
      // bottom source fields. Width is fixed at 1000.0 and is not taken from the source. For
      // example, a TopPlatformParameter of 1200 gives a first platform with Length 1200 and Width
      // 1000.0.
      StaircasePlatformFavoriteItemPayload staircasePlatformFavoriteItemPayload = new StaircasePlatformFavoriteItemPayload
      {
        Type = FavoriteSelectionKind.Standard,
        Shape = ItemKind.Straight,
        RotationDirection = ItemName.Left,
        Length = b.TopPlatformParameter,
        Width = 1000.0,
        Insert = b.InsertTopPlatform,
        Material = b.TopPlatformMaterial
      };
      StaircasePlatformFavoriteItemPayload staircasePlatformFavoriteItemPayload2 = new StaircasePlatformFavoriteItemPayload
      {
        Type = FavoriteSelectionKind.Intermediate,
        Shape = ItemKind.Straight,
        RotationDirection = ItemName.Left,
        Length = b.BottomPlatformParameter,
        Width = 1000.0,
        Insert = b.InsertBottomPlatform,
        Material = b.BottomPlatformMaterial
      };
      // The order is top platform first and bottom platform second.
      straightStairsFavoriteItemPayloadV.Platforms = new List<StaircasePlatformFavoriteItemPayload>
      {
        staircasePlatformFavoriteItemPayload,
        staircasePlatformFavoriteItemPayload2
      };
      // Material and the platform fields are also kept at the top level, so each value exists both
      // there and on the flight or platform entries.
      straightStairsFavoriteItemPayloadV.Material = b.Material;
      straightStairsFavoriteItemPayloadV.TopPlatformMaterial = b.TopPlatformMaterial;
      straightStairsFavoriteItemPayloadV.BottomPlatformMaterial = b.BottomPlatformMaterial;
      straightStairsFavoriteItemPayloadV.TopPlatformParameter = b.TopPlatformParameter;
      straightStairsFavoriteItemPayloadV.BottomPlatformParameter = b.BottomPlatformParameter;
      straightStairsFavoriteItemPayloadV.InsertTopPlatform = b.InsertTopPlatform;
      straightStairsFavoriteItemPayloadV.InsertBottomPlatform = b.InsertBottomPlatform;
      return straightStairsFavoriteItemPayloadV;
    }
  }
}

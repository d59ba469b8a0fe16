/*
 * Converts straight-stairs favorites from the V3 payload to the current
 * StraightStairsFavoriteItemPayload. It uses the same descriptor match, the same removal of
 * standard items and the same reflection-based copy of Id and flags as the V2-to-V3 migration.
 * Each new payload is created empty and then filled by passing the V3 payload to its A method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using d;
using FavoriteDescriptor = FavoriteContracts.SyncRequest;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
  internal class StraightStairsMultiFlightMigration : FavoriteItemMigration<StraightStairsFavoriteItemPayloadV3, StraightStairsFavoriteItemPayload>
  {
    private const string MigrationKey = "20260521_straight_stairs_favorites_multi_flight";

    private readonly DateTime versionDate = new DateTime(2026, 5, 21, 0, 0, 0, DateTimeKind.Utc);

    public override string GetKey()
    {
      return StringTable.Text197();
    }

    public override DateTime GetVersionDate()
    {
      return this.versionDate;
    }

    /// <summary>
    /// This uses the same string-table entry and comparison as the V2-to-V3 migration, so both
    /// migrations match exactly the same descriptors.
    /// </summary>
    public override bool IsMatch(FavoriteDescriptor descriptor)
    {
      if (descriptor == null)
        throw new ArgumentNullException(StringTable.Text190());
      return string.Equals(descriptor.A(), StringTable.Text191(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The descriptor is only null-checked. Null items give an empty sequence. Standard items are
    /// dropped and the rest keep their input order, and an empty result comes back as
    /// Enumerable.Empty.
    /// </summary>
    public override IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayload>> ConvertItems(IEnumerable<FavoriteItem<StraightStairsFavoriteItemPayloadV3>> items, FavoriteDescriptor descriptor)
    {
      if (descriptor == null)
        throw new ArgumentNullException(StringTable.Text190());
      if (items == null)
        return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayload>>();
      List<FavoriteItem<StraightStairsFavoriteItemPayload>> list = new List<FavoriteItem<StraightStairsFavoriteItemPayload>>();
      foreach (FavoriteItem<StraightStairsFavoriteItemPayloadV3> source in (from item in items
        where !item.IsStandard
        select item).ToArray<FavoriteItem<StraightStairsFavoriteItemPayloadV3>>())
        list.Add(StraightStairsMultiFlightMigration.ConvertItem(source));
      if (list.Count == 0)
        return Enumerable.Empty<FavoriteItem<StraightStairsFavoriteItemPayload>>();
      return list;
    }

    /// <summary>
    /// The name goes into the constructor. The payload is not null-checked here before being handed
    /// to A. CopyState runs last because it writes onto the finished item.
    /// </summary>
    private static FavoriteItem<StraightStairsFavoriteItemPayload> ConvertItem(FavoriteItem<StraightStairsFavoriteItemPayloadV3> source)
    {
      if (source == null)
        throw new ArgumentNullException(StringTable.Text192());
      StraightStairsFavoriteItemPayload straightStairsFavoriteItemPayload = new StraightStairsFavoriteItemPayload();
      straightStairsFavoriteItemPayload.A(source.Payload);
      FavoriteItem<StraightStairsFavoriteItemPayload> favoriteItem = new FavoriteItem<StraightStairsFavoriteItemPayload>(source.Name, straightStairsFavoriteItemPayload);
      StraightStairsMultiFlightMigration.CopyState(source, favoriteItem);
      return favoriteItem;
    }

    /// <summary>
    /// Copies Id, IsStandard, IsLastValues and IsSelected from the source onto the target, using
    /// string-table entries 193 to 196 as the property names.
    /// </summary>
    private static void CopyState(FavoriteItem<StraightStairsFavoriteItemPayloadV3> source, FavoriteItem<StraightStairsFavoriteItemPayload> target)
    {
      StraightStairsMultiFlightMigration.SetProperty<StraightStairsFavoriteItemPayload, Guid>(target, StringTable.Text193(), source.Id);
      StraightStairsMultiFlightMigration.SetProperty<StraightStairsFavoriteItemPayload, bool>(target, StringTable.Text194(), source.IsStandard);
      StraightStairsMultiFlightMigration.SetProperty<StraightStairsFavoriteItemPayload, bool>(target, StringTable.Text195(), source.IsLastValues);
      StraightStairsMultiFlightMigration.SetProperty<StraightStairsFavoriteItemPayload, bool>(target, StringTable.Text196(), source.IsSelected);
    }

    /// <summary>
    /// Includes non-public instance properties in the lookup. A missing or read-only property is
    /// skipped without error, which leaves that value unset on the target.
    /// </summary>
    private static void SetProperty<TPayload, TValue>(FavoriteItem<TPayload> item, string propertyName, TValue value)
    {
      PropertyInfo property = typeof(FavoriteItem<TPayload>).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (property == null || !property.CanWrite)
        return;
      property.SetValue(item, value);
    }
  }
}

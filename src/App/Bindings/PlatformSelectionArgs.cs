/*
 * Carries a stair platform entry and an ItemKind value to event subscribers. The stair kind panel
 * builds one when the user picks a kind. Both values are fixed at construction and read back
 * through GetPlatform and GetDirection.
 */
using System;

using L;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using ItemKind = App.Utilities.ProfileShape;

namespace App.Bindings
{
    /// <summary>
    /// Данные события выбора типа площадки.
    /// </summary>
    public class PlatformSelectionArgs : EventArgs
    {
        private readonly ListEntry platform;

        private readonly ItemKind direction;

        public PlatformSelectionArgs(ListEntry platform, ItemKind direction)
        {
            this.platform = platform;
            this.direction = direction;
        }

        public ListEntry GetPlatform()
        {
            return platform;
        }

        public ItemKind GetDirection()
        {
            return direction;
        }
    }
}

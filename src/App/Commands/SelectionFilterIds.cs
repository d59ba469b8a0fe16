/*
 * Exposes the GUIDs of three selection filters and registers an automenu icon with CustomCommand
 * for each of them.
 */
using System;
using App.Resources;
using c;
using TFlex.Command;

namespace App.Commands
{
    public static class SelectionFilterIds
    {
        private static int? _operationIconId;
        private static int? _fragmentIconId;
        private static int? _pointIconId;

        /// <summary>
        /// Each access parses a new Guid from the string table; the value is not cached.
        /// </summary>
        public static Guid OperationFilterId => new Guid(StringTable.GetString28());

        public static Guid FragmentFilterId => new Guid(StringTable.GetString29());

        public static Guid PointFilterId => new Guid(StringTable.GetString30());

        /// <summary>
        /// Each id field stays null until its icon is registered, so a repeated call skips icons
        /// already registered and registers only the missing ones.
        /// </summary>
        public static void RegisterAutomenuIcons()
        {
            if (!_operationIconId.HasValue)
                _operationIconId = CustomCommand.RegisterAutomenuIcon(OperationFilterId, IconLoader.A(UiResources.LoadPreviewBitmap()));

            if (!_fragmentIconId.HasValue)
                _fragmentIconId = CustomCommand.RegisterAutomenuIcon(FragmentFilterId, IconLoader.A(UiResources.LoadBitmap()));

            if (_pointIconId.HasValue)
                return;

            _pointIconId = CustomCommand.RegisterAutomenuIcon(PointFilterId, IconLoader.A(UiResources.LoadSecondaryBitmap()));
        }
    }
}

using System.Collections.Generic;
using App.Utilities;

namespace L
{
    /// <summary>
    /// The stair's shared settings as 013 reads them: BPO, the step fastenings offered (their texts are hidden:
    /// own-name accessors); ApplyEnabled and ApplyOptions, whether a change is applied to the document and with
    /// regeneration: 057's ResourceKeys flags, which its builder applies by in the same way.
    /// </summary>
    public static class ModeCatalog
    {
        public static readonly IList<MappedItem<ModeKind>> BPO = new List<MappedItem<ModeKind>>
        {
            new MappedItem<ModeKind>(ModeKind.None, nameof(ModeKind.None)),
            new MappedItem<ModeKind>(ModeKind.Extended, nameof(ModeKind.Extended)),
            new MappedItem<ModeKind>(ModeKind.Custom, nameof(ModeKind.Custom))
        };

        public static bool ApplyEnabled => ResourceKeys.IsPrimaryEnabled;

        public static bool ApplyOptions => ResourceKeys.IsSecondaryEnabled;
    }
}

/*
 * Gives a fragment a caption and a replacement map chosen by its file path. Caption and
 * PathSettings each scan a static table keyed by path fragments. They return the entry for the
 * first key found as a substring of the fragment's FilePath. The flagged state, false after
 * construction, picks between the plain and flagged caption tables. When no key matches, Caption
 * returns an empty string and PathSettings returns an empty read-only map.
 */
using ObjectsConverter.Localization;
using StringStore;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    public class FragmentCaption
    {
        private readonly Fragment3D fragment;
        private bool flagged;

        public FragmentCaption(Fragment3D fragment)
        {
            this.fragment = fragment;
            SetFlagged(false);
        }

        public Fragment3D Fragment => fragment;

        public bool IsFlagged => flagged;

        public void SetFlagged(bool value)
        {
            flagged = value;
        }

        public string Caption
        {
            get
            {
                if (Fragment == null)
                    return string.Empty;
                if (!IsFlagged)
                    return FindByPath(Fragment, captions);
                return FindByPath(Fragment, flaggedCaptions);
            }
        }

        public IReadOnlyDictionary<string, string> PathSettings
        {
            get
            {
                foreach (string path in settingsByPath.Keys)
                {
                    if (Fragment.FilePath.Contains(path))
                        return settingsByPath[path];
                }
                // A new empty map is built on each miss.
                return new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// Matching is by substring, so a FilePath containing two keys resolves to whichever key
        /// the enumeration reaches first.
        /// </summary>
        private string FindByPath(Fragment3D source, Dictionary<string, string> map)
        {
            foreach (string path in map.Keys)
            {
                if (source.FilePath.Contains(path))
                    return map[path];
            }
            return string.Empty;
        }

        private static readonly Dictionary<string, string> captions = new Dictionary<string, string>
        {
            { StringTable.FirstCaptionPath(), StringTable.FirstCaption() },
            { StringTable.SecondCaptionPath(), StringTable.SecondCaption() },
            { StringTable.ThirdCaptionPath(), StringTable.ThirdCaption() },
            { StringTable.FourthCaptionPath(), StringTable.FourthCaption() },
            { StringTable.FifthCaptionPath(), StringTable.FifthCaption() }
        };

        /// <summary>
        /// Uses the same five path keys as the plain table, so flagging changes only the text
        /// returned, not which path matches.
        /// </summary>
        private static readonly Dictionary<string, string> flaggedCaptions = new Dictionary<string, string>
        {
            { StringTable.FirstCaptionPath(), StringTable.FirstFlaggedCaption() },
            { StringTable.SecondCaptionPath(), StringTable.SecondFlaggedCaption() },
            { StringTable.ThirdCaptionPath(), StringTable.ThirdFlaggedCaption() },
            { StringTable.FourthCaptionPath(), StringTable.FourthFlaggedCaption() },
            { StringTable.FifthCaptionPath(), StringTable.FifthFlaggedCaption() }
        };

        /// <summary>
        /// Keyed by the same five paths as the caption tables, so a fragment that matches a caption
        /// gets the map stored under that same key.
        /// </summary>
        private static readonly Dictionary<string, IReadOnlyDictionary<string, string>> settingsByPath = new Dictionary<string, IReadOnlyDictionary<string, string>>
        {
            { StringTable.FirstCaptionPath(), new SecondaryReplacementMap() },
            { StringTable.SecondCaptionPath(), new TertiaryReplacementMap() },
            { StringTable.ThirdCaptionPath(), new QuinaryReplacementMap() },
            { StringTable.FourthCaptionPath(), new QuaternaryReplacementMap() },
            { StringTable.FifthCaptionPath(), new VariableNameMap() }
        };
    }
}

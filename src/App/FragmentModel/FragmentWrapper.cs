/*
 * Wraps a fragment and derives a source label from its file path.
 */
using StringStore;
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal class FragmentWrapper
    {
        private readonly Fragment3D fragment;

        public FragmentWrapper(Fragment3D fragment)
        {
            this.fragment = fragment;
        }

        public Fragment3D Fragment => fragment;

        /// <summary>
        /// Returns the label for the first of the ten path keys found as a substring of FilePath,
        /// or an empty string when none matches; a FilePath containing only the third path key
        /// yields the third label.
        /// </summary>
        public string GetSourceName
        {
            get
            {
                foreach (string path in sourceNames.Keys)
                {
                    if (Fragment.FilePath.Contains(path))
                        return sourceNames[path];
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Keys are path fragments rather than full paths, so a path containing several keys
        /// resolves by the dictionary's enumeration order.
        /// </summary>
        private static readonly Dictionary<string, string> sourceNames = new Dictionary<string, string>
        {
            { StringTable.FirstSourcePath(), StringTable.FirstSourceLabel() },
            { StringTable.SecondSourcePath(), StringTable.SecondSourceLabel() },
            { StringTable.ThirdSourcePath(), StringTable.ThirdSourceLabel() },
            { StringTable.FourthSourcePath(), StringTable.FourthSourceLabel() },
            { StringTable.FifthSourcePath(), StringTable.FifthSourceLabel() },
            { StringTable.SixthSourcePath(), StringTable.SixthSourceLabel() },
            { StringTable.SeventhSourcePath(), StringTable.SeventhSourceLabel() },
            { StringTable.EighthSourcePath(), StringTable.EighthSourceLabel() },
            { StringTable.NinthSourcePath(), StringTable.NinthSourceLabel() },
            { StringTable.TenthSourcePath(), StringTable.TenthSourceLabel() }
        };
    }
}

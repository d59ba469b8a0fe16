using System;
using System.Linq;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Dimensioning
{
    /// <summary>
    /// Finds the coordinate system a reference LCS stands for (AngularDimension writes a fragment's connector
    /// parameters to it, not to the reference).
    /// </summary>
    public static class LcsResolver
    {
        /// <summary>
        /// For a reference LCS: the LCS of its original name, itself no reference, in the source document of one of the
        /// fragments of the reference's document (the first fragment whose open source document has one). Any other
        /// LCS, and a reference whose original is in no open source document, is returned as it is.
        /// </summary>
        public static LCS Resolve(LCS lcs)
        {
            ReferenceLCS reference = lcs as ReferenceLCS;
            if (reference == null || reference.Document == null)
            {
                return lcs;
            }
            foreach (Fragment3D fragment in Document3D.GetFragments3D(reference.Document))
            {
                if (string.IsNullOrEmpty(fragment.FilePath))
                {
                    continue;
                }
                string path = Application.FindPathName(fragment.FilePath) ?? fragment.FilePath;
                Document source = Application.Documents.FirstOrDefault(d => d != reference.Document && string.Equals(d.FileName, path, StringComparison.OrdinalIgnoreCase));
                if (source == null)
                {
                    continue;
                }
                LCS original = Document3D.GetLCSs(source).FirstOrDefault(l => !(l is ReferenceLCS) && l.Name == reference.OriginalName);
                if (original != null)
                {
                    return original;
                }
            }
            return lcs;
        }
    }
}

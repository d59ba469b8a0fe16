using System;
using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// The profile catalogue of the document being converted, as the converter looks profiles up,
    /// adds and replaces them.
    /// </summary>
    public interface IDocumentContext
    {
        /// <summary>The id the next new profile takes.</summary>
        int GetDocument();

        /// <summary>The first profile that matches; null when none does.</summary>
        ModelObjectInfo FindObject(Func<ModelObjectInfo, bool> predicate);

        /// <summary>The first profile that matches (as FindObject: the importer's name for it).</summary>
        ModelObjectInfo FindObjectInfo(Func<ModelObjectInfo, bool> predicate);

        void Add(ModelObjectInfo info);

        void Replace(ModelObjectInfo info);
    }
}

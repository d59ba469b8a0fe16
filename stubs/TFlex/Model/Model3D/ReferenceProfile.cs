using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A profile of a fragment's source document, seen from the assembly.</summary>
    public class ReferenceProfile : Profile
    {
        public ReferenceProfile(Document document, Profile original) : base(null)
        {
            Document = document;
            OriginalName = original.Name;
            Name = original.Name;
        }

        public string OriginalName { get; }

        /// <summary>The object (fragment) the reference belongs to.</summary>
        public ModelObject Owner { get; set; }
    }
}

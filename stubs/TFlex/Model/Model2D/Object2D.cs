// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    /// <summary>An object of a 2D page.</summary>
    public abstract class Object2D : ModelObject
    {
        protected Object2D(Document document) : base(document)
        {
        }

        /// <summary>The box the object covers on its page.</summary>
        public abstract TFlex.Drawing.Rectangle BoundRect { get; }
    
        /// <summary>The page the object stands on.</summary>
        public Page Page { get; set; }
}
}

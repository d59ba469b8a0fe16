// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D operation.</summary>
    public class Operation : Object3D
    {
        public Operation(Document document) : base(document)
        {
        }
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class Operation : Object3D
    {
        public Operation() { }
        public Operation(Document document) : base(document) { }
        public string DisplayName { get; set; }
    }
}

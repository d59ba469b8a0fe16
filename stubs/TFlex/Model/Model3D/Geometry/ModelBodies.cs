// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelBodies : ModelContour, IEnumerable<ModelBody>
    {
        private readonly List<ModelBody> bodies;

        public ModelBodies(params ModelBody[] bodies)
        {
            this.bodies = new List<ModelBody>(bodies);
            foreach (ModelBody body in this.bodies)
            {
                body.Bodies = this;
                foreach (ModelFace face in body.Faces)
                {
                    face.Body = body;
                }
            }
        }

        public ModelBody this[int index] => bodies[index];

        public int Count => bodies.Count;
    
        public int Length => bodies.Count;

        public IEnumerator<ModelBody> GetEnumerator() => bodies.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

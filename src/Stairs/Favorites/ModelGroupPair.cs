/*
 * Holds two 3D object groups side by side, set by the constructor and replaceable only from within
 * the assembly.
 */
using TFlex.Model.Model3D;

namespace Stairs.Favorites
{
    public class ModelGroupPair
    {
        public ModelGroupPair(Model3DObjectGroup primary, Model3DObjectGroup secondary)
        {
            this.PrimaryGroup = primary;
            this.SecondaryGroup = secondary;
        }

        public Model3DObjectGroup PrimaryGroup { get; internal set; }

        public Model3DObjectGroup SecondaryGroup { get; internal set; }
    }
}

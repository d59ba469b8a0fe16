using System.Reflection;
using AnchorPlate;
using TFlex.Model;

namespace J
{
    /// <summary>
    /// An anchor-plate configuration as the railing keeps it for its posts (a post's plate, taken over from the anchor-plate
    /// command run as the railing command's child): 004's AnchorPlateData, under the names 006 calls. f()/A(text) are
    /// 004's own (its material); r()/ToDimension() a copy as a railing configuration. From(plate) takes over the values of
    /// a plate the anchor-plate command gave back.
    /// </summary>
    public class BendOperation : AnchorPlateData
    {
        /// <summary>The values of the plate (its parameters copied, as 004's Clone copies them).</summary>
        public static BendOperation From(AnchorPlateData plate)
        {
            if (plate == null)
                return null;
            AnchorPlateData copy = plate.Clone();
            BendOperation operation = new BendOperation();
            foreach (FieldInfo field in typeof(AnchorPlateData).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                field.SetValue(operation, field.GetValue(copy));
            return operation;
        }

        public BendOperation r() => From(this);

        public BendOperation ToDimension() => From(this);

        public string GetName() => f();
    }
}

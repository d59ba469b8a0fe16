using MetalImport;
using MetalImport.StringResources;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace G
{
    /// <summary>
    /// A placed profile fragment whose length is set afterwards by 020's point/LCS tool: the
    /// length goes into the fragment's length variable, as 061's import writes it.
    /// </summary>
    public class ParameterHolder : ResultHandle
    {
        public ParameterHolder(Fragment3D fragment) : base(fragment)
        {
        }

        public void SetLength(Parameter length)
        {
            MetalImport.FragmentHelper.WriteProperty(l(), ResourceKeys.LengthProperty(), length.Value, ResourceKeys.LengthUnit());
        }
    }
}

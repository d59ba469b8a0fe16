/*
 * Creates handrail operation objects. A HandrailOperation is wrapped in an ExternalOperation in
 * the document, a name with the default prefix is replaced by its display name, and the volatile
 * object is returned. The provider registers itself with SketchProviderRegistry when constructed.
 */
using App.Extrusion.Strings;

using G;

using J;

namespace App.Extrusion
{
    internal class SketchOperationProvider : ISketchProvider
    {
        public SketchOperationProvider()
        {
            SketchProviderRegistry.Register(this);
        }
        public IHandrailHost CreateVolatileObject(TFlex.Model.Document a)
        {
            HandrailOperation b = new HandrailOperation();
            var c = new TFlex.Model.Model3D.ExternalOperation(b, a, ModelPlugin.GetPlugin());
            if (c.DisplayName.StartsWith(StringTable.Text35()))
            {
                c.SetUniqueName(b.GetDisplayName());
            }
            return c.VolatileObject as IHandrailHost;
        }
    }
}

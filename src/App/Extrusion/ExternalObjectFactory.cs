/*
 * Wraps a 2D proxy object in a host ExternalObject bound to the given document and this plugin.
 */
namespace App.Extrusion
{
    public static class ExternalObjectFactory
    {
        public static TFlex.Model.Model2D.ExternalObject CreateExternalObject(TFlex.Model.Model2D.ProxyObject2D a, TFlex.Model.Document b)
        {
            return new TFlex.Model.Model2D.ExternalObject(a, b, ModelPlugin.GetPlugin());
        }
    }
}

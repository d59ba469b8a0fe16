/*
 * Creates, deletes and classifies profile extrusion operations held in host ExternalOperations,
 * and registers itself with FragmentHelper when constructed. Each new operation is tagged with an
 * operation name, and IsNamedOperation later checks that tag against FragmentHelper's name list.
 * Deletion removes the host operation behind a proxy.
 */
using App.Extrusion.Strings;

using D;

using G;

using H;

namespace App.Extrusion
{
    internal class ProxyOperationManager : IOperationProvider, IOperationProvider2<IParameterized>
    {
        public ProxyOperationManager()
        {
            FragmentHelper.Register(this);
        }

        public IParameterized CreateOperation(ConstraintSource b, TFlex.Model.Document c)
        {
            var e = new TFlex.Model.Model3D.ExternalOperation(new ProfileExtrusionOperation(b), c, ModelPlugin.GetPlugin());
            // The name tag is FragmentHelper's first operation name when it has any, and a fixed
            // default otherwise.
            var d = StringTable.Text40();

            if (FragmentHelper.GetOperationNames().Count > 0)
            {
                d = FragmentHelper.GetOperationNames()[0];
            }

            e.GetAttributes().SetTextAttribute(AttributeKey.OperationName, d);
            return e.VolatileObject as ProfileExtrusionOperation;
        }
        public void DeleteOperation(IParameterized b)
        {
            // Only proxies backed by a host operation are handled; anything else returns without
            // deleting.
            if(!(b is TFlex.Model.Model3D.ProxyOperation proxy) || proxy.Operation == null)
            {
                return;
            }

            TFlex.Model.ObjectArray k = new TFlex.Model.ObjectArray
            {
                proxy.Operation
            };
            // Deletes the backing host operation silently, with its page objects and with
            // DisableMacrosSmartFragments set.
            proxy.Operation.Document.DeleteObjects(k, new TFlex.Model.DeleteOptions(true)
            {
                DeletePageObjects = true,
                DisableMacrosSmartFragments = true,
                Silent = true
            });
        }
        public IParameterized GetConstObject(TFlex.Model.Model3D.ExternalOperation b)
        {
            return b.ConstObject as IParameterized;
        }
        public IParameterized GetVolatileObject(TFlex.Model.Model3D.ExternalOperation b)
        {
            return b.VolatileObject as IParameterized;
        }
        public bool IsNamedOperation(TFlex.Model.Model3D.ExternalOperation b)
        {
            // A named operation counts only if its name is in FragmentHelper's list and its
            // ConstObject is IParameterized, so an absent name leaves the result false. An unnamed
            // operation needs only the IParameterized check.
            var k = false;
            var l = b.GetAttributes().GetTextAttribute(AttributeKey.OperationName);
            if (!string.IsNullOrEmpty(l))
            {
                if (!string.IsNullOrEmpty(FragmentHelper.GetOperationNames().Find(q => q == l)))
                {
                    k = b.ConstObject is IParameterized;
                }
            }
            else
            {
                k = b.ConstObject is IParameterized;
            }
            return k;
        }
    }
}

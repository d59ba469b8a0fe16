/*
 * Keeps a reference to a model object by numeric id and name so it can be looked up again in a
 * document and resolved to a point or a direction. The id is stored as a ulong and converted to
 * and from ObjectId by casts. The held Object3D is set separately, and no constructor fills it.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using E;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments.Railings
{
    public class ObjectReference
    {
        private ulong id;
        private string name;
        private Object3D geom;

        public ulong GetObjectId()
        {
            return id;
        }
        public void SetObjectId(ulong value)
        {
            id = value;
        }

        public string GetName()
        {
            return name;
        }
        public void SetName(string value)
        {
            name = value;
        }

        public ObjectId GetObjectIdentifier()
        {
            return ObjectId.Create(id);
        }
        public void SetObjectIdentifier(ObjectId val)
        {
            id = (ulong)val;
        }

        public Object3D GetModelObject()
        {
            return geom;
        }
        public void SetModelObject(Object3D val)
        {
            geom = val;
        }

        public ObjectReference(uint id_, string name_)
        {
            this.id = id_;
            this.name = name_;
        }
        public ObjectReference(ObjectId id_, string name_)
        {
            this.id = (ulong)id_;
            this.name = name_;
        }

        public static ObjectReference FromModelObject(ModelObject mobj_)
        {
            if (mobj_ == null)
            {
                return null;
            }
            else
            {
                // For a TopolReference, the id and name are read through that type.
                TopolReference tr = mobj_ as TopolReference;
                if (tr == null)
                    return new ObjectReference(mobj_.ObjectId, mobj_.Name);
                return new ObjectReference(tr.ObjectId, tr.Name);
            }
        }
        
        public static ModelPoint3D ResolvePoint(Document doc_, ObjectReference smo_)
        {
            // A null reference gives null; otherwise doc_ must be non-null, because the stored id
            // is looked up in it and the found object is handed to ConnectorLookup.a.
            if (smo_ != null)
                return ConnectorLookup.a(doc_.GetObjectById((ObjectId)smo_.GetObjectId()), doc_);
            return null;
        }
        public static ModelDirection ResolveDirection(Document doc_, ObjectReference smo_)
        {
            // Uses the same lookup as ResolvePoint, passing the found object to
            // BendLineBuilder.GetEdgeDirection.
            if (smo_ != null)
                return BendLineBuilder.GetEdgeDirection(doc_.GetObjectById((ObjectId)smo_.GetObjectId()));
            return null;
        }
    }
}

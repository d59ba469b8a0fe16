using System;
using App.Core;
using App.Modeling;
using App.Utilities;
using L;
using Stairs.Favorites;
using TFlex.Model;
using TFlex.Model.Model3D;
using k;

namespace l
{
    /// <summary>
    /// The spiral stair's settings as 013's command and tabs read and write them: 057's FragmentSettings (made from
    /// the model context) under their names. The spindle: G()/A(flag) on or off (Symmetry: the builder rebuilds the
    /// spindle by it), g()/A(kind) catalogue or entered tube (SurfaceType), i()/I() and A(element)/A(id)/A(name) the
    /// catalogue tube (Reference, PartId, PartName), K()/a(name), J(), j() the entered tube's designation, size and
    /// wall (Label, Clearance, Repeat: what the builder writes into a tube entered by its sizes), k() its extra length
    /// (Offset); the handrails M()/B(flag) and m()/b(flag) (HasCap, Mirror) and the platform N()/C(flag) (Closed);
    /// o() the three handrail elements (Joints), n() the platform (Limits), l() the steps (ChildItems). Assign, GetChanges
    /// and Load are CopyFrom, CompareChanges and ApplyFragment; GetDistance() is the stair's height (Length), which
    /// the command binds to the distance between two planes; GetParts() the three elements; Set(...) the A(...) setters.
    /// </summary>
    public class ModelParameters : FragmentSettings
    {
        public ModelParameters(D.ModelContext context) : base(context)
        {
        }

        public void Assign(ModelParameters other) => CopyFrom(other);

        public MenuMode GetChanges(ModelParameters other) => (MenuMode)CompareChanges(other);

        public void Load(Fragment3D fragment, Document document, NLog.ILogger logger) => ApplyFragment(fragment, document, logger);

        public void A(Fragment3D fragment, Document document, NLog.ILogger logger) => ApplyFragment(fragment, document, logger);

        public Parameter GetDistance() => Length;

        public StairConfig GetParts() => Joints;

        public BoolFlag G() => (BoolFlag)Symmetry;

        public void A(BoolFlag value) => Symmetry = (Polarity)value;

        public ItemFlag g() => (ItemFlag)SurfaceType;

        public void A(ItemFlag value) => SurfaceType = (Trend)value;

        public j.ElementHandle i() => Reference;

        public void A(j.ElementHandle value) => Reference = value;

        public void A(Guid value) => PartId = value;

        public string I() => PartName;

        public void A(string value) => PartName = value;

        public string K() => Label;

        public void a(string value) => Label = value;

        public Parameter J() => Clearance;

        public Parameter j() => Repeat;

        public Parameter k() => Offset;

        public BoolFlag M() => (BoolFlag)HasCap;

        public void B(BoolFlag value) => HasCap = (Polarity)value;

        public BoolFlag m() => (BoolFlag)Mirror;

        public void b(BoolFlag value) => Mirror = (Polarity)value;

        public BoolFlag N() => (BoolFlag)Closed;

        public void C(BoolFlag value) => Closed = (Polarity)value;

        public StairConfig o() => Joints;

        public HandrailSettings n() => Limits;

        public XmlSettings l() => ChildItems;

        public void Set(BoolFlag value) => A(value);

        public void Set(ItemFlag value) => A(value);

        public void Set(j.ElementHandle value) => A(value);

        public void Set(Guid value) => A(value);

        public void Set(string value) => A(value);
    }
}

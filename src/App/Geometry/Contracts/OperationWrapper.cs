/*
 * Wraps one notched part, a geometry operation reached through the INotchedPart interface, and
 * forwards most reads and writes to it. Each constructor first resolves a pick service from the
 * container for the given profile source and stores its outline on that source. One constructor
 * then creates a new part in the current OperationRegistry session and puts the part's model
 * object into a group; the other adopts a part that already exists. The static factories build
 * wrappers for existing operations, returning null when there is no session or it yields no part.
 * Refresh, SetVisibility and GetRelatedObjects treat the part's first object together with objects
 * linked to it by id attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Config;
using App.Controls;
using Localization;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    public class OperationWrapper : IDisposable
    {
        private readonly INotchedPart _NotchedPart;
        /// <summary>
        /// Kept so that ApplyParameters can recompute outlines later through the same pick service.
        /// </summary>
        private readonly c.ServiceContainer _Container;
        /// <summary>
        /// Owned by this wrapper: it is resolved in each constructor and disposed in Dispose.
        /// </summary>
        private readonly D.IPickService _PickService;

        public virtual bool IsFrozen() => false;

        public Path3D Path => this._NotchedPart.GetPath();

        public Document Document => this._NotchedPart.GetDocument();

        public D.IProfileSource Parameters => this._NotchedPart.GetPlacement();

        public BaseDirection Direction => this._NotchedPart.GetDirection();

        /// <summary>
        /// Reports the part's enabled state through IsEnabled, the same state that SetEnabled
        /// writes.
        /// </summary>
        public bool HasChanges => this._NotchedPart.IsEnabled();

        public void SetEnabled(bool value) => this._NotchedPart.SetEnabled(value);

        public Parameter Parameter => this._NotchedPart.GetParameter();

        public OperationWrapper(Document document, D.IProfileSource profileSource, c.ServiceContainer container)
        {
            _Container = container;
            // The profile source goes to the resolver as a typed service parameter, so the pick
            // service is bound to that source.
            _PickService = container.A<D.IPickService>(
                ResourceStrings.CachedText000(),
                new c.ServiceParameter[] { new c.ServiceValue<D.IProfileSource>(profileSource) });
            // The outline is set before the part is created, so the part receives a profile that
            // already carries it.
            profileSource.SetOutline(_PickService.A(profileSource));
            // Unlike the static Create, this constructor does not check CurrentSession for null
            // before using it.
            _NotchedPart = OperationRegistry.CurrentSession.Create(document, profileSource);
            var groupName = ResourceStrings2.ResourceText0743();
            var model = _NotchedPart.GetObject();
            // The new part's model object goes into the document group named by the resource text;
            // if it is not an Object3D, the `as` cast passes null.
            GroupPlacer.AddObjectToGroup(document, groupName, model as Object3D);
        }

        /// <summary>
        /// Adopts an existing part: it does the same pick-service and outline setup but neither
        /// creates nor groups anything.
        /// </summary>
        public OperationWrapper(INotchedPart notchedPart, D.IProfileSource profileSource, c.ServiceContainer container)
        {
            _Container = container;
            _PickService = container.A<D.IPickService>(
                ResourceStrings.CachedText000(),
                new c.ServiceParameter[] { new c.ServiceValue<D.IProfileSource>(profileSource) });
            profileSource.SetOutline(_PickService.A(profileSource));
            _NotchedPart = notchedPart;
        }

        /// <summary>
        /// Applies the part first, so that objects are marked changed only after its state has been
        /// written.
        /// </summary>
        public virtual void Refresh()
        {
            _NotchedPart.Apply();
            var current = _NotchedPart.GetFirstObject();
            if (current != null)
            {
                // GetRelatedObjects also returns current itself, so the first object is marked as
                // well.
                foreach (var related in GetRelatedObjects(current))
                {
                    related.MarkChanged();
                }
            }
        }

        public virtual void SetIndex(int first, int second) => _NotchedPart.SetIndices(first, second);

        public virtual void ApplyParameters(D.IProfileSource profileSource)
        {
            // Each new profile source gets its outline from the wrapper's pick service before it
            // becomes the placement, just as in the constructors.
            profileSource.SetOutline(_PickService.A(profileSource));
            _NotchedPart.SetPlacement(profileSource);
        }

        public virtual void SetDirection(BaseDirection direction) => _NotchedPart.SetDirection(direction);

        public virtual void SetParameter(Parameter parameter) => _NotchedPart.SetParameter(parameter);

        public virtual void SetPath(Path3D path) => _NotchedPart.SetPath(path);

        public virtual void SetChange(JointType change) => _NotchedPart.SetJointType(change);

        /// <summary>
        /// Returns modelObject first, then each object whose id is stored in an attribute whose
        /// name starts with ObjectIdPrefix. Values that do not parse as an ObjectId, or ids the
        /// document cannot resolve, are skipped. Duplicates are not removed, so an object linked
        /// twice appears twice.
        /// </summary>
        public virtual ModelObject[] GetRelatedObjects(ModelObject modelObject)
        {
            var result = new List<ModelObject>();
            result.Add(modelObject);
            foreach (ModelAttribute attribute in modelObject.GetAttributes())
            {
                if (attribute.Name.StartsWith(ObjectIdPrefix))
                {
                    var text = attribute.Value.ToString();
                    ObjectId id = default(ObjectId);
                    if (ObjectId.TryParse(text, out id))
                    {
                        var related = modelObject.Document.GetObjectById(id);
                        if (related != null)
                        {
                            result.Add(related);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        public virtual BaseDirection GetDirection() => _NotchedPart.GetDirection();

        public virtual string Label() => _NotchedPart.GetTitle();

        public virtual void Apply() => _NotchedPart.Clear();

        public virtual ModelObject Model() => _NotchedPart.GetObject();

        public INotchCollection Settings() => _NotchedPart.GetState();

        /// <summary>
        /// Returns true only for an ExternalOperation whose TypeID equals 1002; every other object,
        /// including null, gives false.
        /// </summary>
        public static bool IsExternalOperation(ModelObject modelObject)
        {
            bool result = false;
            if (modelObject is ExternalOperation externalOperation)
            {
                result = externalOperation.TypeID == 1002;
            }
            return result;
        }

        /// <summary>
        /// Returns null when there is no current session or the session cannot create a part from
        /// the operation; document is not used.
        /// </summary>
        public static OperationWrapper Create(Operation operation, Document document, D.IProfileSource profileSource, c.ServiceContainer container)
        {
            OperationWrapper wrapper = null;
            if (OperationRegistry.CurrentSession != null)
            {
                var notchedPart = OperationRegistry.CurrentSession.CreateFromOperation(operation);
                if (notchedPart != null)
                {
                    wrapper = new OperationWrapper(notchedPart, profileSource, container);
                }
            }
            return wrapper;
        }

        /// <summary>
        /// Same session checks as Create, but it builds a FragmentHandler around the part and
        /// returns that as the result.
        /// </summary>
        public static OperationWrapper CreateBounding(Operation operation, Document document, D.IProfileSource profileSource, c.ServiceContainer container)
        {
            global::Fragments.FragmentHandler handler = null;
            if (OperationRegistry.CurrentSession != null)
            {
                var notchedPart = OperationRegistry.CurrentSession.CreateForOperation(operation);
                if (notchedPart != null)
                {
                    handler = new global::Fragments.FragmentHandler(notchedPart, profileSource, container);
                }
            }
            return handler;
        }

        /// <summary>
        /// Uses the first item frame when there is one. Otherwise it wraps the TargetLCS of the
        /// first object when that object is a Fragment3D. It returns null in every other case.
        /// </summary>
        public CoordinateSystem GetFrame()
        {
            var frames = Frames();
            if (frames.Count > 0)
            {
                return frames[0];
            }
            var current = Current();
            if (current != null)
            {
                if (current is Fragment3D fragment)
                {
                    var lcs = fragment.TargetLCS;
                    if (lcs != null)
                    {
                        return new CoordinateSystem(lcs);
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// With no part this returns an empty read-only list, while Objects returns null in the
        /// same case.
        /// </summary>
        public IReadOnlyList<CoordinateSystem> Frames()
        {
            if (_NotchedPart != null)
            {
                return _NotchedPart.GetItems();
            }
            return new List<CoordinateSystem>().AsReadOnly();
        }

        public ModelObject Current()
        {
            if (_NotchedPart != null)
            {
                return _NotchedPart.GetFirstObject();
            }
            return null;
        }

        public void SetVisibility(bool visible)
        {
            var current = Current();
            // The related list starts with current, so the loop below also reaches current; only
            // Operation instances get their scene visibility changed.
            var related = current != null ? GetRelatedObjects(current) : new ModelObject[0];
            if (current != null)
            {
                if (current is Operation operation)
                {
                    operation.VisibleInScene = visible;
                }
            }
            foreach (var item in related)
            {
                if (item != null)
                {
                    if (item is Operation relatedOperation)
                    {
                        relatedOperation.VisibleInScene = visible;
                    }
                }
            }
        }

        public ModelObject[] Objects()
        {
            if (_NotchedPart != null)
            {
                return _NotchedPart.GetObjects();
            }
            return null;
        }

        /// <summary>
        /// Disposes only the pick service; the notched part is left as it is.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_PickService).Dispose();
        }

        public void SetDouble(string name, double value) => _NotchedPart.SetParameterValue(name, value);

        public void SetString(string name, string value) => _NotchedPart.SetParameterValue(name, value);

        public void SetInt(string name, int value) => _NotchedPart.SetParameterValue(name, value);

        /// <summary>
        /// Key strings are read from resources once, when the class is initialised;
        /// GetRelatedObjects uses ObjectIdPrefix as the attribute-name prefix it looks for.
        /// </summary>
        public static readonly string ModelAttributeKey = ResourceStrings.agb();
        public static readonly string ParameterKey = ResourceStrings.agC();
        public static readonly string NameKey = ResourceStrings.agc();
        public static readonly string ObjectIdPrefix = ResourceStrings.agB();
    }
}

/*
 * Builds and maintains a chain of 3D fragments placed along a path. BuildElements creates bindings
 * on a workplane and collects their fragments. It then reapplies a pending LCS name and rotation,
 * and realigns the LCS of a lone fragment. RebuildConnections links neighbouring bindings through
 * contact planes and arrows, closing the loop when the path contour is closed, and then notifies
 * registered handlers. BindAnchor selects a reference object whose direction
 * ApplyFragmentTransforms turns into a leading rotation on each fragment. Several methods only set
 * _knotenInvalidated or _updateFragments, so callers must follow with RebuildConnections or
 * EnsureTransforms for the change to take effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Config;
using App.Dialogs;
using App.Fragments;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    [Obsolete("Bitte die neue Funktion benutzen 'RodOnPath'")]
    public class PathRodOperation
    {
        public delegate void StateChangedHandler(PathRodOperation sender);

        /// <summary>
        /// Reference object chosen by BindAnchor; its GroupType decides where
        /// ApplyFragmentTransforms reads a direction. While it is null, transforms are skipped and
        /// BuildElements may realign a single fragment's LCS instead.
        /// </summary>
        private ModelObject _koordinatenSystem;
        /// <summary>
        /// Set only in the constructor, and only when the path contour has exactly one element;
        /// otherwise the chain is treated as open.
        /// </summary>
        private bool _isContourClosed;
        private Path3D _axis;
        private FragmentBase _anforderung;
        private List<Fragment3D> _bundprofile = new List<Fragment3D>();
        private List<FragmentBinding> _knoten = new List<FragmentBinding>();
        private List<ArrowBuilder> _bundklammern = new List<ArrowBuilder>();
        /// <summary>
        /// Marks the links in _bundklammern as stale; RebuildConnections does nothing until this is
        /// true.
        /// </summary>
        private bool _knotenInvalidated;
        /// <summary>
        /// Name last applied through SetLcsName; it starts as the default resource text, so a
        /// SetLcsName call with that same text does nothing.
        /// </summary>
        private string _erzeugeBund = ResourceStrings.CachedText004();
        private double _winkel;
        private StateChangedHandler _fragmentsChanged;
        /// <summary>
        /// Starts true so the first EnsureTransforms runs; BindAnchor sets it again and
        /// ApplyFragmentTransforms clears it.
        /// </summary>
        private bool _updateFragments = true;
        private PathSampler _pathSampler;

        public double RotationAngle() { return _winkel; }
        public Path3D Path() { return _axis; }
        public List<Fragment3D> Fragments() { return _bundprofile; }
        public void Fragments(List<Fragment3D> value) { _bundprofile = value; }

        public void AddChangedHandler(StateChangedHandler value)
        {
            // Delegate.Combine appends to the invocation list and accepts a null list, so the
            // first registration simply becomes the list.
            _fragmentsChanged = (StateChangedHandler)Delegate.Combine(_fragmentsChanged, value);
        }

        public void RemoveChangedHandler(StateChangedHandler value)
        {
            // Delegate.Remove drops the last matching registration; removing a handler that was
            // never added leaves the list unchanged.
            _fragmentsChanged = (StateChangedHandler)Delegate.Remove(_fragmentsChanged, value);
        }

        public void SetContext(FragmentBase anforderung)
        {
            // Every fragment is reattached and every arrow refreshed against the new context, but
            // the links are only flagged stale, so RebuildConnections must follow to re-pair them.
            _anforderung = anforderung;
            _bundprofile.ForEach(p => ApplyContext(p));
            _bundklammern.ForEach(p => p.Refresh());
            _knotenInvalidated = true;
        }
        public PathRodOperation(Path3D axis, FragmentBase anforderung)
        {
            _axis = axis;
            _anforderung = anforderung;
            // The display name is replaced when it is null or contains the resource marker text; a
            // null name short-circuits before Contains is reached.
            if (_anforderung.GetDisplayName() == null || _anforderung.GetDisplayName().Contains(ResourceStrings.ami())) _anforderung.SetDisplayName(ResourceStrings.yW());
            if (axis.Geometry.Contour != null && axis.Geometry.Contour.Length == 1)
            {
                _isContourClosed = axis.Geometry.Contour[0].IsClosedIfWire;
            }
        }
        public void BuildElements()
        {
            // Returns without building when either input is missing or bindings already exist, so
            // repeated calls never duplicate fragments.
            if (_axis == null || _anforderung == null || _knoten != null && _knoten.Count > 0) return;

            Workplane wp = null;
            _knoten = FragmentBase.BuildWithWorkplane(TFlex.Application.ActiveDocument, _axis, _anforderung, out wp, null);
            _bundprofile = new List<Fragment3D>();
            // _bundprofile is rebuilt in the same order as _knoten, which RebuildConnections
            // relies on when it pairs index i with i+1.
            _knoten.ForEach(k => AddFragment(k));
            if (!string.IsNullOrEmpty(_erzeugeBund))
            {
                // A name passed to SetLcsName before building reached no fragments. Resetting
                // _erzeugeBund to the default first makes SetLcsName see a difference, so that
                // name is reapplied to the new fragments. With the default name, SetLcsName does
                // nothing.
                var a_erzeugeBund = _erzeugeBund;
                _erzeugeBund = ResourceStrings.CachedText004();
                SetLcsName(a_erzeugeBund);
            }
            // A rotation set before building is reapplied the same way; an angle of zero skips it.
            if (_winkel != 0)
            {
                ApplyRotation();
            }

            // Only a lone fragment with no bound anchor is realigned here; with an anchor,
            // ApplyFragmentTransforms orients the fragments instead.
            if (_bundprofile.Count == 1 && _koordinatenSystem == null)
            {
                var f = _bundprofile[0];
                var fLcs = f.TargetLCS;
                if (fLcs != null)
                {
                    ModelDirection f_Direction = fLcs.Geometry.DirectionX;
                    var canvasLcs = global::a.UnitScale.GetMainLcs(fLcs.Document);
                    // The absolute value is rounded to two decimals, so nearly parallel directions
                    // count as parallel: a product of -0.996 becomes 1.00 and selects the Y axis
                    // below.
                    double dot = Math.Abs(Math.Round((BaseDirection)(ModelDirection)f_Direction * (BaseDirection)new Direction(0, 0, 1), 2));
                    //decide against which axis shall be aligned
                    ModelDirection dir = canvasLcs.Geometry.DirectionZ;
                    // When the fragment's X direction runs along global Z, canvas Y is used as the
                    // alignment target instead of canvas Z.
                    if (dot == 1) dir = canvasLcs.Geometry.DirectionY;

                    // Clearing all base groups before adding one keeps repeated builds from
                    // stacking alignment transforms.
                    fLcs.Transformations.DeleteAllBaseTransfGroups();
                    fLcs.Transformations.SourceCSType = TransformationLCSType.GlobalLCS;//make the transformation allways global
                    var transf = fLcs.Transformations.AddBaseTransfGroup();
                    transf.AddDirectAxisByAxisToDirectionTransf(TransformationCoordinate.CoordinateX, TransformationCoordinate.CoordinateY, dir);
                    fLcs.Regenerate(true);
                }
            }
        }
        public void SetLcsName(string erzeugeBund)
        {
            // Only a differing name triggers work. Each fragment is refixed with the name and
            // regenerated, then given a new binding, so _knoten is replaced entirely.
            if (erzeugeBund != _erzeugeBund)
            {
                _knotenInvalidated = true;
                _knoten.Clear();
                _bundprofile.ForEach(p =>
                {
                    p.FixByFragmentLCS(erzeugeBund, p.TargetLCS);
                    p.Regenerate(false);
                    _knoten.Add(FragmentBinding.Create(p, null));
                });

                _erzeugeBund = erzeugeBund;
            }
        }
        public void Invalidate()
        {
            // Forces the flag so the call below always re-pairs.
            _knotenInvalidated = true;

            RebuildConnections();
        }
        public void RebuildConnections()
        {
            if (!_knotenInvalidated) return;

            // Links are recomputed from scratch on every rebuild.
            _bundklammern.Clear();
            for (int i = 0; i < _knoten.Count; ++i)
            {
                // In an open chain the last index is skipped, so three fragments give the pairs
                // (0,1) and (1,2); a closed chain adds (2,0) through the wrap below.
                if (i < _bundprofile.Count - 1 || _isContourClosed)
                {
                    int index = i + 1;

                    //das letzte Item soll an first Item anschliessen -> Rahmen geschlossen
                    if (i == _bundprofile.Count - 1)
                    {
                        index = 0;
                    }

                    var left = _knoten[i];
                    var right = _knoten[index];

                    // A pair with no contact plane gets neither an arrow nor an alignment.
                    var joinPlane = ProfileFrame.BuildContact(left.GetAnchor(), right.GetAnchor());
                    if (joinPlane != null)
                    {
                        var klammer = new ArrowBuilder(left, right, joinPlane);
                        FragmentBinding.AlignPair(left, right, joinPlane, true, null, false, null, true, 0d);
                        _bundklammern.Add(klammer);
                    }
                }
            }

            // Handlers are notified after every rebuild, even when no pair produced a link.
            _fragmentsChanged?.Invoke(this);

            _knotenInvalidated = false;
        }
        public void PrepareFragments()
        {
            _bundprofile.ForEach(b =>
            {
                b.HideConnectors = false;
                global::a.AttributeChecker.Check(b);
            });
        }
        public void RotationAngle(double winkel)
        {
            _winkel = winkel;
            // Stores the angle and rewrites the rotation group on every fragment immediately; the
            // links are only flagged stale.
            ApplyRotation();
        }
        private void ApplyRotation()
        {
            _bundprofile.ForEach(p => RotateFragment(p));
            _knotenInvalidated = true;

        }
        private void CreatePathSampler()
        {
            // A fresh sampler is built on each call from the current path.
            _pathSampler = new PathSampler();
            _pathSampler.SamplePath(_axis);
        }
        public void ApplyFragmentTransforms()
        {
            // Without a bound anchor nothing is transformed, yet the flag is still cleared below,
            // so EnsureTransforms stays idle until BindAnchor sets it again.
            if (_updateFragments && _koordinatenSystem != null)
            {
                // Only the path-profile case reads samples, so the sampler is built only for that
                // case.
                if (_koordinatenSystem != null && _koordinatenSystem.GroupType == TFlex.Model.ObjectType.BeamPathProfile) CreatePathSampler();
                // index counts fragments in list order and doubles as the sample index, so
                // fragment k takes the normal of sample k.
                int index = 0;
                _bundprofile.ForEach(p =>
                    {

                        Direction dir = null;
                        switch (_koordinatenSystem.GroupType)
                        {
                            case global::TFlex.Model.ObjectType.BeamPathProfile:
                                if (_pathSampler != null)
                                {
                                    var knoten = _pathSampler.FindSample(index);
                                    if (knoten != null) dir = knoten.NormalDirection;
                                }
                                break;
                            case global::TFlex.Model.ObjectType.Workplane:
                                var wp = _koordinatenSystem as Workplane;
                                if (wp != null) dir = new Direction(wp.Geometry.Direction);
                                break;
                            case global::TFlex.Model.ObjectType.LCS:
                                var lcs = _koordinatenSystem as LCS;
                                if (lcs != null)
                                {
                                    dir = new Direction(lcs.Geometry.DirectionZ);
                                }
                                break;
                            case global::TFlex.Model.ObjectType.Fragment3D:
                                var fragment = _koordinatenSystem as Fragment3D;
                                if (fragment != null && fragment.TargetLCS != null)
                                {
                                    dir = new Direction(fragment.TargetLCS.Geometry.DirectionZ);
                                }
                                break;
                            case global::TFlex.Model.ObjectType.ReferenceWorkplane:
                                var rwp = _koordinatenSystem as ReferenceWorkplane;
                                if (rwp != null) dir = new Direction(rwp.Geometry.Direction);
                                break;
                            case global::TFlex.Model.ObjectType.TopolReference:
                                var tr = _koordinatenSystem as TopolReference;
                                if (tr != null)
                                {
                                    if (tr.Topol is ModelFace)
                                    {
                                        var t = tr.Topol as ModelFace;
                                        dir = new Direction(t.Geometry.Direction);
                                    }
                                    else if (tr.Topol is ModelEdge)
                                    {
                                        var t = tr.Topol as ModelEdge;
                                        dir = new Direction(t.Geometry.Direction);
                                    }
                                }
                                break;
                            default:
                                // Any other anchor type is used only if it is an operation from
                                // which a fragment with a target LCS can be resolved.
                                if (_koordinatenSystem is Operation)
                                {
                                    Fragment3D endFragment = null;
                                    IModelBuilder ftEnd = null;
                                    if (FragmentBinding.TryGetFragment(_koordinatenSystem, out endFragment, out ftEnd) && endFragment.TargetLCS != null)
                                    {
                                        dir = new Direction(endFragment.TargetLCS.Geometry.DirectionZ);
                                    }
                                }
                                break;
                        }

                        // A fragment for which no direction was found keeps its current
                        // transforms.
                        if (dir != null)
                        {
                            TransformationGroup trans = null;
                            List<TransformationGroup> tgs = p.Transformations.GetBaseTransfGroups();
                            // Removing the named group first keeps exactly one such group per
                            // fragment, however often this runs.
                            if (tgs != null) trans = tgs.Find(tg => tg.Name == ResourceStrings.LookupString4385());
                            if (trans != null) p.Transformations.DeleteBaseTransfGroup(trans.IndexInContainer);

                            // The new group is added at the end and then moved up until it reaches
                            // index 0, so it comes first in the container, ahead of groups such as
                            // the rotation group.
                            trans = p.Transformations.AddBaseTransfGroup();
                            trans.Name = ResourceStrings.LookupString4385();
                            while (trans.IndexInContainer > 0) trans = p.Transformations.MoveBaseTransfGroupUp(trans);

                            if (trans != null)
                            {
                                // The rotation about X is 90 minus the fragment's current angle to
                                // dir; for example, 30 gives 60. A NaN result falls back to 0.
                                var aX = 90.0 - GeometryHelpers.GetTargetRotation(p, dir);
                                if (double.IsNaN(aX)) aX = 0.0;
                                trans.AddRotateTransf(TransformationCoordinate.CoordinateX, new TFlex.Model.Parameter(aX));

                                p.Regenerate(false);
                            }
                        }
                        index++;
                    }
                    );
            }
            _updateFragments = false;
        }
        public void EnsureTransforms()
        {
            // Does work only while the flag is set, so it can be called repeatedly at little cost.
            if (_updateFragments) ApplyFragmentTransforms();
        }
        public Pair<List<ArrowBuilder>, string> GetConnectionsAndName()
        {
            return new Pair<List<ArrowBuilder>, string>(_bundklammern, _axis.Name);
        }
        public void BindAnchor(Document doc, ObjectId id)
        {
            // The new anchor can change both pairing and orientation, so both flags are set;
            // neither update runs until RebuildConnections or EnsureTransforms is called.
            _koordinatenSystem = doc.GetObjectById(id);
            _knotenInvalidated = true;
            _updateFragments = true;
        }
        public void DeleteFragments()
        {
            // All fragments go to the document in one delete call; an empty list skips the call.
            if (_bundprofile.Count > 0)
            {
                var delArr = new ObjectArray();
                _bundprofile.ForEach(p => delArr.Add(p));
                var option = new DeleteOptions(true);
                TFlex.Application.ActiveDocument.DeleteObjects(delArr, option);
            }
        }

        private void ApplyContext(Fragment3D p)
        {
            // Reattaches the fragment to the current context and then fully regenerates it.
            FragmentBase.Attach(_anforderung, p, p.Document, false, null);
            p.Regenerate(true);
        }
        private void AddFragment(FragmentBinding kn)
        {
            // The fragment is taken from the binding's anchor context.
            _bundprofile.Add(kn.GetAnchor().Context.Fragment);
        }
        private void RotateFragment(Fragment3D regen)
        {
            TransformationGroup trans = null;
            List<TransformationGroup> tgs = regen.Transformations.GetBaseTransfGroups();
            // Uses the same replace-by-name step as ApplyFragmentTransforms, so a new angle
            // replaces the old one instead of adding to it; this group stays at the end of the
            // container.
            if (tgs != null) trans = tgs.Find(tg => tg.Name == ResourceStrings.amJ());
            if (trans != null) regen.Transformations.DeleteBaseTransfGroup(trans.IndexInContainer);

            trans = regen.Transformations.AddBaseTransfGroup();
            trans.Name = ResourceStrings.amJ();
            trans.AddRotateTransf(TransformationCoordinate.CoordinateX,
                  new TFlex.Model.Parameter(_winkel));
            regen.Regenerate(false);
        }
    }
}

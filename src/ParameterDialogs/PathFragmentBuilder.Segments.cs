/*
 * Keeps the working list of segments (PostModel entries), a template segment and the selection
 * held in _applyFor, and copies settings between the template and the segments. All of the Apply*
 * methods follow one selection rule. When _applyFor.A() is true or the bool argument is true,
 * every segment is updated; otherwise only the listed indices that fall inside the list are. Each
 * touched segment then gets Release(). ApplyCurrentToAll pushes the template outward through five
 * Apply* calls, while ApplyFirstSegment and CopyStateFrom pull a segment's state back into the
 * template.
 */
namespace ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using App.Fragments;
    using App.Naming;
    using Gui;
    using H;

    /// <summary>
    /// Set of balusters
    /// </summary>
    public partial class PathFragmentBuilder : ParameterBase, IDisposable
    {
        #region Public properties

        /// <summary>
        /// Template baluster
        /// </summary>
        [XmlIgnore]
        public PostModel CurrentSegment
        {
            get
            {
                // Returns the same template instance that ApplyCurrentToAll reads from and
                // CopyStateFrom writes into. The setter replaces the reference; it does not copy
                // into the old template.
                return _balusterTemplate;
            }
            
            set
            {
                _balusterTemplate = value;
            }
        }

        /// <summary>
        /// Balusters collection
        /// </summary>
        public List<PostModel> GetSegments()
        {
            // Hands out the live list, not a copy, so a caller that adds, removes or reorders
            // entries changes the segments this builder works on.
            return _balusters;
        }

        /// <summary>
        /// Balusters collection
        /// </summary>
        public void SetSegments(List<PostModel> e)
        {
            // The passed list becomes the working collection itself. Any later change the caller
            // makes to that list shows up here, and every method that loops over segments uses it.
            _balusters = e;
        }

        /// <summary>
        /// Baluster path 
        /// </summary>
        [XmlIgnore]
        public Path3D SourcePath
        {
            get
            {
                // There is no setter. The value is filled in only by AssignPath (directly or
                // through SetPath), and ResetAll sets it back to null.
                return _balusterPath;
            }
        }

        /// <summary>
        /// Document
        /// </summary>
        [XmlIgnore]
        public Document Document
        {
            get
            {
                return _doc;
            }
            
            set
            {
                _doc = value;
            }
        }

        /// <summary>
        /// Content was calculated
        /// </summary>
        [XmlIgnore]
        public bool IsFinished
        {
            get
            {
                // BuildDecorations sets this to true once it has fragments to decorate; nothing in
                // the builder resets it.
                return _contentCalculated;
            }
            
            set
            {
                _contentCalculated = value;
            }
        }

        /// <summary>
        /// Selected items
        /// </summary>
        [XmlIgnore]
        public BendRange Selection
        {
            get
            {
                return _applyFor;
            }

            set
            {
                _applyFor = value;
            }
        }

        /// <summary>
        /// Selected items
        /// </summary>
        [XmlIgnore]
        public List<int> SelectedIndices
        {
            get
            {
                // A new list is built on each read, so editing the returned list does not change
                // the selection; assign it back through the setter instead.
                List<int> r = new List<int>();

                // When _applyFor.A() is true, the result is a single -1 and no indices follow.
                // Otherwise the result holds the stored indices in their stored order, for example
                // [2, 0] stays [2, 0].
                if (_applyFor.A())
                {
                    r.Add(-1);
                }
                else
                {
                    foreach (int s in _applyFor.a())
                    {
                        r.Add(s);
                    }
                }

                return r;
            }

            set
            {
                // A null or empty list selects the whole set, the same range InitializeCollections
                // creates.
                if (value == null || value.Count == 0)
                {
                    _applyFor = new BendRange(true, null);
                    return;
                }

                bool a = false;

                List<int> b = new List<int>(value.Count());

                foreach (var s in value)
                {
                    // A -1 anywhere in the list discards everything gathered so far and also
                    // selects the whole set. For example, [3, -1, 5] becomes BendRange(true,
                    // null).
                    if (s == -1)
                    {
                        a = true;
                        b.Clear();
                        b = null;
                        break;
                    }

                    b.Add(s);
                }

                // Without a -1, the indices are kept as given, for example [1, 4] becomes
                // BendRange(false, [1, 4]). Duplicates and out-of-range values are not filtered
                // here; the Apply* and copy methods skip indices outside the segment list.
                _applyFor = new BendRange(a, b);
            }
        }

        /// <summary>
        /// Build context
        /// </summary>
        [XmlIgnore]
        public BuildContext Options
        {
            get
            {
                return _buildContext;
            }

            set
            {
                _buildContext = value;
            }
        }

        /// <summary>
        /// Execution was canceled
        /// </summary>
        [XmlIgnore]
        public bool SkipRegeneration
        {
            get
            {                
                // Reads the cNu flag of the shared _buildContext. The build loops check it after
                // each DoEvents call and return early, with whatever they have produced so far,
                // when it is set.
                return _buildContext.cNu;
            }
            set
            {
                _buildContext.cNu = value;
            }
        }

        [XmlIgnore]
        public bool PumpEvents
        {
            get
            {
                // Reads the cNV flag of _buildContext. When it is true, the build loops call
                // TFlex.Application.DoEvents between steps, so the flag behind SkipRegeneration
                // can change while a build is running.
                return _buildContext.cNV;
            }

            set
            {
                _buildContext.cNV = value;
            }
        }

        /// <summary>
        /// Original element that guided the railing
        /// </summary>
        [XmlIgnore]
        public TFlex.Model.ModelObject SourceObject
        {
            get
            {
                return _originalElement;
            }
            set
            {
                _originalElement = value;
            }
        }

        /// <summary>
        /// Need to recalculate parametric associations
        /// </summary>
        [XmlIgnore]
        public bool IsModified
        {
            get
            {
                // LoadState sets this when the stored version attribute does not match
                // _balusterSetXmlLabel or when any loaded segment reports IsDirty.
                return _recalcParametricAssociations;
            }

            set
            {
                _recalcParametricAssociations = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Set material for all balusters
        /// </summary>
        public void ApplyPlacement(ModelDocument mt, bool b)
        {
            // This is the selection rule shared by every Apply* method. The non-short-circuit |
            // evaluates both operands, and with b true the selection is ignored. For example, with
            // 3 segments and a selection of [0, 7], only segment 0 gets the frame, because 7 fails
            // the range check further down.
            if ((_applyFor.A()) | (b == true))
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    // The frame settings are copied from mt into the segment's Frame, and
                    // Release() follows on that same segment, as in the other Apply* methods.
                    _balusters[i].Frame.A(mt);
                    _balusters[i].Release();
                }

            }
            else if (_applyFor.a() != null)
            {
                if (_applyFor.a().Count > 0)
                {
                    foreach (var num in _applyFor.a())
                    {
                        // A negative or past-the-end index is skipped silently rather than
                        // throwing.
                        if (num < _balusters.Count & num >= 0)
                        {
                            _balusters[num].Frame.A(mt);
                            _balusters[num].Release();
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Set profile parameters for all components
        /// </summary>
        public void ApplyBendSettings(DialogOptions iw, bool b)
        {
            // Uses the same selection rule as ApplyPlacement, but the profile options from iw go
            // into each chosen segment's Graphics.
            if ((_applyFor.A()) | (b == true))
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    _balusters[i].Graphics.A(iw);
                    _balusters[i].Release();
                }
            }
            else if (_applyFor.a() != null)
            {
                if (_applyFor.a().Count > 0)
                {
                    foreach (var num in _applyFor.a())
                    {
                        if (num < _balusters.Count & num >= 0)
                        {
                            _balusters[num].Graphics.A(iw);
                            _balusters[num].Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set railing parameters for all components
        /// </summary>
        public void ApplyLength(FragmentBuilder pb, bool b, double c)
        {
            // The value is first written into pb's own frame. This happens before the selection is
            // checked, so the source builder is updated even when no segment qualifies.
            pb.GetSettings().GetFrame().C().A(c);

            if ((_applyFor.A()) | (b == true))
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    // Each chosen segment receives the same c through the same chain of calls that
                    // was used on pb above.
                    _balusters[i].Core().GetSettings().GetFrame().C().A(c);
                    _balusters[i].Release();
                }
            }
            else if (_applyFor.a() != null)
            {
                if (_applyFor.a().Count > 0)
                {
                    foreach (var num in _applyFor.a())
                    {
                        if (num < _balusters.Count & num >= 0)
                        {
                            _balusters[num].Core().GetSettings().GetFrame().C().A(c);
                            _balusters[num].Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set layout parameters for all components
        /// </summary>
        public void ApplyTrimState(ConnectorFragmentBuilder lo, bool b)
        {
            // Copies lo's parameters into each chosen segment's Markers parameters, using the
            // shared selection rule.
            if ((_applyFor.A()) | (b == true))
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    _balusters[i].Markers().GetParameters().A(lo.GetParameters());
                    _balusters[i].Release();
                }
            }
            else if (_applyFor.a() != null)
            {
                if (_applyFor.a().Count > 0)
                {
                    foreach (var num in _applyFor.a())
                    {
                        if (num < _balusters.Count & num >= 0)
                        {
                            _balusters[num].Markers().GetParameters().A(lo.GetParameters());
                            _balusters[num].Release();
                        }                        
                    }
                }
            }
        }
        /// <summary>
        /// Set railing parameters for all components
        /// </summary>
        public void ApplyEndState(FragmentBuilder pb, bool b)
        {
            if ((_applyFor.A()) | (b == true))
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    // Each chosen segment's Core settings take a CopyFrom of pb's settings, so the
                    // whole settings object is overwritten rather than a single value.
                    _balusters[i].Core().GetSettings().CopyFrom(pb.GetSettings());
                    _balusters[i].Release();
                }
            }
            else if (_applyFor.a() != null)
            {
                if (_applyFor.a().Count > 0)
                {
                    foreach (var num in _applyFor.a())
                    {
                        if (num < _balusters.Count & num >= 0)
                        {
                            _balusters[num].Core().GetSettings().CopyFrom(pb.GetSettings());
                            _balusters[num].Release();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Apply template baluster parameters to the selected balusters
        /// </summary>
        public void ApplyCurrentToAll()
        {
            // Store layout parameters
            this.ApplyEndState(_balusterTemplate.Core(), false);

            // Store kerbs' parameters
            this.ApplyTrimState(_balusterTemplate.Markers(), false);

            // Store railing parameters
            this.ApplyLength(_balusterTemplate.Core(), false, _balusterTemplate.Markers().GetParameters().D().A());
            
            // Store profile parameters
            this.ApplyBendSettings(_balusterTemplate.Graphics, false);
            
            // Store baluster material
            this.ApplyPlacement(_balusterTemplate.Frame, false);
        }

        /// <summary>
        /// Copy first baluster parameters to template
        /// </summary>
        public void ApplyFirstSegment()
        {
            // Without segments there is nothing to read, and the template is left as it is.
            if (_balusters == null || _balusters.Count == 0) return;

            if (_applyFor.A())
            {
                // In the whole-set case, segment 0 is copied into the template twice: once through
                // CopySegment with flag false, and once through CopyStateFrom.
                this.CopySegment(_balusters[0], _balusterTemplate, false);
                this.CopyStateFrom(_balusters[0]);
            }
            else
            {
                // A selection range with an empty index list does nothing here.
                if (_applyFor.a().Count > 0)
                {
                    // Segment 0 is always copied into the template first. After that, only the
                    // first selected index (when it is in range) overlays its state. For a
                    // selection of [2, 5], the template ends with segment 0's flagged copy
                    // followed by segment 2's state.
                    this.CopySegment(_balusters[0], _balusterTemplate, false);
                    // A selected index outside the segment range is skipped, as in the Apply* methods.
                    if (_applyFor.a()[0] < _balusters.Count && _applyFor.a()[0] >= 0)
                    {
                        this.CopyStateFrom(_balusters[_applyFor.a()[0]]);
                    }
                }
            }            
        }

        /// <summary>
        /// Copy baluster describing MaterialOptions and ProfileOptions from specified railing
        /// to the current one
        /// </summary>
        /// <param name="e"></param>
        public void CopyStateFrom(PostModel e)
        {
            // Copies four parts from e into the template, in this order: Graphics, Markers
            // settings, Core, then Frame. Unlike CopySegment, this does not pass a flag.
            _balusterTemplate.Graphics.A(e.Graphics);
            _balusterTemplate.Markers().LoadSettingsFrom(e.Markers());
            _balusterTemplate.Core().A(e.Core());
            _balusterTemplate.Frame.A(e.Frame);
        }

        public void ApplySelectionToSegments()
        {
            // The document selection is cleared before copying, so nothing stays selected from an
            // earlier pass.
            _doc.Selection.DeselectAll();

            if (_applyFor.A())
            {
                if (_balusters.Count > 0)
                {
                    // Only the first copy passes true; every later segment is copied with false.
                    // All of them copy into the one template.
                    this.CopySegment(_balusters[0], _balusterTemplate, true);
                }

                for (int i = 1; i < _balusters.Count; i++)
                {
                    this.CopySegment(_balusters[i], _balusterTemplate, false);
                }
            }
            else
            {
                // Selected indices outside the segment range are skipped, as in the Apply* methods.
                if (_applyFor.a().Count > 0 && _applyFor.a()[0] < _balusters.Count && _applyFor.a()[0] >= 0)
                {
                    // With a selection of [2, 0], segment 2 is copied with true and segment 0 with
                    // false. If the first index is out of range, no copy with true happens, but
                    // the remaining indices are still processed.
                    this.CopySegment(_balusters[_applyFor.a()[0]], _balusterTemplate, true);
                }

                for (int i = 1; i < _applyFor.a().Count; i++)
                {
                    if (_applyFor.a()[i] < _balusters.Count && _applyFor.a()[i] >= 0)
                    {
                        this.CopySegment(_balusters[_applyFor.a()[i]], _balusterTemplate, false);
                    }
                }
            }            
        }
        /// <summary>
        /// Copies e into each chosen segment, which is the opposite direction to
        /// ApplySelectionToSegments. A duplicated index copies into the same segment twice.
        /// </summary>
        public void ApplyToAllSegments(PostModel e)
        {
            if (_applyFor.A())
            {
                for (int i = 0; i < _balusters.Count; i++)
                {
                    this.CopySegment(e, _balusters[i]);
                }
            }
            else
            {
                // e is copied into each selected segment in turn.
                for (int i = 0; i < _applyFor.a().Count; i++)
                {
                    if (_applyFor.a()[i] < _balusters.Count && _applyFor.a()[i] >= 0)
                    {
                        this.CopySegment(e, _balusters[_applyFor.a()[i]]);
                    }
                }
            }            
        }
        /// <summary>
        /// Copies Core, Frame, Markers and Graphics from e into f, passing v on to each part's
        /// flagged overload.
        /// </summary>
        private void CopySegment(PostModel e, PostModel f, bool v)
        {
            f.Core().A(e.Core(), v);
            f.Frame.A(e.Frame, v);
            f.Markers().LoadSettingsFromWithFlag(e.Markers(), v);
            f.Graphics.A(e.Graphics, v);
        }
        /// <summary>
        /// The unflagged copy from e into f. It uses a different order (Core, Markers, Frame,
        /// Graphics) and the plain LoadSettingsFrom for Markers.
        /// </summary>
        private void CopySegment(PostModel e, PostModel f)
        {
            f.Core().A(e.Core());
            f.Markers().LoadSettingsFrom(e.Markers());
            f.Frame.A(e.Frame);
            f.Graphics.A(e.Graphics);
        }

        /// <summary>
        /// Recalculate apply for
        /// </summary>
        internal void ResetSelection()
        {
            // Calls B() on the existing range object; _applyFor is not replaced.
            _applyFor.B();
        }

        #endregion
    }
}

/*
 * Wraps one 3D fragment in a document through its stored object id and moves a ParameterSet
 * between the handle and that fragment's variables. FromFragment reads an existing fragment's
 * variables into a fresh ParameterSet. CreateFragment inserts a new fragment, fixes it to
 * TargetLcs (set by Attach or by reading) and then calls ApplyParameters to write the settings
 * back. Flag variables on the fragment and the item list in the settings are converted into each
 * other in both directions. ToggleFlip and AddRotation change how a placed fragment is positioned,
 * and Dispose deletes the fragment together with the point-based coordinate systems Attach
 * recorded.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Parameters
{
    /// <summary>
    /// Keeps an id rather than a Fragment3D reference, so every access through Fragment looks the
    /// object up again and gets null once it is gone from Document.
    /// </summary>
    public class FragmentHandle : IDisposable
    {
        /// <summary>
        /// IsMarked compares this with the fragment's aE() text property. It is one static for all
        /// handles. While it is null, a fragment whose property reads back null counts as marked.
        /// </summary>
        public static string MarkerText;

        /// <summary>
        /// The document-only constructor leaves this null, and ApplyParameters dereferences it, so
        /// assign Settings before calling ApplyParameters or CreateFragment.
        /// </summary>
        private ParameterSet settings;
        /// <summary>
        /// A value of 0 means no fragment yet, which makes Fragment return null. CreateFragment
        /// sets it for a new fragment, and FromFragment sets it through SetFragmentId for an
        /// existing one.
        /// </summary>
        private uint fragmentId;
        /// <summary>
        /// Chooses the name GetLcsName returns. It is never read from the fragment, so a handle
        /// built by FromFragment starts unflipped.
        /// </summary>
        private bool flipped;
        private TFlex.Model.Document document;
        /// <summary>
        /// When this is null, CreateFragment falls back to the document's first LCS.
        /// </summary>
        private TFlex.Model.Model3D.LCS targetLcs;

        /// <summary>
        /// True only when the lookup in Fragment actually finds a Fragment3D, not merely when an id
        /// is stored.
        /// </summary>
        public bool HasFragment
        {
            get { return this.Fragment != null; }
        }

        public Fragment3D Fragment
        {
            get
            {
                // Returns null when no id is stored, Document is null, the id is invalid, or the
                // object found is not a Fragment3D (the as cast then yields null).
                TFlex.Model.Model3D.Fragment3D fragment = null;
                if (this.fragmentId != 0U && this.Document != null)
                {
                    TFlex.Model.ObjectId id = TFlex.Model.ObjectId.Create(this.fragmentId);
                    if (id.IsValid)
                    {
                        fragment = (this.Document.GetObjectById(id) as TFlex.Model.Model3D.Fragment3D);
                    }
                }
                return fragment;
            }
        }

        public TFlex.Model.Model3D.LCS TargetLcs
        {
            get { return this.targetLcs; }
            set { this.targetLcs = value; }
        }

        public ParameterSet Settings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        /// <summary>
        /// Changing Document redirects Fragment's lookup and Dispose's deletions to the new
        /// document while fragmentId stays the same.
        /// </summary>
        public TFlex.Model.Document Document
        {
            get { return this.document; }
            set { this.document = value; }
        }

        /// <summary>
        /// Ids of the PointsLCS objects Attach creates for a node or vertex target. Dispose deletes
        /// those that still exist.
        /// </summary>
        private readonly List<uint> createdObjectIds = new List<uint>();

        public FragmentHandle(ParameterSet settings, TFlex.Model.Document document)
        {
            this.document = document;
            this.settings = settings;
        }

        public FragmentHandle(TFlex.Model.Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// Binds the handle to an existing fragment without creating anything; FromFragment calls
        /// it.
        /// </summary>
        private void SetFragmentId(uint id)
        {
            this.fragmentId = id;
        }

        /// <summary>
        /// Returns null when the fragment fails the check below or when an ArgumentNullException is
        /// thrown while reading. A variable the fragment lacks comes back null and leaves the
        /// matching setting at the default of the new ParameterSet.
        /// </summary>
        public static FragmentHandle FromFragment(TFlex.Model.Document document, Fragment3D fragment)
        {
            FragmentHandle handle = null;
            try
            {
                // The fragment is accepted only if IsMarked is true, or if it has a C() text
                // property and no c() text property. For example, an unmarked fragment with both
                // properties returns null.
                if (!FragmentHandle.IsMarked(fragment) && (fragment.GetTextProperty(ax.ParameterNames.C()) == null || fragment.GetTextProperty(ax.ParameterNames.c()) != null))
                {
                    return null;
                }
                handle = new FragmentHandle(new ParameterSet(), document);
                FragmentVariableValue tagValue = fragment.GetVariableValue(ax.ParameterNames.D(), false);
                FragmentVariableValue widthValue = fragment.GetVariableValue(ax.ParameterNames.d(), false);
                FragmentVariableValue lengthValue = fragment.GetVariableValue(ax.ParameterNames.E(), false);
                FragmentVariableValue heightValue = fragment.GetVariableValue(ax.ParameterNames.e(), false);
                FragmentVariableValue depthValue = fragment.GetVariableValue(ax.ParameterNames.F(), false);
                FragmentVariableValue offsetValue = fragment.GetVariableValue(ax.ParameterNames.f(), false);
                FragmentVariableValue thicknessValue = fragment.GetVariableValue(ax.ParameterNames.G(), false);
                FragmentVariableValue maxLengthValue = fragment.GetVariableValue(ax.ParameterNames.g(), false);
                FragmentVariableValue minLengthValue = fragment.GetVariableValue(ax.ParameterNames.H(), false);
                FragmentVariableValue diameterValue = fragment.GetVariableValue(ax.ParameterNames.h(), false);
                FragmentVariableValue outerDiameterValue = fragment.GetVariableValue(ax.ParameterNames.I(), false);
                // Profile is read from c() when present and from i() otherwise; ApplyParameters
                // chooses between the same two names when writing.
                FragmentVariableValue profileValue = fragment.GetVariableValue(ax.ParameterNames.c(), false) ?? fragment.GetVariableValue(ax.ParameterNames.i(), false);
                FragmentVariableValue activeValue = fragment.GetVariableValue(ax.ParameterNames.J(), false);
                FragmentVariableValue visibleValue = fragment.GetVariableValue(ax.ParameterNames.j(), false);
                FragmentVariableValue hiddenValue = fragment.GetVariableValue(ax.ParameterNames.K(), false);
                FragmentVariableValue lockedValue = fragment.GetVariableValue(ax.ParameterNames.k(), false);
                FragmentVariableValue levelValue = fragment.GetVariableValue(ax.ParameterNames.L(), false);
                FragmentVariableValue segmentsValue = fragment.GetVariableValue(ax.ParameterNames.l(), false);
                FragmentVariableValue ribsValue = fragment.GetVariableValue(ax.ParameterNames.M(), false);
                FragmentVariableValue teethValue = fragment.GetVariableValue(ax.ParameterNames.m(), false);
                FragmentVariableValue reversedValue = fragment.GetVariableValue(ax.ParameterNames.N(), false);
                FragmentVariableValue angleValue = fragment.GetVariableValue(ax.ParameterNames.n(), false);
                FragmentVariableValue noteValue = fragment.GetVariableValue(ax.ParameterNames.C(), false);
                FragmentVariableValue mirroredValue = fragment.GetVariableValue(ax.ParameterNames.O(), false);
                FragmentVariableValue flagValue1 = fragment.GetVariableValue(ax.ParameterNames.o(), false);
                FragmentVariableValue flagValue2 = fragment.GetVariableValue(ax.ParameterNames.P(), false);
                FragmentVariableValue flagValue3 = fragment.GetVariableValue(ax.ParameterNames.p(), false);
                FragmentVariableValue flagValue4 = fragment.GetVariableValue(ax.ParameterNames.Q(), false);
                FragmentVariableValue flagValue5 = fragment.GetVariableValue(ax.ParameterNames.q(), false);
                FragmentVariableValue flagValue6 = fragment.GetVariableValue(ax.ParameterNames.R(), false);
                FragmentVariableValue flagValue7 = fragment.GetVariableValue(ax.ParameterNames.r(), false);
                FragmentVariableValue flagValue8 = fragment.GetVariableValue(ax.ParameterNames.S(), false);
                FragmentVariableValue flagValue9 = fragment.GetVariableValue(ax.ParameterNames.s(), false);
                FragmentVariableValue flagValue10 = fragment.GetVariableValue(ax.ParameterNames.T(), false);
                FragmentVariableValue flagValue11 = fragment.GetVariableValue(ax.ParameterNames.t(), false);
                FragmentVariableValue flagValue12 = fragment.GetVariableValue(ax.ParameterNames.U(), false);
                FragmentVariableValue flagValue13 = fragment.GetVariableValue(ax.ParameterNames.u(), false);
                if (tagValue != null)
                {
                    handle.Settings.Tag = new App.Dialogs.TextParameter(tagValue.TextValue);
                }
                if (widthValue != null)
                {
                    handle.Settings.Width = widthValue.RealValue;
                }
                if (lengthValue != null)
                {
                    handle.Settings.Length = lengthValue.RealValue;
                }
                if (heightValue != null)
                {
                    handle.Settings.Height = heightValue.RealValue;
                }
                if (depthValue != null)
                {
                    handle.Settings.Depth = depthValue.RealValue;
                }
                if (offsetValue != null)
                {
                    handle.Settings.Offset = offsetValue.RealValue;
                }
                if (thicknessValue != null)
                {
                    handle.Settings.Thickness = thicknessValue.RealValue;
                }
                if (maxLengthValue != null)
                {
                    handle.Settings.MaxLength = maxLengthValue.RealValue;
                }
                if (minLengthValue != null)
                {
                    handle.Settings.MinLength = minLengthValue.RealValue;
                }
                if (diameterValue != null)
                {
                    handle.Settings.Diameter = diameterValue.RealValue;
                }
                if (outerDiameterValue != null)
                {
                    handle.Settings.OuterDiameter = outerDiameterValue.RealValue;
                }
                if (profileValue != null)
                {
                    // The stored real is truncated to int before the enum cast, so 2.0 and 2.7
                    // both map to enum value 2.
                    handle.Settings.Profile = (ParameterSet.ProfileKind)((int)profileValue.RealValue.Value);
                }
                if (activeValue != null)
                {
                    // Each boolean setting is true only when the integer value is exactly 1; 0, 2
                    // or any other value gives false.
                    handle.Settings.Active = new F.BoolParameter(activeValue.RealValue.IntValue == 1);
                }
                if (visibleValue != null)
                {
                    handle.Settings.Visible = new F.BoolParameter(visibleValue.RealValue.IntValue == 1);
                }
                if (hiddenValue != null)
                {
                    handle.Settings.Hidden = new F.BoolParameter(hiddenValue.RealValue.IntValue == 1);
                }
                if (lockedValue != null)
                {
                    handle.Settings.Locked = new F.BoolParameter(lockedValue.RealValue.IntValue == 1);
                }
                if (levelValue != null)
                {
                    handle.Settings.Level = levelValue.RealValue;
                }
                if (segmentsValue != null)
                {
                    handle.Settings.Segments = segmentsValue.RealValue;
                }
                if (ribsValue != null)
                {
                    handle.Settings.Ribs = ribsValue.RealValue;
                }
                if (teethValue != null)
                {
                    handle.Settings.Teeth = teethValue.RealValue;
                }
                if (angleValue != null)
                {
                    handle.Settings.Angle = (Parameter)angleValue.RealValue.Value;
                }
                if (reversedValue != null)
                {
                    handle.Settings.Reversed = new F.BoolParameter(reversedValue.RealValue.IntValue == 1);
                }
                if (noteValue != null)
                {
                    handle.Settings.Note = new App.Dialogs.TextParameter(noteValue.TextValue);
                }
                if (mirroredValue != null)
                {
                    handle.Settings.Mirrored = new F.BoolParameter(mirroredValue.RealValue.IntValue == 1);
                }
                // Each flag equal to exactly 1.0 adds item names. Flags 1 and 2 add three names
                // each, flag 8 adds two, and the rest add one. A missing flag, or one with any
                // other value, adds nothing. ApplyParameters maps these names back to the same
                // flags.
                List<string> list = new List<string>();
                if (flagValue1 != null && flagValue1.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.V());
                    list.Add(ax.ParameterNames.v());
                    list.Add(ax.ParameterNames.W());
                }
                if (flagValue2 != null && flagValue2.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.w());
                    list.Add(ax.ParameterNames.X());
                    list.Add(ax.ParameterNames.x());
                }
                if (flagValue3 != null && flagValue3.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.Y());
                }
                if (flagValue4 != null && flagValue4.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.y());
                }
                if (flagValue5 != null && flagValue5.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.Z());
                }
                if (flagValue6 != null && flagValue6.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.z());
                }
                if (flagValue7 != null && flagValue7.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.aA());
                }
                if (flagValue8 != null && flagValue8.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.aa());
                    list.Add(ax.ParameterNames.aB());
                }
                if (flagValue9 != null && flagValue9.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.ab());
                }
                if (flagValue10 != null && flagValue10.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.aC());
                }
                if (flagValue11 != null && flagValue11.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.ac());
                }
                if (flagValue12 != null && flagValue12.RealValue.Value == 1.0)
                {
                    list.Add(ax.ParameterNames.aD());
                }
                if ((flagValue13 != null) && (flagValue13.RealValue.Value == 1.0))
                {
                    list.Add(ax.ParameterNames.ad());
                }
                // Receives an empty list when no flag is set, and the list follows flag order.
                handle.Settings.SetItems(list);
                handle.SetFragmentId((uint)fragment.ObjectId);
                // Taking TargetLcs from the fragment lets AddRotation work on a handle obtained
                // this way.
                handle.TargetLcs = fragment.TargetLCS;
            }
            catch (ArgumentNullException)
            {
                // Only ArgumentNullException becomes a null result; other exceptions from the
                // reads propagate to the caller.
                handle = null;
            }
            return handle;
        }
        /// <summary>
        /// Plain string equality, so the match is exact and case-sensitive.
        /// </summary>
        public static bool IsMarked(TFlex.Model.Model3D.Fragment3D fragment)
        {
            return fragment.GetTextProperty(ax.ParameterNames.aE()) == FragmentHandle.MarkerText;
        }
        /// <summary>
        /// Sets TargetLcs from an LCS, a Node3D, or a TopolReference to a vertex. It returns false
        /// for null or any other target and leaves TargetLcs unchanged in that case. Nothing is
        /// done to an existing fragment here; the LCS is used when CreateFragment fixes a fragment
        /// to it.
        /// </summary>
        public bool Attach(object target)
        {
            if (target == null)
            {
                return false;
            }
            ModelPoint3D modelPoint3D = null;
            TFlex.Model.Model3D.LCS sourceLcs = target as TFlex.Model.Model3D.LCS;
            if (sourceLcs != null)
            {
                // A new PointsLCS is built that takes the picked LCS's origin and X and Y
                // directions; the picked LCS itself is not assigned.
                this.TargetLcs = new PointsLCS(this.Document)
                {
                    PointToOrigin = sourceLcs.Geometry.Origin,
                    DirectionToAxisX = sourceLcs.Geometry.DirectionX,
                    DirectionToAxisY = sourceLcs.Geometry.DirectionY
                };
                return true;
            }
            if (target is Node3D)
            {
                modelPoint3D = ((Node3D)target).Geometry.Point;
            }
            else
            {
                TopolReference topolReference = target as TopolReference;
                if (topolReference != null && topolReference.Topol is ModelVertex)
                {
                    // The vertex is resolved again through a reference created in this Document.
                    // If that yields no ModelVertex, no point is found and Attach returns false.
                    ModelVertex modelVertex = topolReference.Topol.CreateReference(this.Document).Topol as ModelVertex;
                    if (modelVertex != null)
                    {
                        modelPoint3D = (modelVertex.Point as ModelPoint3D);
                    }
                }
            }
            if (modelPoint3D != null)
            {
                // Only the origin is assigned here; no axis directions are set, unlike the LCS
                // branch.
                PointsLCS pointsLCS = new PointsLCS(this.Document);
                pointsLCS.PointToOrigin = modelPoint3D;
                this.TargetLcs = pointsLCS;
                // Recorded so that Dispose deletes this helper coordinate system along with the
                // fragment.
                this.createdObjectIds.Add((uint)pointsLCS.ObjectId);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true after the fragment is placed, given its parameters, regenerated and passed
        /// to a.FragmentRegistry.Register. A NullReferenceException in these steps, for example
        /// from Settings left null, gives false; other exceptions propagate.
        /// </summary>
        public bool CreateFragment()
        {
            bool result;
            try
            {
                Fragment3D fragment3D = new Fragment3D(E.NameProvider.Bl() + E.NameProvider.Bw(), this.Document);
                // Must be stored before ApplyParameters, which finds the fragment through the
                // Fragment property. It stays set if a later step fails, so Dispose can still find
                // the fragment.
                this.fragmentId = (uint)fragment3D.ObjectId;
                if (this.TargetLcs != null)
                {
                    fragment3D.FixByFragmentLCS(this.GetLcsName(), this.TargetLcs);
                }
                else
                {
                    // ElementAt(0) throws ArgumentOutOfRangeException when the document has no
                    // LCS, and this method does not catch that.
                    fragment3D.FixByFragmentLCS(this.GetLcsName(), Document3D.GetLCSs(this.Document).ElementAt(0));
                }
                // Variables are written before the Regenerate call below, so they are in place
                // when it runs.
                this.ApplyParameters();
                fragment3D.IncludeInNewBom = IncludeInBom.Include;
                fragment3D.Regenerate(true);
                a.FragmentRegistry.Register(fragment3D);
                result = true;
            }
            catch (NullReferenceException)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Passes every setting to H.VariableWriter.SetVariable under the same variable names
        /// FromFragment reads. This needs a resolved Fragment and non-null settings.
        /// </summary>
        public void ApplyParameters()
        {
            Fragment3D fragment = this.Fragment;
            Parameter height = this.settings.Height;
            // With the Standard profile, a Height within 1e-5 of MaxLength is written as MaxLength
            // minus 1. For example, MaxLength 500 and Height 500 give 499. Only the local copy
            // changes, so Settings.Height stays 500.
            if (this.settings.Profile == ParameterSet.ProfileKind.Standard && Math.Abs(a.ParamEquality.GetValue(this.settings.MaxLength) - a.ParamEquality.GetValue(height)) < 1E-05)
            {
                height = new Parameter(a.ParamEquality.GetValue(this.settings.MaxLength) - 1.0);
            }
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.D(), this.settings.Tag);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.d(), this.settings.Width);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.E(), this.settings.Length);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.e(), height);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.F(), this.settings.Depth);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.f(), this.settings.Offset);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.G(), this.settings.Thickness);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.g(), this.settings.MaxLength);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.H(), this.settings.MinLength);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.h(), this.settings.Diameter);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.I(), this.settings.OuterDiameter);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.n(), this.settings.Angle);
            // Writes to c() when the fragment has a c() real property and to i() otherwise,
            // matching the fallback in FromFragment.
            if (fragment.GetRealProperty(ax.ParameterNames.c()) != null)
            {
                H.VariableWriter.SetVariable(fragment, ax.ParameterNames.c(), (Parameter)((int)this.settings.Profile));
            }
            else
            {
                H.VariableWriter.SetVariable(fragment, ax.ParameterNames.i(), (Parameter)((int)this.settings.Profile));
            }
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.J(), (Parameter)this.settings.Active);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.j(), (Parameter)this.settings.Visible);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.K(), (Parameter)this.settings.Hidden);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.k(), (Parameter)this.settings.Locked);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.N(), (Parameter)this.settings.Reversed);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.O(), (Parameter)this.settings.Mirrored);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.L(), (Parameter)this.settings.Level.Value);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.l(), (Parameter)this.settings.Segments.Value);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.M(), (Parameter)this.settings.Ribs.Value);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.m(), (Parameter)this.settings.Teeth.Value);
            // All thirteen flag variables are reset to 0 first, so items removed from Settings
            // clear their flags; the loop below sets to 1 only the flags whose names appear in
            // Items.
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.o(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.P(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.p(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.Q(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.q(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.R(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.r(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.S(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.s(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.T(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.t(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.U(), (Parameter)0);
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.u(), (Parameter)0);
            // Flags are set only when Active is true; with Active false every flag stays 0
            // whatever Items holds. Names that match no branch are ignored, and several names can
            // set the same flag, for example any of V(), v() or W() sets o().
            if ((bool)this.settings.Active)
            {
                foreach (string text in this.settings.Items())
                {
                    if (text == ax.ParameterNames.V() || text == ax.ParameterNames.v() || text == ax.ParameterNames.W())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.o(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.w() || text == ax.ParameterNames.X() || text == ax.ParameterNames.x())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.P(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.Y())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.p(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.y())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.Q(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.Z())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.q(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.z())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.R(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.aA())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.r(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.aa() || text == ax.ParameterNames.aB())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.S(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.ab())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.s(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.aC())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.T(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.ac())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.t(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.aD())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.U(), (Parameter)1);
                    }
                    else if (text == ax.ParameterNames.ad())
                    {
                        H.VariableWriter.SetVariable(fragment, ax.ParameterNames.u(), (Parameter)1);
                    }
                }
            }
            // Only the Custom profile stores Note in C(). Any other profile writes the fixed
            // E.DefaultLcsNames.D() text there, so a Note set under another profile is not kept.
            if (this.settings.Profile == ParameterSet.ProfileKind.Custom)
            {
                H.VariableWriter.SetVariable(fragment, ax.ParameterNames.C(), this.settings.Note);
                return;
            }
            H.VariableWriter.SetVariable(fragment, ax.ParameterNames.C(), (App.Dialogs.TextParameter)E.DefaultLcsNames.D());
        }
        /// <summary>
        /// Does nothing without a resolved fragment or a TargetLcs. Otherwise it adds a new base
        /// transformation group to TargetLcs with one rotation about axis by angle, which defaults
        /// to 90.
        /// </summary>
        public void AddRotation(TransformationCoordinate axis, double angle = 90.0)
        {
            if (!this.HasFragment || this.TargetLcs == null)
            {
                return;
            }
            // Each call adds another group rather than replacing an earlier one.
            TransformationGroup transformationGroup = ((Object3D)this.TargetLcs).Transformations.AddBaseTransfGroup();
            ((Object3D)this.TargetLcs).Transformations.SourceCSType = TransformationLCSType.CoordinateSystem;
            ((TransformationGroupBase)transformationGroup).AddRotateTransf(axis, (Parameter)angle);
        }
        /// <summary>
        /// The flag flips even when no fragment exists yet, so a later CreateFragment uses the new
        /// name. With a fragment, it is fixed again to its current TargetLCS under the other name,
        /// and two calls restore the original name.
        /// </summary>
        public void ToggleFlip()
        {
            this.flipped = !this.flipped;
            if (this.Fragment == null)
            {
                return;
            }
            this.Fragment.FixByFragmentLCS(this.GetLcsName(), this.Fragment.TargetLCS);
        }

        /// <summary>
        /// Returns E.DefaultLcsNames.E() when unflipped and E.DefaultLcsNames.d() when flipped;
        /// CreateFragment and ToggleFlip both depend on it.
        /// </summary>
        private string GetLcsName()
        {
            string result;
            if (!this.flipped)
            {
                result = E.DefaultLcsNames.E();
            }
            else
            {
                result = E.DefaultLcsNames.d();
            }
            return result;
        }
        /// <summary>
        /// Collects the fragment and every recorded helper object that still exists into one array
        /// for a single silent DeleteObjects call. Any exception from that call is caught and
        /// discarded, so Dispose does not report a failed deletion.
        /// </summary>
        public void Dispose()
        {
            TFlex.Model.ObjectArray objectArray = new ObjectArray();
            objectArray.Add(this.Fragment);
            foreach (uint id in this.createdObjectIds)
            {
                TFlex.Model.ModelObject modelObject = this.Document.GetObjectById((TFlex.Model.ObjectId)id);
                if (modelObject != null)
                {
                    objectArray.Add(modelObject);
                }
            }
            try
            {
                this.Document.DeleteObjects(objectArray, new TFlex.Model.DeleteOptions
                {
                    Silent = true
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Two null handles are equal, and a null and a non-null handle are not. Two non-null
        /// handles are equal exactly when their fragmentId values match; settings, flip state and
        /// TargetLcs are ignored, so two handles that never created a fragment (both ids 0) compare
        /// equal.
        /// </summary>
        public static bool operator ==(FragmentHandle left, FragmentHandle right)
        {
            bool leftIsNull = object.ReferenceEquals(left, null);
            bool rightIsNull = object.ReferenceEquals(right, null);
            bool result;
            if (leftIsNull != rightIsNull)
            {
                result = false;
            }
            else
            {
                if (leftIsNull && rightIsNull)
                {
                    result = true;
                }
                else
                {
                    bool same = true;
                    // left != null calls the != operator, which returns through this operator's
                    // one-null branch, so it does not recurse further.
                    if (left != null && right != null && left.fragmentId != right.fragmentId)
                    {
                        same = false;
                    }
                    result = same;
                }
            }
            return result;
        }

        public static bool operator !=(FragmentHandle left, FragmentHandle right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Any object that is not a FragmentHandle, null included, gives false; otherwise the
        /// result is that of ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is FragmentHandle && this == ((FragmentHandle)obj);
        }

        /// <summary>
        /// Combines the hashes of settings, fragmentId, flipped and TargetLcs, in that order, by
        /// repeated multiply-and-add with a fixed constant.
        /// </summary>
        public override int GetHashCode()
        {
            return (((unchecked(743740231 * -1521134295) + EqualityComparer<ParameterSet>.Default.GetHashCode(this.settings)) * -1521134295 + this.fragmentId.GetHashCode()) * -1521134295 + this.flipped.GetHashCode()) * -1521134295 + EqualityComparer<TFlex.Model.Model3D.LCS>.Default.GetHashCode(this.TargetLcs);
        }

        /// <summary>
        /// Lets a handle be passed where a ModelObject is expected; the result is the resolved
        /// Fragment, which is null when none is found.
        /// </summary>
        public static implicit operator TFlex.Model.ModelObject(FragmentHandle handle)
        {
            return handle.Fragment;
        }
    }
}

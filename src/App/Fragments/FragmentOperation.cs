/*
 * Links one 3D fragment in a document to a ParameterSet and keeps the fragment's variables in step
 * with it. An instance either adopts an existing fragment and builds its ParameterSet through
 * DimensionBuilder, or starts from a ParameterSet and document and then inserts a new
 * marker-tagged fragment with CreateFragment. The fragment is held only by its numeric object id
 * and looked up in the document on each GetFragment call, so later steps need both the id and the
 * document set. WriteFragmentProperties copies the data into named fragment variables.
 * RefreshFragment runs it, fixes the fragment to an LCS and regenerates, and
 * DeleteCreatedFragments removes the fragments this instance inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using a;
using App.Dialogs;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Placement;
using Dialogs;
using Fragments;
using Localization;
using Localization2;
using TFlex.Model;

namespace App.Fragments
{
    public class FragmentOperation : ILcsHolder, IHasNotchSurface, IEnableable
    {
        /// <summary>
        /// Holds only ids of fragments made by CreateFragment on this instance. Fragments adopted
        /// through a constructor or FromFragment are never added, so DeleteCreatedFragments leaves
        /// them in the document. Ids are appended and never removed.
        /// </summary>
        private readonly List<uint> createdFragmentIds = new List<uint>();
        
        public Guid GetGuid()
        {
            return guid;
        }

        /// <summary>
        /// Set by the fragment constructor and by CreateFragment. Instances built from data,
        /// including those from FromFragment, return null here until CreateFragment runs.
        /// </summary>
        public TFlex.Model.Model3D.Operation GetOperation()
        {
            return operation;
        }
       
        private void SetOperation(TFlex.Model.Model3D.Operation value)
        {
            operation = value;
        }
        
        /// <summary>
        /// Resolves the stored id on every call rather than caching the object. It returns null
        /// when the id is 0, no document is set, the id is not a valid ObjectId, or the object
        /// found is not a Fragment3D, for example after the fragment was deleted.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D GetFragment()
        {
            TFlex.Model.Model3D.Fragment3D fragment3D = null;
            bool flag = this.fragmentId != 0 && this.GetDocument() != null;
            if (flag)
            {
                ObjectId objectId = ObjectId.Create(this.fragmentId);
                bool isValid = objectId.IsValid;
                if (isValid)
                {
                    ModelObject objectById = this.GetDocument().GetObjectById(objectId);
                    fragment3D = objectById as TFlex.Model.Model3D.Fragment3D;
                }
            }
            return fragment3D;
        }

        public string GetFragmentName()
        {
            return fragmentName;
        }

        private void SetFragmentName(string value)
        {
            fragmentName = value;
        }

        public TFlex.Model.Model3D.LCS GetLcs()
        {
            return lcs;
        }
        
        public void SetLcs(TFlex.Model.Model3D.LCS value)
        {
            lcs = value;
        }

        public bool IsReadOnly()
        {
            return readOnly;
        }

        /// <summary>
        /// Delegates to AlwaysValid, so it returns true in every state, including before any
        /// fragment exists.
        /// </summary>
        public bool CanRun()
        {
            return this.AlwaysValid();
        }

        public IDirectionHolder GetSurface()
        {
            return directionHolder;
        }

        public void SetParameters(IDirectionHolder value)
        {
            directionHolder = value;
        }
        
        public bool IsEnabled()
        {
            return enabled;
        }

        /// <summary>
        /// Only IsEnabled reads this flag; RefreshFragment and CreateFragment run whatever its
        /// value.
        /// </summary>
        public void SetRefreshEnabled(bool value)
        {
            enabled = value;
        }

        public global::Fragments.ParameterSet GetSourceData()
        {
            return sourceData;
        }

        public void SetSourceData(global::Fragments.ParameterSet value)
        {
            sourceData = value;
        }

        public TFlex.Model.Document GetDocument()
        {
            return document;
        }

        public void SetDocument(TFlex.Model.Document value)
        {
            document = value;
        }

        /// <summary>
        /// Adopts an existing fragment, taking the id, operation, target LCS and document from it.
        /// A null fragment leaves every field at its default, so fragmentId stays 0 and GetFragment
        /// returns null.
        /// </summary>
        public FragmentOperation(TFlex.Model.Model3D.Fragment3D fragment, SolverState state = SolverState.Running)
        {
            bool flag = fragment != null;
            if (flag)
            {
                this.fragmentId = (uint)fragment.ObjectId;
                this.SetOperation(fragment);
                switch (state)
                {
                    case SolverState.Running:
                        this.SetSourceData(DimensionBuilder.CreateFragmentLayoutExtended(fragment));
                        break;
                    case SolverState.Failed:
                        this.SetSourceData(DimensionBuilder.CreateFragmentLayout(fragment));
                        break;
                }
                // Starts in the same mode key that ApplyAlignment sets for On; the name is only
                // used when the fragment is next fixed to an LCS.
                this.SetFragmentName(DimensionBuilder.SecondaryModeKey);
                this.SetLcs(fragment.TargetLCS);
                // Every instance gets the same guid, parsed from the shared MarkerGuid; new Guid
                // throws if that string is null or not in a GUID format.
                this.guid = new Guid(MarkerGuid);
                this.SetDocument(fragment.Document);
            }
        }

        /// <summary>
        /// Builds an instance with data but no fragment: fragmentId stays 0, and operation and LCS
        /// stay null until CreateFragment or FromFragment's setters supply them.
        /// </summary>
        public FragmentOperation(global::Fragments.ParameterSet data, TFlex.Model.Document document)
        {
            this.document = document;
            this.SetSourceData(data);
            this.guid = new Guid(MarkerGuid);
        }

        /// <summary>
        /// Does nothing without an LCS. Each call adds a new base transformation group holding one
        /// rotation, so repeated calls add groups rather than replacing the earlier rotation.
        /// </summary>
        public void AddRotation(TFlex.Model.Model3D.TransformationCoordinate coordinate, double angle = 90d)
        {
            bool flag = this.GetLcs() != null;
            if (flag)
            {
                TFlex.Model.Model3D.TransformationGroup group = this.GetLcs().Transformations.AddBaseTransfGroup();
                // The source coordinate system type is set again on every call, even when groups
                // already exist.
                this.GetLcs().Transformations.SourceCSType = TFlex.Model.Model3D.TransformationLCSType.ObjecCS3;
                group.AddRotateTransf(coordinate, new Parameter(angle));
            }
        }

        private void SetFragmentId(uint value)
        {
            fragmentId = value;
        }

        /// <summary>
        /// The operation must be a Fragment3D, since the direct cast throws InvalidCastException
        /// for any other type. The test is an ordinal string equality of the marker text property
        /// against the shared MarkerGuid.
        /// </summary>
        public static bool IsMarkedOperation(TFlex.Model.Model3D.Operation operation)
        {
            return ((TFlex.Model.Model3D.Fragment3D)operation).GetTextProperty(ResourceStrings.MarkerPropertyName()) == MarkerGuid;
        }

        /// <summary>
        /// Returns null for fragments whose marker text differs from MarkerGuid. Unlike the
        /// fragment constructor, it always uses the extended layout and sets id and LCS afterwards,
        /// leaving operation null.
        /// </summary>
        public static FragmentOperation FromFragment(TFlex.Model.Document document, TFlex.Model.Model3D.Fragment3D fragment)
        {
            FragmentOperation result = null;
            try
            {
                bool flag = !FragmentOperation.IsMarkedOperation(fragment);
                if (!flag)
                {
                    result = new FragmentOperation(DimensionBuilder.CreateFragmentLayoutExtended(fragment), document);
                    result.SetFragmentId((uint)fragment.ObjectId);
                    result.SetLcs(fragment.TargetLCS);
                }
            }
            catch (ArgumentNullException)
            {
                // Only ArgumentNullException is caught, for example from new Guid when MarkerGuid
                // is null; any other exception from the marker check or the layout builder reaches
                // the caller.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Variables are written first, then the fragment is fixed to an LCS, then LCS and fragment
        /// are regenerated; skipFix skips only the fix step.
        /// </summary>
        public void RefreshFragment(bool skipFix = false)
        {
            try
            {
                // A NullReferenceException from any step, such as a missing fragment, document or
                // source data, ends the refresh silently, and steps already done stay applied.
                this.WriteFragmentProperties();
                bool flag = !skipFix;
                if (flag)
                {
                    bool flag2 = this.GetLcs() != null;
                    if (flag2)
                    {
                        this.GetFragment().FixByFragmentLCS(this.GetFragmentName(), this.GetLcs());
                    }
                    else
                    {
                        // Without a stored LCS the fragment is fixed to the document's first LCS.
                        // A document with no LCS makes ElementAt throw
                        // ArgumentOutOfRangeException, which the catch below does not handle.
                        this.GetFragment().FixByFragmentLCS(this.GetFragmentName(), Enumerable.ElementAt<TFlex.Model.Model3D.LCS>(TFlex.Model.Model3D.Document3D.GetLCSs(this.GetDocument()), 0));
                    }
                }
                // Runs even when skipFix is true. With no LCS set only the fragment is regenerated.
                this.GetLcs()?.Regenerate(true);
                this.GetFragment().Regenerate(true);
            }
            catch (NullReferenceException)
            {
            }
        }

        public void Reset()
        {
        }
        
        /// <summary>
        /// Each call adds a new fragment and repoints fragmentId at it; the earlier fragment stays
        /// in the document and in createdFragmentIds. Returns false only for a
        /// NullReferenceException, after showing a message with its text; other exceptions reach
        /// the caller.
        /// </summary>
        public bool CreateFragment()
        {
            bool result;
            try
            {
                TFlex.Model.Model3D.Fragment3D fragment3D = new TFlex.Model.Model3D.Fragment3D(StringResources.LocalizedText004() + StringResources.LocalizedText003(), this.GetDocument());
                // Tags the new fragment with MarkerGuid under AttributeKey, through the attribute
                // collection.
                fragment3D.GetAttributes().SetTextAttribute(FragmentOperation.AttributeKey, FragmentOperation.MarkerGuid);
                // The id, together with the document, must be in place before
                // WriteFragmentProperties, which finds the fragment through GetFragment rather
                // than using the local object.
                this.fragmentId = (uint)fragment3D.ObjectId;
                // Recorded before anything later can fail, so a fragment left partly set up by a
                // caught exception is still removed by DeleteCreatedFragments.
                this.createdFragmentIds.Add(this.fragmentId);
                this.WriteFragmentProperties();
                bool flag = this.GetLcs() != null;
                if (flag)
                {
                    fragment3D.FixByFragmentLCS(this.GetFragmentName(), this.GetLcs());
                }
                else
                {
                    // Same first-LCS fallback as RefreshFragment; an empty LCS list throws
                    // ArgumentOutOfRangeException, which the NullReferenceException handler here
                    // does not catch.
                    fragment3D.FixByFragmentLCS(this.GetFragmentName(), Enumerable.ElementAt<TFlex.Model.Model3D.LCS>(TFlex.Model.Model3D.Document3D.GetLCSs(this.GetDocument()), 0));
                }
                fragment3D.IncludeInNewBom = TFlex.Model.Model3D.IncludeInBom.Include;
                // Only from here does GetOperation return the new fragment; before this it returns
                // the previous operation or null.
                this.SetOperation(fragment3D);
                fragment3D.Regenerate(true);
                // Reuses a document group found by name and creates it, typed for Fragment3D
                // objects, only when missing, so fragments from repeated calls land in the same
                // named group.
                TFlex.Model.Model3D.Model3DObjectGroup model3DObjectGroup = UnitScale.FindGroup(this.GetDocument(), ResourceStrings2.ResourceText0713());
                bool flag2 = model3DObjectGroup == null;
                if (flag2)
                {
                    model3DObjectGroup = new TFlex.Model.Model3D.Model3DObjectGroup(this.GetDocument(), ResourceStrings2.ResourceText0713(), ObjectType.Fragment3D);
                }
                model3DObjectGroup.Add(fragment3D);
                result = true;
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(ResourceStrings.LookupString4433() + ex.Message);
                result = false;
            }
            return result;
        }
        
        public bool AlwaysValid()
        {
            return true;
        }

        /// <summary>
        /// True only while the stored id resolves to a Fragment3D in the current document, so it
        /// turns false after that fragment is deleted or the document is replaced.
        /// </summary>
        public bool HasFragment()
        {
            TFlex.Model.Model3D.Fragment3D fragment3D = this.GetFragment();
            return fragment3D != null;
        }

        /// <summary>
        /// Collects only ids that still resolve in the document, so fragments already deleted
        /// elsewhere are skipped, then deletes them in one silent call. Any exception is swallowed,
        /// and the id list is not cleared, so a later call checks the same ids again.
        /// </summary>
        public void DeleteCreatedFragments()
        {
            try
            {
                ObjectArray objects = new ObjectArray();
                foreach (uint id in this.createdFragmentIds)
                {
                    // Each id is looked up twice, once to test it and once to add the object.
                    bool flag = this.GetDocument().GetObjectById((ObjectId)id) != null;
                    if (flag)
                    {
                        objects.Add(this.GetDocument().GetObjectById((ObjectId)id));
                    }
                }
                // Deletion is attempted only when the array holds at least one object.
                bool flag2 = objects.GetEnumerator().MoveNext();
                if (flag2)
                {
                    this.GetDocument().DeleteObjects(objects, new DeleteOptions { Silent = true });
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Only Off and On change the name, to the tertiary and secondary keys; any other state
        /// keeps the current one. The name takes effect when the fragment is next fixed, in
        /// RefreshFragment or CreateFragment.
        /// </summary>
        public void ApplyAlignment(DimensionBuilder.ToggleState state)
        {
            bool flag = state == DimensionBuilder.ToggleState.Off;
            if (flag)
            {
                this.SetFragmentName(DimensionBuilder.TertiaryModeKey);
            }
            else
            {
                bool flag2 = state == DimensionBuilder.ToggleState.On;
                if (flag2)
                {
                    this.SetFragmentName(DimensionBuilder.SecondaryModeKey);
                }
            }
        }

        /// <summary>
        /// Pushes the ParameterSet into named fragment variables, turning enum choices into either
        /// localized text or 0/1 numeric flags, then regenerates. Neither the fragment nor the data
        /// is checked for null. A variable written twice keeps the later value, so write order
        /// matters, and a switch with no matching case leaves its variable as it was.
        /// </summary>
        public void WriteFragmentProperties()
        {
            TFlex.Model.Model3D.Fragment3D fragment3D = this.GetFragment();
            global::Fragments.ParameterSet data = this.GetSourceData();

            // Mode is written as text from DimensionBuilder's key name, not as a number.
            TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.ModeVariable(), (TextParameter)DimensionBuilder.GetDimensionKeyName(data.Mode));
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthOneVariable(), data.LengthOne);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthTwoVariable(), data.LengthTwo);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthThreeVariable(), data.LengthThree);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthFourVariable(), data.LengthFour);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthFiveVariable(), data.LengthFive);
            // In Circle mode LengthOne is capped at LengthFive: the raw value is written first,
            // then overwritten here. Example: LengthOne 120 and LengthFive 80 leave the fragment
            // variable at 80; the ParameterSet itself still holds 120.
            bool limitLength = data.Mode == global::App.Placement.Alignment.Circle && data.LengthOne.Value > data.LengthFive.Value;
            if (limitLength)
            {
                TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LengthOneVariable(), data.LengthFive);
            }
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SpacingVariable(), data.Spacing);

            // Axis maps X, Y and Z, whereas SecondAxis and ThirdAxis further down map only X and
            // Y.
            switch (data.Axis)
            {
                case AxisMode.X:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.AxisVariable(), (TextParameter)ResourceStrings.OptionXText());
                    break;
                case AxisMode.Y:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.AxisVariable(), (TextParameter)ResourceStrings.OptionYText());
                    break;
                case AxisMode.Z:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.AxisVariable(), (TextParameter)ResourceStrings.OptionZText());
                    break;
            }

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MarginVariable(), data.Margin);
            TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.LabelVariable(), (TextParameter)data.Label);

            // Only Primary and Secondary set the classification text; other values leave it
            // unchanged.
            switch (data.Classification)
            {
                case Category2.Primary:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.ClassificationVariable(), (TextParameter)ResourceStrings.PrimaryClassText());
                    break;
                case Category2.Secondary:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.ClassificationVariable(), (TextParameter)ResourceStrings.SecondaryClassText());
                    break;
            }

            // HoleMode starts as the integer value of the inner settings mode, and the pattern
            // switch below may overwrite it. Example: mode 0 with DisplacedTwoHoles ends as 1, and
            // PatternKind.None always ends as 0.
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleModeVariable(), new Parameter((int)data.Section.GetInnerSettings().GetMode()));

            switch (data.Section.GetInnerSettings().GetCategory())
            {
                // Default writes the same text as the X axis option, not a format-specific string.
                case ItemFormat.Default:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.HoleFormatVariable(), (TextParameter)ResourceStrings.OptionXText());
                    break;
                case ItemFormat.Compact:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.HoleFormatVariable(), (TextParameter)ResourceStrings.FormatBText());
                    break;
                case ItemFormat.Extended:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.HoleFormatVariable(), (TextParameter)ResourceStrings.FormatCText());
                    break;
                case ItemFormat.Full:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.HoleFormatVariable(), (TextParameter)ResourceStrings.FormatDText());
                    break;
                case ItemFormat.Custom:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.HoleFormatVariable(), (TextParameter)ResourceStrings.FormatEText());
                    break;
            }

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleDiameterVariable(), data.Section.GetInnerSettings().GetThickness());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleDepthVariable(), data.Section.GetInnerSettings().GetDepth());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleWidthVariable(), data.Section.GetInnerSettings().GetPitch());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleHeightVariable(), data.Section.GetInnerSettings().GetBias());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleAngleVariable(), data.Section.GetInnerSettings().GetAngle());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleChamferVariable(), data.Section.GetInnerSettings().GetClearance());

            // Any SecondAxis value other than X or Y writes nothing, leaving the variable's
            // earlier value.
            switch (data.SecondAxis)
            {
                case AxisMode.X:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.SecondAxisVariable(), (TextParameter)ResourceStrings.OptionXText());
                    break;
                case AxisMode.Y:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.SecondAxisVariable(), (TextParameter)ResourceStrings.OptionYText());
                    break;
            }

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.OffsetVariable(), data.Offset);

            // The variable named by LookupString4434 gets 1 for both displaced patterns and 0 for
            // the rest. The two displaced kinds write the same pattern text and differ only in
            // that DisplacedTwoHoles forces HoleMode to 1; None writes the linear text and forces
            // HoleMode to 0.
            switch (data.Section.GetKind())
            {
                case PatternKind.Linear:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.LinearPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(0));
                    break;
                case PatternKind.Circular:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.CircularPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(0));
                    break;
                case PatternKind.LinearAround:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.LinearAroundPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(0));
                    break;
                case PatternKind.DisplacedTwoHoles:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.DisplacedPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(1));
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleModeVariable(), new Parameter(1));
                    break;
                case PatternKind.DisplacedThreeHoles:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.DisplacedPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(1));
                    break;
                case PatternKind.None:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.PatternVariable(), (TextParameter)ResourceStrings.LinearPatternText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4434(), new Parameter(0));
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleModeVariable(), new Parameter(0));
                    break;
            }

            // The text picks first or second and the flag picks plain (0) or flagged (1), so the
            // four styles cover the four combinations.
            switch (data.Section.GetMode())
            {
                case MarkerStyle.FirstPlain:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.MarkerVariable(), (TextParameter)ResourceStrings.MarkerFirstText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MarkerFlagVariable(), new Parameter(0));
                    break;
                case MarkerStyle.SecondPlain:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.MarkerVariable(), (TextParameter)ResourceStrings.MarkerSecondText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MarkerFlagVariable(), new Parameter(0));
                    break;
                case MarkerStyle.FirstFlagged:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.MarkerVariable(), (TextParameter)ResourceStrings.MarkerFirstText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MarkerFlagVariable(), new Parameter(1));
                    break;
                case MarkerStyle.SecondFlagged:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.MarkerVariable(), (TextParameter)ResourceStrings.MarkerSecondText());
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MarkerFlagVariable(), new Parameter(1));
                    break;
            }

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstCountVariable(), data.Section.GetColumns());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondCountVariable(), data.Section.GetRows());

            // This AlignCenter comes from the Dimensioning namespace, not the App.Placement
            // Alignment used for the Circle check above.
            bool uniformFirst = data.Section.GetAlignment() == global::Dimensioning.Alignment.AlignCenter;
            // Step 1 always takes index 0. In AlignCenter (uniform) mode every later step also takes index 0, so
            // seven variables get one value; otherwise indices 0 to 6 are read, so FirstSteps must
            // then hold at least seven entries.
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep1Variable(), data.Section.GetPrimaryValues()[0]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep2Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 1]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep3Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 2]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep4Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 3]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep5Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 4]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep6Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 5]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.FirstStep7Variable(), data.Section.GetPrimaryValues()[uniformFirst ? 0 : 6]);

            bool uniformSecond = data.Section.GetSecondAlignment() == global::Dimensioning.Alignment.AlignCenter;
            // Same rule as the first steps: AlignCenter copies SecondSteps[0] into all seven
            // variables, any other mode needs at least seven entries.
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep1Variable(), data.Section.GetSecondaryValues()[0]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep2Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 1]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep3Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 2]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep4Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 3]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep5Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 4]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep6Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 5]);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.SecondStep7Variable(), data.Section.GetSecondaryValues()[uniformSecond ? 0 : 6]);

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.PatternAngleVariable(), data.Section.GetLayers());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.GapVariable(), data.Gap);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleRadiusVariable(), data.Section.GetInnerSettings().GetRadius());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleOffsetVariable(), data.Section.GetInnerSettings().GetOffset());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.HoleLengthVariable(), data.Section.GetInnerSettings().GetLength());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.StartOffsetVariable(), data.Section.GetSpacingX());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.EndOffsetVariable(), data.Section.GetSpacingY());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.OffsetXVariable(), data.Section.GetOffsetX());
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.OffsetYVariable(), data.Section.GetOffsetY());

            // Start shape maps ToPlaneForward to 0 and BySlots to 1, while end shape, read from
            // GetSide, maps ToPlaneForward to 0 and ToPlaneReverse to 1; other shapes leave each
            // variable unchanged.
            switch (data.Section.GetInnerSettings().GetShape())
            {
                case ShapeKind.ToPlaneForward:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.StartShapeVariable(), new Parameter(0));
                    break;
                case ShapeKind.BySlots:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.StartShapeVariable(), new Parameter(1));
                    break;
            }

            switch (data.Section.GetInnerSettings().GetSide())
            {
                case ShapeKind.ToPlaneForward:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.EndShapeVariable(), new Parameter(0));
                    break;
                case ShapeKind.ToPlaneReverse:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.EndShapeVariable(), new Parameter(1));
                    break;
            }

            // Flag and text are set independently: Start and Inside give 0 with the default text,
            // Outside gives 1 with that same default text, and Center and End give 1 with their
            // own texts. So Outside differs from Start only in the flag.
            switch (data.Justify)
            {
                case Justification.Start:
                case Justification.Inside:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.JustifyFlagVariable(), new Parameter(0));
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.JustifyVariable(), (TextParameter)ResourceStrings.JustifyDefaultText());
                    break;
                case Justification.Center:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.JustifyFlagVariable(), new Parameter(1));
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.JustifyVariable(), (TextParameter)ResourceStrings.JustifyCenterText());
                    break;
                case Justification.Outside:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.JustifyFlagVariable(), new Parameter(1));
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.JustifyVariable(), (TextParameter)ResourceStrings.JustifyDefaultText());
                    break;
                case Justification.End:
                    TFlexExtensions.SetParameter(fragment3D, ResourceStrings.JustifyFlagVariable(), new Parameter(1));
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.JustifyVariable(), (TextParameter)ResourceStrings.JustifyEndText());
                    break;
            }

            // As with SecondAxis, only X and Y write the third axis text.
            switch (data.ThirdAxis)
            {
                case AxisMode.X:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.ThirdAxisVariable(), (TextParameter)ResourceStrings.OptionXText());
                    break;
                case AxisMode.Y:
                    TFlexExtensions.SetVariableSource(fragment3D, ResourceStrings.ThirdAxisVariable(), (TextParameter)ResourceStrings.OptionYText());
                    break;
            }

            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ThicknessVariable(), data.Thickness);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MinimumValueVariable(), data.MinimumValue);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.MaximumValueVariable(), data.MaximumValue);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ExtentOneVariable(), data.ExtentOne);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ExtentTwoVariable(), data.ExtentTwo);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ExtentThreeVariable(), data.ExtentThree);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ExtentFourVariable(), data.ExtentFour);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ClearanceVariable(), data.Clearance);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.ReserveVariable(), data.Reserve);
            // Edge and Placement, like HoleMode above, are written as the integer values of their
            // enums, so reordering those enums changes what the fragment receives.
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.EdgeVariable(), new Parameter((int)data.Edge));
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.DepthVariable(), data.Depth);
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.PlacementVariable(), new Parameter((int)data.Placement));
            TFlexExtensions.SetParameter(fragment3D, ResourceStrings.LookupString4435(), data.CurrentValue);
            // Regenerates with false; RefreshFragment and CreateFragment regenerate again
            // afterwards with true.
            fragment3D.Regenerate(false);
        }

        /// <summary>
        /// Shared by all instances and mutable. It must hold a GUID string before any constructor
        /// runs, and the same value is written as the marker attribute and compared in
        /// IsMarkedOperation.
        /// </summary>
        public static string MarkerGuid;

        /// <summary>
        /// Set once from ResourceStrings when the type is initialized.
        /// </summary>
        public static readonly string AttributeKey = ResourceStrings.MarkerAttributeName();
        
        private Guid guid;

        /// <summary>
        /// 0 means no fragment is linked; GetFragment returns null for it.
        /// </summary>
        private uint fragmentId;

        private Document document;
        
        private TFlex.Model.Model3D.Operation operation;
        
        private string fragmentName;

        /// <summary>
        /// Null makes RefreshFragment and CreateFragment fix the fragment to the document's first
        /// LCS and skip LCS regeneration.
        /// </summary>
        private TFlex.Model.Model3D.LCS lcs;

        private readonly bool readOnly;
     
        private IDirectionHolder directionHolder;
      
        private bool enabled;
      
        private global::Fragments.ParameterSet sourceData;
    }
}

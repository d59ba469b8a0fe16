/*
 * Builds a ParameterSet that describes a plate fragment, in one of two ways. CreateFragmentInfo
 * follows the fragment's link attribute to an ExternalOperation, treats the operation's attributes
 * as ObjectIds of linked fragments, and reads flags, profiles, designations and plate parts from
 * them. BuildFragmentInfo instead rebuilds the same description from geometry: it collects
 * fragments placed on reference coordinate systems tied to this fragment, groups them by
 * coordinate system name, and sorts them into reference, side and pair slots by folder name and X
 * offset. Both paths get a profile by importing the fragment through the shared FragmentProcessor,
 * reading the imported file, then deleting the imported copy. The ConversionRules members and the
 * public aliases at the end only forward to these methods and to the five attribute-name methods.
 */
using IO = System.IO;
using ModelAttributes = TFlex.Model.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using ObjectsConverter.Localization;
using C;
using F;
using g;
using h;
using i;
using j;
using StringStore;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual.Manipulators;

namespace App.FragmentModel
{
    internal class FragmentInfoFactory : ConversionRules
    {
        /// <summary>
        /// These eleven names are resolved once per type and shared by every instance. In
        /// CreateFragmentInfo each one is tested on the external operation to set a Has flag, and
        /// its text value is parsed as an ObjectId when the matching profile is extracted.
        /// </summary>
        private static readonly string firstExtraFragmentAttribute = StringTable.mr();

        private static readonly string secondExtraFragmentAttribute = StringTable.mS();

        private static readonly string thirdExtraFragmentAttribute = StringTable.ms();

        private static readonly string fourthExtraFragmentAttribute = StringTable.mT();

        /// <summary>
        /// Besides its flag and profile, this name is resolved again in CreateFragmentInfo to find
        /// the fragment whose placement supplies the two offsets.
        /// </summary>
        private static readonly string referenceFragmentAttribute = StringTable.mt();

        private static readonly string firstSideFragmentAttribute = StringTable.mU();

        private static readonly string secondSideFragmentAttribute = StringTable.mu();

        private static readonly string thirdSideFragmentAttribute = StringTable.mV();

        private static readonly string fourthSideFragmentAttribute = StringTable.mv();

        /// <summary>
        /// The two pair names feed the pair flags and profiles, which get their designations from
        /// attributes on the source fragment.
        /// </summary>
        private static readonly string firstPairFragmentAttribute = StringTable.mW();

        private static readonly string secondPairFragmentAttribute = StringTable.mw();

        /// <summary>
        /// This is the only instance state. ExtractLinkedProfile and ExtractProfile use it to
        /// import a fragment before reading its profile. The constructor stores it without a check,
        /// so a null processor first fails when a profile is needed.
        /// </summary>
        private readonly FragmentProcessor fragmentProcessor;

        public FragmentInfoFactory(FragmentProcessor processor)
        {
            fragmentProcessor = processor;
        }

        /// <summary>
        /// Returns null unless three steps all succeed: the fragment links to an ExternalOperation,
        /// that operation has the first-fragment attribute, and the id it holds names a Fragment3D.
        /// Name, kind, part count and length come from that linked source fragment, not from the
        /// fragment passed in.
        /// </summary>
        public ParameterSet CreateFragmentInfo(Fragment3D fragment)
        {
            ExternalOperation operation = FindExternalOperation(fragment);
            if (operation != null)
            {
                ModelAttributes attributes = operation.GetAttributes();
                if (attributes.HaveAttribute(FirstFragmentAttributeName()))
                {
                    ObjectId sourceId = ObjectId.Parse(attributes.GetTextAttribute(FirstFragmentAttributeName()));
                    // The as cast gives null when the id names an object that is not a Fragment3D,
                    // and the method then falls through to return null.
                    Fragment3D source = ((ModelObject)fragment).Document.GetObjectById(sourceId) as Fragment3D;
                    if (source != null)
                    {
                        ParameterSet info = new ParameterSet();
                        info.SetName(AttributeReader.b(source, StringTable.mk()));
                        // An empty or whitespace kind falls back to enum value 4, as in
                        // BuildFragmentInfo; a non-empty value that is not a member of PlateKind still throws.
                        string kind = AttributeReader.b(source, StringTable.KO());
                        info.SetKind(!string.IsNullOrWhiteSpace(kind) ? (PlateKind)Enum.Parse(typeof(PlateKind), kind) : (PlateKind)4);
                        // The part count read here later decides which GetParts() slots receive
                        // plate parts.
                        info.SetPartCount(AttributeReader.B(source, StringTable.mL()).IntValue);
                        info.SetLength(AttributeReader.B(source, StringTable.ml()).Value);
                        // Each Has flag reflects only whether the attribute exists on the
                        // operation. The id is resolved later in ExtractLinkedProfile, so a flag
                        // can be true while its profile stays null when the id names no
                        // Fragment3D.
                        info.SetHasFirstExtraPart(attributes.HaveAttribute(firstExtraFragmentAttribute));
                        info.SetHasSecondExtraPart(attributes.HaveAttribute(secondExtraFragmentAttribute));
                        info.SetHasThirdExtraPart(attributes.HaveAttribute(thirdExtraFragmentAttribute));
                        info.SetHasFourthExtraPart(attributes.HaveAttribute(fourthExtraFragmentAttribute));
                        info.SetHasReferencePart(attributes.HaveAttribute(referenceFragmentAttribute));
                        info.SetHasFirstSidePart(attributes.HaveAttribute(firstSideFragmentAttribute));
                        info.SetHasSecondSidePart(attributes.HaveAttribute(secondSideFragmentAttribute));
                        info.SetHasThirdSidePart(attributes.HaveAttribute(thirdSideFragmentAttribute));
                        info.SetHasFourthSidePart(attributes.HaveAttribute(fourthSideFragmentAttribute));
                        info.SetHasFirstPairPart(attributes.HaveAttribute(firstPairFragmentAttribute));
                        info.SetHasSecondPairPart(attributes.HaveAttribute(secondPairFragmentAttribute));
                        // These calls must follow the flags, because each one reads its flag to
                        // decide whether to import. Every set flag costs one import, read and
                        // delete round trip through fragmentProcessor. A failed import throws
                        // ConversionException, and no partial ParameterSet is returned.
                        info.SetFirstExtraProfile(ExtractLinkedProfile(source, attributes, firstExtraFragmentAttribute, info.HasFirstExtraPart()));
                        info.SetSecondExtraProfile(ExtractLinkedProfile(source, attributes, secondExtraFragmentAttribute, info.HasSecondExtraPart()));
                        info.SetThirdExtraProfile(ExtractLinkedProfile(source, attributes, thirdExtraFragmentAttribute, info.HasThirdExtraPart()));
                        info.SetFourthExtraProfile(ExtractLinkedProfile(source, attributes, fourthExtraFragmentAttribute, info.HasFourthExtraPart()));
                        info.SetReferenceProfile(ExtractLinkedProfile(source, attributes, referenceFragmentAttribute, info.HasReferencePart()));
                        info.SetFirstSideProfile(ExtractLinkedProfile(source, attributes, firstSideFragmentAttribute, info.HasFirstSidePart()));
                        info.SetSecondSideProfile(ExtractLinkedProfile(source, attributes, secondSideFragmentAttribute, info.HasSecondSidePart()));
                        info.SetThirdSideProfile(ExtractLinkedProfile(source, attributes, thirdSideFragmentAttribute, info.HasThirdSidePart()));
                        info.SetFourthSideProfile(ExtractLinkedProfile(source, attributes, fourthSideFragmentAttribute, info.HasFourthSidePart()));
                        info.SetFirstPairProfile(ExtractLinkedProfile(source, attributes, firstPairFragmentAttribute, info.HasFirstPairPart()));
                        info.SetSecondPairProfile(ExtractLinkedProfile(source, attributes, secondPairFragmentAttribute, info.HasSecondPairPart()));
                        info.SetLength(AttributeReader.B(source, StringTable.ml()).Value);
                        // The reference fragment is looked up again from the same operation
                        // attribute. Its placement from FragmentPlacementReader gives both
                        // offsets, and the offsets are marked not fixed. When AttributeReader.a
                        // reports the attribute named by StringTable.mM() on the reference, that
                        // value replaces the first offset.
                        if (info.HasReferencePart() && info.GetReferenceProfile() != null)
                        {
                            Fragment3D reference = ((ModelObject)source).Document.GetObjectById(ObjectId.Parse(attributes.GetTextAttribute(referenceFragmentAttribute))) as Fragment3D;
                            if (reference != null)
                            {
                                info.SetFirstOffset(FragmentPlacementReader.OffsetX(reference).Value);
                                info.SetSecondOffset(FragmentPlacementReader.OffsetY(reference).Value);
                                info.SetOffsetsFixed(false);
                                if (AttributeReader.a(reference, StringTable.mM(), true))
                                {
                                    info.SetFirstOffset(AttributeReader.b(reference, StringTable.mM()));
                                }
                            }

                            // The reference designation override is read from the source fragment,
                            // not from the reference. It applies only inside this block, where the
                            // reference profile is known to exist.
                            if (AttributeReader.a(source, StringTable.mm(), true))
                            {
                                info.GetReferenceProfile().SetDesignation(AttributeReader.b(source, StringTable.mm()));
                            }
                        }

                        // Each pair and extra designation applies only when all three hold: its
                        // flag is set, its profile was built, and the source carries the matching
                        // attribute. Side profiles and the third and fourth extras have no
                        // designation step.
                        if (info.HasFirstPairPart() && info.GetFirstPairProfile() != null && AttributeReader.a(source, StringTable.mN(), true))
                        {
                            info.GetFirstPairProfile().SetDesignation(AttributeReader.b(source, StringTable.mN()));
                        }

                        if (info.HasSecondPairPart() && info.GetSecondPairProfile() != null && AttributeReader.a(source, StringTable.mn(), true))
                        {
                            info.GetSecondPairProfile().SetDesignation(AttributeReader.b(source, StringTable.mn()));
                        }

                        if (info.HasFirstExtraPart() && info.GetFirstExtraProfile() != null && AttributeReader.a(source, StringTable.mO(), true))
                        {
                            info.GetFirstExtraProfile().SetDesignation(AttributeReader.b(source, StringTable.mO()));
                        }

                        if (info.HasSecondExtraPart() && info.GetSecondExtraProfile() != null && AttributeReader.a(source, StringTable.mo(), true))
                        {
                            info.GetSecondExtraProfile().SetDesignation(AttributeReader.b(source, StringTable.mo()));
                        }

                        // Plate parts come from the operation's first, third and fourth fragment
                        // names. Each result is null when its attribute is missing or its id does
                        // not resolve. GetParts() is indexed directly, so it must already hold at
                        // least as many slots as the part count used below.
                        PlatePartInfo firstInfo = ReadFragmentInfo(source, attributes, FirstFragmentAttributeName());
                        PlatePartInfo middleInfo = ReadFragmentInfo(source, attributes, ThirdFragmentAttributeName());
                        PlatePartInfo lastInfo = ReadFragmentInfo(source, attributes, FourthFragmentAttributeName());
                        if (firstInfo != null)
                        {
                            // Slot 0 is filled whatever the part count, as long as the first part
                            // resolved.
                            info.GetParts()[0] = firstInfo;
                        }

                        // The slot count from GetPartCount() decides where the last part goes: index 1 when
                        // it is 2, index 2 when it is 3. Any other count keeps only index 0.
                        if (info.GetPartCount() == 2)
                        {
                            if (lastInfo != null)
                            {
                                info.GetParts()[1] = lastInfo;
                            }
                        }
                        else if (info.GetPartCount() == 3)
                        {
                            // With a count of 3 and an unresolved middle part, slot 1 keeps
                            // whatever GetParts() already held, while slot 2 can still be filled.
                            if (middleInfo != null)
                            {
                                info.GetParts()[1] = middleInfo;
                            }

                            if (lastInfo != null)
                            {
                                info.GetParts()[2] = lastInfo;
                            }
                        }

                        return info;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Never returns null. When no linked fragments are found, only name, kind, part count and
        /// length are set, and every flag and profile keeps its ParameterSet default. Unlike
        /// CreateFragmentInfo, all values come from the fragment itself and no external operation
        /// is consulted.
        /// </summary>
        public ParameterSet BuildFragmentInfo(Fragment3D fragment)
        {
            string kind = AttributeReader.b(fragment, StringTable.KO());
            ParameterSet info = new ParameterSet();
            info.SetName(AttributeReader.b(fragment, StringTable.mk()));
            info.SetKind(!string.IsNullOrWhiteSpace(kind) ? (PlateKind)Enum.Parse(typeof(PlateKind), kind) : (PlateKind)4);
            info.SetPartCount(AttributeReader.B(fragment, StringTable.mL()).IntValue);
            info.SetLength(AttributeReader.B(fragment, StringTable.ml()).Value);
            // GroupBy keeps groups in the order their keys first appear, which here is document
            // object order. Only the first group is used. For example, three fragments on
            // coordinate system A and two on B, with A met first, means only the three on A are
            // classified and the two on B are ignored.
            IGrouping<string, Fragment3D>[] groups = FindLinkedFragments(fragment).GroupBy((Fragment3D linked) => ((ModelObject)linked.TargetLCS).Name).ToArray();
            if (groups.Any())
            {
                Fragment3D[] group = groups.First().ToArray();
                // Selection uses SingleOrDefault. With no match the reference is null; with two or
                // more fragments in reference folders, InvalidOperationException escapes from
                // BuildFragmentInfo.
                Fragment3D reference = SelectReferenceFragment(group);
                // With no reference, positive is false, so the side and pair splits use the
                // mapping for the non-positive case.
                bool positive = reference != null && IsOnPositiveSide(reference);
                (Fragment3D, Fragment3D, Fragment3D, Fragment3D) sides = SplitFragmentsByDirection(group, positive);
                (Fragment3D, Fragment3D) pair = SplitFragmentPair(group, positive);
                // ExtractProfile returns null on a failed import instead of throwing.
                // HasReferencePart can therefore be true with a null profile, and the offset block
                // below is then skipped.
                info.SetHasReferencePart(reference != null);
                info.SetReferenceProfile(info.HasReferencePart() ? ExtractProfile(reference) : null);
                // A side or pair flag is set only for a slot that received a fragment. The split
                // methods decide the slots, so a fragment in neither the side folders nor the pair
                // folders contributes nothing here.
                if (sides.Item1 != null)
                {
                    info.SetHasFirstSidePart(true);
                    info.SetFirstSideProfile(ExtractProfile(sides.Item1));
                }

                if (sides.Item2 != null)
                {
                    info.SetHasSecondSidePart(true);
                    info.SetSecondSideProfile(ExtractProfile(sides.Item2));
                }

                if (sides.Item3 != null)
                {
                    info.SetHasThirdSidePart(true);
                    info.SetThirdSideProfile(ExtractProfile(sides.Item3));
                }

                if (sides.Item4 != null)
                {
                    info.SetHasFourthSidePart(true);
                    info.SetFourthSideProfile(ExtractProfile(sides.Item4));
                }

                if (pair.Item1 != null)
                {
                    info.SetHasFirstPairPart(true);
                    info.SetFirstPairProfile(ExtractProfile(pair.Item1));
                }

                if (pair.Item2 != null)
                {
                    info.SetHasSecondPairPart(true);
                    info.SetSecondPairProfile(ExtractProfile(pair.Item2));
                }

                info.SetLength(AttributeReader.B(fragment, StringTable.ml()).Value);
                // Reference placement is copied only when both the reference flag is set and the
                // profile read by GetReferenceProfile() exists; the attribute read by mM overrides the value written
                // just before it.
                if (info.HasReferencePart() && info.GetReferenceProfile() != null)
                {
                    Fragment3D referenceFragment = reference;
                    if (referenceFragment != null)
                    {
                        info.SetFirstOffset(FragmentPlacementReader.OffsetX(referenceFragment).Value);
                        info.SetSecondOffset(FragmentPlacementReader.OffsetY(referenceFragment).Value);
                        info.SetOffsetsFixed(false);
                        if (AttributeReader.a(referenceFragment, StringTable.mM(), true))
                        {
                            info.SetFirstOffset(AttributeReader.b(referenceFragment, StringTable.mM()));
                        }
                    }

                    // As in CreateFragmentInfo, the reference designation comes from the plate
                    // fragment rather than from the reference fragment.
                    if (AttributeReader.a(fragment, StringTable.mm(), true))
                    {
                        info.GetReferenceProfile().SetDesignation(AttributeReader.b(fragment, StringTable.mm()));
                    }
                }

                if (info.HasFirstPairPart() && info.GetFirstPairProfile() != null && AttributeReader.a(fragment, StringTable.mN(), true))
                {
                    info.GetFirstPairProfile().SetDesignation(AttributeReader.b(fragment, StringTable.mN()));
                }

                if (info.HasSecondPairPart() && info.GetSecondPairProfile() != null && AttributeReader.a(fragment, StringTable.mn(), true))
                {
                    info.GetSecondPairProfile().SetDesignation(AttributeReader.b(fragment, StringTable.mn()));
                }

                if (info.HasFirstExtraPart() && info.GetFirstExtraProfile() != null && AttributeReader.a(fragment, StringTable.mO(), true))
                {
                    info.GetFirstExtraProfile().SetDesignation(AttributeReader.b(fragment, StringTable.mO()));
                }

                if (info.HasSecondExtraPart() && info.GetSecondExtraProfile() != null && AttributeReader.a(fragment, StringTable.mo(), true))
                {
                    info.GetSecondExtraProfile().SetDesignation(AttributeReader.b(fragment, StringTable.mo()));
                }
            }

            return info;
        }

        /// <summary>
        /// Returns null when the link attribute is absent, or when its id resolves to an object
        /// that is not an ExternalOperation.
        /// </summary>
        public ExternalOperation FindExternalOperation(Fragment3D fragment)
        {
            ModelAttributes attributes = ((ModelObject)fragment).GetAttributes();
            if (attributes.HaveAttribute(ExternalOperationAttributeName()))
            {
                ObjectId id = ObjectId.Parse(attributes.GetTextAttribute(ExternalOperationAttributeName()));
                return ((ModelObject)fragment).Document.GetObjectById(id) as ExternalOperation;
            }

            return null;
        }

        /// <summary>
        /// The five name methods below are the single source for these attribute names. The
        /// ConversionRules members and the public aliases all route through them, so changing one
        /// changes every caller.
        /// </summary>
        public string ExternalOperationAttributeName()
        {
            return StringTable.mP();
        }

        public string FirstFragmentAttributeName()
        {
            return StringTable.mp();
        }

        public string SecondFragmentAttributeName()
        {
            return StringTable.mQ();
        }

        public string ThirdFragmentAttributeName()
        {
            return StringTable.mq();
        }

        public string FourthFragmentAttributeName()
        {
            return StringTable.mR();
        }

        /// <summary>
        /// Returns null when isSet is false or the stored id does not name a Fragment3D. A failed
        /// import is an error here and throws ConversionException with a diagnostics message
        /// attached to the linked fragment. ExtractProfile makes the same call but returns null
        /// instead.
        /// </summary>
        private PartProfile ExtractLinkedProfile(Fragment3D owner, ModelAttributes attributes, string attributeName, bool isSet)
        {
            if (isSet)
            {
                Fragment3D linked = ((ModelObject)owner).Document.GetObjectById(ObjectId.Parse(attributes.GetTextAttribute(attributeName))) as Fragment3D;
                if (linked != null)
                {
                    Fragment3D processed = fragmentProcessor.ImportFragment(linked);
                    if (processed == null)
                    {
                        throw new ConversionException(StringTable.mX(), null, new DiagnosticsMessage((DiagnosticsMessageType)2, ObjectsConverter.Localization.Messages.G(), linked));
                    }

                    // The profile is read from the imported file before the imported object is
                    // deleted. If GetProfile throws, the delete is not reached and the imported
                    // fragment stays in its document.
                    PartProfile result = FragmentPlacementReader.GetProfile(processed.FilePath);
                    ((ModelObject)processed).Document.DeleteObjects(new ObjectArray(processed), new DeleteOptions(true));
                    return result;
                }
            }

            return null;
        }

        private static Fragment3D[] FindLinkedFragments(Fragment3D fragment)
        {
            // Scans every object in the document, so the cost grows with the model size. Only
            // fragments bound to a ReferenceLCS that SelectionMatcher.BelongsToFragment matches with this fragment
            // are kept.
            return ((IEnumerable<ModelObject>)((ModelObject)fragment).Document.GetObjects())
                .Where((ModelObject item) => item is Fragment3D linked && linked.TargetLCS is ReferenceLCS lcs && SelectionMatcher.BelongsToFragment(lcs, fragment))
                .Cast<Fragment3D>()
                .ToArray();
        }

        /// <summary>
        /// Returns null when the attribute is missing, when the parsed id is null, or when the id
        /// names no Fragment3D. The part type goes through Enum.Parse with no fallback, so an empty
        /// value or a name that is not a PlatePartType throws, unlike the kind fallback used for
        /// the plate.
        /// </summary>
        internal static PlatePartInfo ReadFragmentInfo(Fragment3D owner, ModelAttributes attributes, string attributeName)
        {
            if (!attributes.HaveAttribute(attributeName))
            {
                return null;
            }

            ObjectId id = ObjectId.Parse(attributes.GetTextAttribute(attributeName));
            if (id != null)
            {
                Fragment3D linked = ((ModelObject)owner).Document.GetObjectById(id) as Fragment3D;
                if (linked != null)
                {
                    PlatePartInfo info = new PlatePartInfo();
                    info.SetType((PlatePartType)Enum.Parse(typeof(PlatePartType), AttributeReader.b(linked, StringTable.mx())));
                    // The numbered StringTable entries select the attributes copied into the part.
                    // Each one uses the same ReadNumber call with false as the last argument.
                    info.A(AttributeReader.ReadNumber(linked, StringTable.StringAt75(), false));
                    info.c(AttributeReader.ReadNumber(linked, StringTable.StringAt138(), false));
                    info.C(AttributeReader.ReadNumber(linked, StringTable.StringAt132(), false));
                    info.B(AttributeReader.ReadNumber(linked, StringTable.StringAt127(), false));
                    info.b(AttributeReader.ReadNumber(linked, StringTable.StringAt130(), false));
                    info.a(AttributeReader.ReadNumber(linked, StringTable.StringAt117(), false));
                    info.d(AttributeReader.B(linked, StringTable.mY()).Value);
                    info.D(AttributeReader.B(linked, StringTable.StringAt147()).Value);
                    // Optional values are read only when present; when absent, the PlatePartInfo fields keep
                    // their defaults.
                    if (AttributeReader.a(linked, StringTable.my(), true))
                    {
                        info.e(AttributeReader.B(linked, StringTable.my()).Value);
                    }

                    if (AttributeReader.a(linked, StringTable.mZ(), true))
                    {
                        info.g(AttributeReader.B(linked, StringTable.mZ()).Value);
                    }

                    if (AttributeReader.a(linked, StringTable.mz(), true))
                    {
                        info.f(AttributeReader.B(linked, StringTable.mz()).Value);
                    }

                    // Both booleans use ordinary string equality, which is ordinal and
                    // case-sensitive, against StringTable.Na(). Any other text, including a
                    // different casing, gives false.
                    info.SetFirst(AttributeReader.B(linked, StringTable.NA()).ToString() == StringTable.Na());
                    info.SetSecond(AttributeReader.B(linked, StringTable.StringAt143()).ToString() == StringTable.Na());
                    info.SetCode(OperationAttributes.ToPartCode(AttributeReader.b(linked, StringTable.StringAt59())));
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// A fragment matches when the directory part of its FullFilePath contains any of the eight
        /// folder strings as a substring, so a folder whose name merely contains one of them also
        /// matches. Path.GetDirectoryName returns null for a null path or a root, and that case
        /// counts as no match. An empty array gives null.
        /// </summary>
        internal static Fragment3D SelectReferenceFragment(Fragment3D[] fragments)
        {
            string[] folders = new string[8]
            {
                StringTable.NB(),
                StringTable.Nb(),
                StringTable.NC(),
                StringTable.Nc(),
                StringTable.ND(),
                StringTable.Nd(),
                StringTable.NE(),
                StringTable.Ne()
            };
            return fragments.SingleOrDefault((Fragment3D fragment) => folders.Any((string folder) => IO.Path.GetDirectoryName(fragment.FullFilePath)?.Contains(folder) ?? false));
        }

        internal static bool IsOnPositiveSide(Fragment3D fragment)
        {
            // The manipulator is attached to the fragment with its target coordinate system as
            // parent. GetOrientation fills the origin and three axes through ref parameters, and
            // only the origin is used. MeasureFragmentOffset repeats these steps.
            ObjectTransformManipulator objectTransformManipulator = new ObjectTransformManipulator();
            objectTransformManipulator.SetObject(fragment);
            objectTransformManipulator.SetParentObject(fragment.TargetLCS);
            Point3D pnt = null;
            Direction mX = null;
            Direction mY = null;
            Direction mZ = null;
            objectTransformManipulator.GetOrientation(false, ref pnt, ref mX, ref mY, ref mZ);
            // The sign test is made after LcsCoordinates.ToLocal maps the origin into the target coordinate system.
            // An X of exactly 0.0 counts as not positive.
            pnt = LcsCoordinates.ToLocal(fragment.TargetLCS, pnt);
            double x = pnt.X;
            objectTransformManipulator.Dispose();
            return x > 0.0;
        }

        /// <summary>
        /// Keeps only fragments in the two side folders and sorts them by signed offset. With
        /// positive true the mapping is: zero offset to third, smallest negative to fourth, a
        /// single positive to first, and two positives to first (nearer) and second (farther). With
        /// positive false it is: zero to first, negative to second, and positives to third and
        /// fourth. For example, offsets -0.5, 0, 0.3 and 0.8 with positive false give first 0,
        /// second -0.5, third 0.3 and fourth 0.8.
        /// </summary>
        internal static (Fragment3D, Fragment3D, Fragment3D, Fragment3D) SplitFragmentsByDirection(Fragment3D[] fragments, bool positive)
        {
            string[] folders = new string[2]
            {
                StringTable.NF(),
                StringTable.Nf()
            };
            Fragment3D[] array = fragments.Where((Fragment3D fragment) => folders.Any((string folder) => IO.Path.GetDirectoryName(fragment.FullFilePath)?.Contains(folder) ?? false)).ToArray();
            Fragment3D first = null;
            Fragment3D second = null;
            Fragment3D third = null;
            Fragment3D fourth = null;
            KeyValuePair<Fragment3D, double>[] offsets = (from entry in array.Select(MeasureFragmentOffset)
                                                          orderby entry.Value
                                                          select entry).ToArray();
            // The comparison is exact, so an offset such as 1e-9 counts as positive. Two entries
            // at exactly zero make SingleOrDefault throw. When nothing matches, the default
            // KeyValuePair has a null Key, so the slot stays null.
            Fragment3D centered = offsets.SingleOrDefault((KeyValuePair<Fragment3D, double> entry) => entry.Value == 0.0).Key;
            if (positive)
            {
                third = centered;
            }
            else
            {
                first = centered;
            }

            // Only the most negative offset is placed, because the entries are sorted ascending.
            // Any other negative fragments are dropped.
            Fragment3D negative = offsets.FirstOrDefault((KeyValuePair<Fragment3D, double> entry) => entry.Value < 0.0).Key;
            if (positive)
            {
                fourth = negative;
            }
            else
            {
                second = negative;
            }

            KeyValuePair<Fragment3D, double>[] positiveOffsets = (from entry in offsets.Where((KeyValuePair<Fragment3D, double> entry) => entry.Value > 0.0)
                                                                  orderby entry.Value
                                                                  select entry).ToArray();
            // Only one or two positive offsets are placed. Three or more positives fill no
            // positive slot at all.
            if (positiveOffsets.Any())
            {
                if (positiveOffsets.Length == 1)
                {
                    if (positive)
                    {
                        first = positiveOffsets[0].Key;
                    }
                    else
                    {
                        third = positiveOffsets[0].Key;
                    }
                }

                if (positiveOffsets.Length == 2)
                {
                    Fragment3D farther = positiveOffsets[1].Key;
                    Fragment3D nearer = positiveOffsets[0].Key;
                    if (positive)
                    {
                        second = farther;
                        first = nearer;
                    }
                    else
                    {
                        fourth = farther;
                        third = nearer;
                    }
                }
            }

            return (first, second, third, fourth);
        }

        /// <summary>
        /// Keeps only fragments in the two pair folders. Exactly two entries are ordered by signed
        /// offset: with positive true, first gets the larger value and second the smaller;
        /// otherwise the reverse. For example, 0.2 and 0.6 with positive true give first 0.6 and
        /// second 0.2, while -0.6 and -0.2 give first -0.2. A single entry always goes to first.
        /// Zero entries, or three or more, leave both slots null.
        /// </summary>
        internal static (Fragment3D, Fragment3D) SplitFragmentPair(Fragment3D[] fragments, bool positive)
        {
            string[] folders = new string[2]
            {
                StringTable.NG(),
                StringTable.Ng()
            };
            Fragment3D[] array = fragments.Where((Fragment3D fragment) => folders.Any((string folder) => IO.Path.GetDirectoryName(fragment.FullFilePath)?.Contains(folder) ?? false)).ToArray();
            Fragment3D first = null;
            Fragment3D second = null;
            KeyValuePair<Fragment3D, double>[] offsets = (from entry in array.Select(MeasureFragmentOffset)
                                                          orderby entry.Value
                                                          select entry).ToArray();
            if (offsets.Length == 2)
            {
                Fragment3D farther = offsets[1].Key;
                Fragment3D nearer = offsets[0].Key;
                if (positive)
                {
                    first = farther;
                    second = nearer;
                }
                else
                {
                    first = nearer;
                    second = farther;
                }
            }

            if (offsets.Length == 1)
            {
                first = offsets[0].Key;
            }

            return (first, second);
        }

        /// <summary>
        /// Performs the same import, read and delete sequence as ExtractLinkedProfile. A failed
        /// import yields null here, and the caller keeps its flag while storing a null profile.
        /// </summary>
        private PartProfile ExtractProfile(Fragment3D fragment)
        {
            Fragment3D processed = fragmentProcessor.ImportFragment(fragment);
            if (processed == null)
            {
                return null;
            }

            PartProfile result = FragmentPlacementReader.GetProfile(processed.FilePath);
            ((ModelObject)processed).Document.DeleteObjects(new ObjectArray(processed), new DeleteOptions(true));
            return result;
        }

        internal static KeyValuePair<Fragment3D, double> MeasureFragmentOffset(Fragment3D fragment)
        {
            // These steps match IsOnPositiveSide, with the scale division below as the only
            // difference. For a positive scale the two methods agree on the sign of a fragment.
            ObjectTransformManipulator objectTransformManipulator = new ObjectTransformManipulator();
            objectTransformManipulator.SetObject(fragment);
            objectTransformManipulator.SetParentObject(fragment.TargetLCS);
            Point3D pnt = null;
            Direction mX = null;
            Direction mY = null;
            Direction mZ = null;
            objectTransformManipulator.GetOrientation(false, ref pnt, ref mX, ref mY, ref mZ);
            pnt = LcsCoordinates.ToLocal(fragment.TargetLCS, pnt);
            double x = pnt.X;
            objectTransformManipulator.Dispose();
            // The offset is the X of the origin in the target coordinate system, divided by the
            // value DocumentProvider.GetLengthUnitScale returns for this document, so equal ratios compare across
            // documents. If that value is zero, the result is infinity or NaN, and the part then
            // matches none of the zero, negative or positive tests.
            return new KeyValuePair<Fragment3D, double>(fragment, x / DocumentProvider.GetLengthUnitScale(((ModelObject)fragment).Document));
        }

        // ConversionRules: its members and this class's stand for one another by their types and
        // order (the external operation by itself; the parameter sets read from the operation and
        // rebuilt from the fragment; the five attribute names in order).
        ParameterSet ConversionRules.GetSolid(Fragment3D fragment) => CreateFragmentInfo(fragment);

        /// <summary>
        /// Unlike GetSolid, which is null when no operation link resolves, this path always returns
        /// a ParameterSet and imports each classified fragment to read its profile.
        /// </summary>
        ParameterSet ConversionRules.GetSurface(Fragment3D fragment) => BuildFragmentInfo(fragment);

        ExternalOperation ConversionRules.GetExternalOperation(Fragment3D fragment) => FindExternalOperation(fragment);

        string ConversionRules.Name => ExternalOperationAttributeName();

        string ConversionRules.Category => FirstFragmentAttributeName();

        string ConversionRules.DisplayName => SecondFragmentAttributeName();

        /// <summary>
        /// Tag and Description map to the third and fourth names, which CreateFragmentInfo reads as
        /// the middle and last plate parts.
        /// </summary>
        string ConversionRules.Tag => ThirdFragmentAttributeName();

        string ConversionRules.Description => FourthFragmentAttributeName();

        // The names the fragment converter calls: a plate is marked by the attribute that links it
        // to its external operation, and its parameters are read from that operation.
        public ParameterSet ReadParameters(Fragment3D fragment) => CreateFragmentInfo(fragment);

        public string PlateAttributeName() => ExternalOperationAttributeName();

        public ExternalOperation FindPlateOperation(Fragment3D fragment) => FindExternalOperation(fragment);

        /// <summary>
        /// This is the name whose link gives CreateFragmentInfo both its source fragment and the
        /// plate part placed in slot 0.
        /// </summary>
        public string ParentFragmentAttributeName() => FirstFragmentAttributeName();

        public string FirstLinkAttributeName() => SecondFragmentAttributeName();

        /// <summary>
        /// This name and FrameAttributeName supply the middle and last plate parts, used only when
        /// the part count is 3 or 2.
        /// </summary>
        public string SecondLinkAttributeName() => ThirdFragmentAttributeName();

        public string FrameAttributeName() => FourthFragmentAttributeName();
    }
}

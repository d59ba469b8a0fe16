/*
 * Defines the abstract profile element that the rest of the program builds 3D fragments from.
 * Subclasses supply every dimension, name and creation routine through abstract members, while
 * this base holds an optional profile source (the context) and the section object it was built
 * from. Static factories pass construction and reading on to ProfileElement; several catch every
 * exception and return null instead. Static helpers turn a 3D path into a chain of fragments, one
 * per pair of consecutive nodes, optionally joined end to end. Other helpers convert between mode
 * values and localized texts, copy profile parameters into named document variables, and remap
 * dimension sets for each element kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using a;
using A;
using D;
using App.Config;
using App.Controls;
using App.Dialogs;
using App.Geometry.Contracts;
using App.Model.Processing;
using Dimensioning;
using Localization;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Fragments
{
    /// <summary>
    /// Base for profile elements: it reads all element data through the abstract accessors below,
    /// and both IVersion comparison and IVersion equality look only at GetMajor.
    /// </summary>
    public abstract class FragmentBase : IOperationInfo, IVersion, IComparable<IVersion>, IEquatable<IVersion>, IFragmentFactory, IIdentifiable
    {
        /// <summary>
        /// Set only by the section constructor and returned unchanged by GetDocument; it stays null
        /// when the parameterless constructor is used.
        /// </summary>
        protected global::Status.SteelSection DocumentRef;

        /// <summary>
        /// Backing field for GetContext and SetContext; nothing in this class assigns it, so it
        /// stays null until a subclass calls SetContext, and every member that reads it allows for
        /// null.
        /// </summary>
        private IProfileSource profileSource;

        /// <summary>
        /// Shared by all instances; SetCurrent ignores null, so once set, this field keeps the last
        /// non-null instance passed in.
        /// </summary>
        private static FragmentBase current = null;

        /// <summary>
        /// Public, static and writable, filled once from the defaults provider when the type is
        /// first used.
        /// </summary>
        public static string DefaultName = DefaultValues.b();

        /// <summary>
        /// IsEquivalentTo and Serialize read an element's state only through these accessors, so
        /// each subclass decides where the values come from.
        /// </summary>
        public abstract string GetName();
        public abstract void SetName(string value);
        public abstract ElementKind GetOwner();
        public abstract string GetLabel();
        public abstract string GetCustomPath();
        public abstract bool IsCustom();
        public abstract bool IsLocked();
        public abstract string GetTitle();
        public abstract string GetLayerName();
        public abstract string GetDescription();
        public abstract string GetCategory();
        /// <summary>
        /// The new modifier hides object.GetType: a call through a FragmentBase reference returns
        /// this string, but the same call through an object reference still returns the
        /// System.Type.
        /// </summary>
        public new abstract string GetType();
        public abstract string GetVersion();
        public abstract string GetLabelText();
        public abstract void SetKeyText(string value);
        public abstract ExportFlags GetPlacement();
        protected abstract void SetPlacement(ExportFlags value);
        public abstract double GetWidth();
        public abstract double GetHeight();
        public abstract double GetDepth();
        public abstract double GetScale();
        public abstract bool IsVisible();
        public abstract bool IsSelected();
        public abstract bool IsEnabled();
        public abstract double GetRotation();
        public abstract double GetOffsetX();
        public abstract double GetThickness();
        public abstract bool IsReadOnly();
        public abstract double GetOpacity();
        public abstract bool IsReversed();
        public abstract double GetOffsetY();
        public abstract int GetTypeCode();
        protected abstract void SetTypeCode(int value);
        public abstract int GetStyle();
        protected abstract void SetStyle(int value);
        public abstract int GetPriority();
        protected abstract void SetPriority(int value);
        /// <summary>
        /// The only value that CompareTo and Equals(IVersion) compare.
        /// </summary>
        public abstract int GetMajor();
        public abstract Dimensions GetMinor();
        public abstract Guid GetGuid();
        public abstract bool IsLinked();

        /// <summary>
        /// The Doc and docPath defaults let callers omit the target document and path; subclasses
        /// decide what null or an empty path means.
        /// </summary>
        public abstract bool Insert3D(Fragment3D fragment, Document Doc = null, bool useMappingOnly = false, string docPath = "");
        public abstract bool InsertLcs(LCS lcs, Document Doc = null, bool useMappingOnly = false, string docPath = "");
        [Obsolete("use InsertVarsIntoDoc(Document targetDoc)")]
        public abstract bool InsertVariables(Document Doc, bool useMappingOnly = false, string docPath = "");
        public abstract void ApplyToDocument(Document Doc);
        public abstract void ApplyFragment(Fragment3D fragment);
        public abstract List<VariableData> GetChildList();
        public abstract List<VariableData> GetRecordsByName(string profName = null);
        public abstract FragmentBase GetCopy();
        public abstract List<Decoration> BuildDecorations(Point3D scaleOrigin, Point3D secondPoint, Direction direction);
        public abstract List<Axis> BuildAxes(Point3D scaleOrigin, Point3D secondPoint, Direction direction);
        /// <summary>
        /// The Create* overloads share the trailing saveInDoc and docPath options; both path
        /// builders below pass true for useContourFirstModDirect, false for saveInDoc, and the same
        /// resource text as profLcsName and docPath.
        /// </summary>
        public abstract Fragment3D CreateFragmentInLcs(Document doc, LCS lcs, string contourLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateNamedFragmentInLcs(Document doc, LCS lcs, string contourLcsName = "LKS_ENDE", string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragment(Document doc);
        public abstract Fragment3D CreateNamedFragmentInLcsAlt(Document doc, LCS lcs, string contourLcsName = "LKS_ENDE", string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentNamed(Document doc, LCS lcs, string contourLcsName = "LKS_ENDE");
        public abstract Fragment3D CreateFragmentOnFrame(Document doc, LCS lcs);
        public abstract Fragment3D CreateFragmentFromNode(Document doc, Node3D node1, string profLcsName = "LKS_ENDE", string contourLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragment(Document doc, Node3D node1, Node3D node2, bool useContourFirstModDirect = false, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentFromFile(Document doc, Node3D node1, Node3D node2, ModelDirection profModelDirect, FileLink fileLink = null, bool useContourFirstModDirect = false, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentAlongDirection(Document doc, Node3D node1, Node3D node2, Fragment3D contour, ModelDirection profModelDirect, bool useContourFirstModDirect = false, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentBetweenPoints(Document doc, ModelPoint3D pt1, ModelPoint3D pt2, ModelDirection profModelDirect, bool useCustomModelDirection, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentWithOffsets(Document doc, ModelPoint3D pt1, ModelPoint3D pt2, ModelDirection profModelDirect, bool useContourFirstModDirect = true, int countNodesZ = 0, int countNodesY = 0, int countNodesX = 0, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentAtPoint(Document doc, Node3D node1, Node3D node2, ModelPoint3D profLocation, FileLink fileLink = null, bool useContourFirstModDirect = false, string profLcsName = "", bool saveInDoc = false, string docPath = "");
        public abstract Fragment3D CreateFragmentByDirection(Document doc, ModelPoint3D pt1, ModelPoint3D pt2, Direction contourDirection);
        public abstract void LoadFromStream(Stream stream);
        public abstract void ApplyLcs(LCS lcs);

        /// <summary>
        /// Leaves both DocumentRef and the profile source null.
        /// </summary>
        protected FragmentBase()
        {
        }

        /// <summary>
        /// Keeps the given section for GetDocument; the profile source still has to be set through
        /// SetContext.
        /// </summary>
        protected FragmentBase(global::Status.SteelSection item)
        {
            DocumentRef = item;
        }

        /// <summary>
        /// May return null, which is why the public wrappers below use null-conditional access or
        /// check for null first.
        /// </summary>
        protected IProfileSource GetContext()
        {
            return profileSource;
        }

        protected void SetContext(IProfileSource source)
        {
            profileSource = source;
        }

        /// <summary>
        /// Public read-only view of the protected context.
        /// </summary>
        public IProfileSource GetSource()
        {
            return GetContext();
        }

        /// <summary>
        /// Returns null when no context is set; otherwise returns the context's outline.
        /// </summary>
        public ContourSegment GetSourceItem()
        {
            return GetContext()?.GetOutline();
        }

        /// <summary>
        /// Does nothing when no context is set, so the new outline is dropped without any error.
        /// </summary>
        public void UpdateSourceItem(ContourSegment item)
        {
            if (GetContext() != null)
            {
                GetContext().SetOutline(item);
            }
        }

        /// <summary>
        /// Returns null until SetCurrent has been called with a non-null instance.
        /// </summary>
        public static FragmentBase GetCurrent()
        {
            return current;
        }

        /// <summary>
        /// Replaces the shared current element; a null argument leaves the previous one in place.
        /// </summary>
        public static void SetCurrent(FragmentBase instance)
        {
            if (instance != null)
            {
                current = instance;
                // When the display name equals the LabelOne text, it is rewritten to the
                // LabelThree text through SetDisplayName, which goes through ParseMode; the change
                // only lands if a context exists, and if the LabelThree text matches none of
                // ParseMode's texts the mode becomes Undefined.
                if (current.GetDisplayName() == TextResources.LabelOne)
                {
                    current.SetDisplayName(TextResources.LabelThree);
                }
            }
        }

        /// <summary>
        /// Uses the context's mode text when it is not null, empty or whitespace.
        /// </summary>
        public string GetDisplayName()
        {
            if (!string.IsNullOrWhiteSpace(GetContext()?.GetModeText()))
            {
                return GetContext().GetModeText();
            }
            // Fallback text: the same resource text that FormatMode returns for Variant5, and
            // GetMode also falls back to Variant5, so the two defaults agree.
            return ResourceStrings.ZA();
        }

        /// <summary>
        /// The text goes through ParseMode, so unknown text stores Undefined; with no context the
        /// call does nothing.
        /// </summary>
        public void SetDisplayName(string name)
        {
            if (GetContext() != null)
            {
                GetContext().SetMode(ParseMode(name));
            }
        }

        /// <summary>
        /// other must not be null, because its GetMajor is called directly; elements are ordered
        /// only by major number.
        /// </summary>
        public int CompareTo(IVersion other)
        {
            return GetMajor().CompareTo(other.GetMajor());
        }

        /// <summary>
        /// A null argument returns false; two elements with the same major number are equal here
        /// even if every dimension differs, and IsEquivalentTo is the comparison that covers the
        /// dimensions.
        /// </summary>
        public bool Equals(IVersion other)
        {
            if (other != null)
            {
                return GetMajor() == other.GetMajor();
            }
            return false;
        }

        /// <summary>
        /// other must not be null; doubles are compared with exact ==, so 10.0 and 10.0000001 make
        /// the elements differ, and GetType and GetMajor are not part of the comparison.
        /// </summary>
        public bool IsEquivalentTo(FragmentBase other)
        {
            return GetWidth() == other.GetWidth() && GetHeight() == other.GetHeight() && GetThickness() == other.GetThickness() && GetRotation() == other.GetRotation() && GetOffsetX() == other.GetOffsetX() && GetDepth() == other.GetDepth() && GetScale() == other.GetScale() && GetOffsetY() == other.GetOffsetY() && GetCategory() == other.GetCategory() && GetGuid() == other.GetGuid() && GetMode() == other.GetMode();
        }

        public global::Status.SteelSection GetDocument()
        {
            return DocumentRef;
        }

        public static string GetKindName(ElementKind kind)
        {
            return string.Empty;
        }

        /// <summary>
        /// The group flag wins over the kind; a non-group Undefined kind returns null, so callers
        /// have to handle null.
        /// </summary>
        public static string GetKindLabel(ElementKind kind, bool isGroup)
        {
            if (isGroup)
            {
                return ResourceStrings.yg();
            }
            // Any defined kind gets its display text from KindFormatter.
            if (kind != ElementKind.Undefined)
            {
                return KindFormatter.GetDisplayName(kind);
            }
            return null;
        }

        /// <summary>
        /// Any exception thrown while reading is caught, and the caller gets null with no way to
        /// tell a failed read from an empty result.
        /// </summary>
        public static FragmentBase ReadFromReader(BinaryReader reader)
        {
            FragmentBase result = null;
            try
            {
                result = ProfileElement.ReadFromReader(reader);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Returns null if the ProfileElement constructor throws for this section.
        /// </summary>
        public static FragmentBase Wrap(global::Status.SteelSection data)
        {
            FragmentBase result = null;
            try
            {
                result = new ProfileElement(data);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern as Wrap: a throwing constructor yields null.
        /// </summary>
        public static FragmentBase CreateFromContext(IProfileSource source)
        {
            try
            {
                return new ProfileElement(source);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Unlike Wrap and CreateFromContext, this factory catches nothing, so constructor
        /// exceptions reach the caller.
        /// </summary>
        public static FragmentBase Create(int id, string material, string group, string coat, string name, string markNumber, string profileType, string mark, Guid groupGuid, int count, double length, double width, double height, double A, double U, double S, double S1, double S2, Dimensions dimensions, string ctlgNumber)
        {
            return new ProfileElement(id, material, group, coat, name, markNumber, profileType, mark, groupGuid, count, length, width, height, A, U, S, S1, S2, dimensions, ctlgNumber);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and throws ArgumentException for an unknown name; it also
        /// accepts numeric text such as "3" and returns that value even when no member has it.
        /// </summary>
        public static ElementKind ParseKind(string text)
        {
            return (ElementKind)Enum.Parse(typeof(ElementKind), text);
        }

        public static FragmentBase CreateFromItem(ObjectSnapshot item)
        {
            return ProfileElement.CreateFromItem(item);
        }

        public static FragmentBase CreateFromFragment(Fragment3D fragment, global::Profiles.IRecordRepository context, string markName = "")
        {
            return ProfileElement.CreateFromFragment(fragment, context, markName);
        }

        /// <summary>
        /// Passes the mode to the object returned by the context's C(); does nothing if the context
        /// or that object is null.
        /// </summary>
        [Obsolete]
        public void ApplyMode(DocumentEventArgs mode)
        {
            GetContext()?.C()?.SetMode(mode);
        }

        /// <summary>
        /// Inverse of FormatMode for Variant1 to Variant10: the text is compared exactly, with
        /// case, against each localized text in turn, and the first match wins.
        /// </summary>
        public static DocumentEventArgs ParseMode(string text)
        {
            DocumentEventArgs result = DocumentEventArgs.Undefined;
            // Null and any text that matches nothing both give Undefined.
            if (text == null)
            {
                return result;
            }
            // The texts come from resources at each call, so the mapping follows the current
            // localization; text saved under another language does not match and gives Undefined.
            if (text == ResourceStrings.aAv())
            {
                result = DocumentEventArgs.Variant1;
            }
            else if (text == ResourceStrings.aAW())
            {
                result = DocumentEventArgs.Variant2;
            }
            else if (text == ResourceStrings.aAw())
            {
                result = DocumentEventArgs.Variant3;
            }
            else if (text == ResourceStrings.aAX())
            {
                result = DocumentEventArgs.Variant4;
            }
            else if (text == ResourceStrings.ZA())
            {
                result = DocumentEventArgs.Variant5;
            }
            else if (text == ResourceStrings.aAx())
            {
                result = DocumentEventArgs.Variant6;
            }
            else if (text == ResourceStrings.aAY())
            {
                result = DocumentEventArgs.Variant7;
            }
            else if (text == ResourceStrings.aAy())
            {
                result = DocumentEventArgs.Variant8;
            }
            else if (text == ResourceStrings.aAZ())
            {
                result = DocumentEventArgs.Variant9;
            }
            else if (text == ResourceStrings.aAz())
            {
                result = DocumentEventArgs.Variant10;
            }
            return result;
        }

        /// <summary>
        /// Every value other than the ten variants, including Undefined, returns the Variant5 text;
        /// for example, FormatMode(Undefined) passed back through ParseMode gives Variant5, not
        /// Undefined.
        /// </summary>
        public static string FormatMode(DocumentEventArgs mode)
        {
            // Default before the switch; the Variant5 case assigns the same text again.
            string text = ResourceStrings.ZA();
            switch (mode)
            {
                case DocumentEventArgs.Variant3:
                    text = ResourceStrings.aAw();
                    break;
                case DocumentEventArgs.Variant2:
                    text = ResourceStrings.aAW();
                    break;
                case DocumentEventArgs.Variant1:
                    text = ResourceStrings.aAv();
                    break;
                case DocumentEventArgs.Variant4:
                    text = ResourceStrings.aAX();
                    break;
                case DocumentEventArgs.Variant5:
                    text = ResourceStrings.ZA();
                    break;
                case DocumentEventArgs.Variant6:
                    text = ResourceStrings.aAx();
                    break;
                case DocumentEventArgs.Variant7:
                    text = ResourceStrings.aAY();
                    break;
                case DocumentEventArgs.Variant8:
                    text = ResourceStrings.aAy();
                    break;
                case DocumentEventArgs.Variant9:
                    text = ResourceStrings.aAZ();
                    break;
                case DocumentEventArgs.Variant10:
                    text = ResourceStrings.aAz();
                    break;
            }
            return text;
        }

        /// <summary>
        /// Returns Variant5 when the context or the object from C() is missing, which matches the
        /// fallback text in GetDisplayName.
        /// </summary>
        public DocumentEventArgs GetMode()
        {
            return GetContext()?.C()?.GetMode() ?? DocumentEventArgs.Variant5;
        }

        [Obsolete]
        public TFlex.Drawing.Point GetPosition()
        {
            // Returns the origin (0, 0) when no position is available, so callers cannot tell a
            // real origin from a missing one.
            return GetContext()?.C()?.GetPosition() ?? new TFlex.Drawing.Point(0d, 0d);
        }

        public static void Attach(FragmentBase beam, Fragment3D fragment, Document doc, bool saveInDoc = false, string profLcsName = null)
        {
            ProfileElement.Attach(beam, fragment, doc, saveInDoc, profLcsName);
        }

        /// <summary>
        /// Creates one auxiliary node per model vertex of the path's first contour, then one
        /// fragment for each pair of consecutive nodes through CreateFragmentAlongDirection with
        /// the given contour; a closed path also gets the segment from the last node to the first.
        /// </summary>
        public static List<FragmentBinding> BuildFromPath(Document doc, Path3D path, FragmentBase profile, Fragment3D c, ModelDirection profModelDirect = null, bool joinSegments = false, FileLink fileLink = null, bool hideConnectors = true)
        {
            // The path counts as closed when the first segment's start equals the last segment's
            // end; the path needs at least one segment, or ElementAt throws.
            bool closed = path.Path3DSegments.ElementAt(0).Start == path.Path3DSegments.ElementAt(path.Path3DSegments.Count() - 1).End;
            List<FragmentBinding> listOfFragments = new List<FragmentBinding>();
            List<Node3D> nodesList = new List<Node3D>();
            // Vertices that are not ModelVertex are skipped, so a node's index may not match its
            // vertex index.
            if (path.Geometry != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Vertices != null && path.Geometry.Contour[0].Vertices.Length > 0)
            {
                for (int i = 0; i < path.Geometry.Contour[0].Vertices.Length; i++)
                {
                    if (path.Geometry.Contour[0].Vertices[i] is ModelVertex)
                    {
                        // The node takes its point straight from the vertex geometry;
                        // BuildFromPathSegments instead resolves a document reference and does not
                        // mark its nodes auxiliary.
                        GeometryNode3D node3D = new GeometryNode3D(doc);
                        node3D.BasePoint = (path.Geometry.Contour[0].Vertices[i] as ModelVertex).Geometry.Point;
                        node3D.Regenerate(true);
                        node3D.Auxiliary = true;
                        nodesList.Add((Node3D)node3D);
                    }
                }
            }
            if (nodesList.Count > 0)
            {
                for (int i = 0; i < nodesList.Count; i++)
                {
                    // With n nodes, i = n-1 gives num = n: a closed path wraps num to 0, an open
                    // one stops; for example, 4 nodes give 3 fragments when open and 4 when
                    // closed.
                    int num = i + 1;
                    if (closed && num == nodesList.Count)
                    {
                        num = 0;
                    }
                    else if (i > nodesList.Count - 2)
                    {
                        break;
                    }
                    // A null result is skipped, so the list can be shorter than the number of node
                    // pairs, and joining then pairs whichever fragments are next to each other in
                    // the list.
                    Fragment3D fragment3D = profile.CreateFragmentAlongDirection(doc, nodesList[i], nodesList[num], c, profModelDirect, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
                    if (fragment3D != null)
                    {
                        fragment3D.Regenerate(true);
                        // Each binding is named after the path.
                        FragmentBinding data = FragmentBinding.CreateNamed(fragment3D, path.Name, null);
                        listOfFragments.Add(data);
                    }
                }
            }
            if (listOfFragments != null && listOfFragments.Count > 0)
            {
                // When true, connectors and LCS tree entries are hidden on every fragment; when
                // false, neither property is touched.
                if (hideConnectors)
                {
                    listOfFragments.ForEach(delegate (FragmentBinding u)
                    {
                        u.GetAnchor().Context.Fragment.HideConnectors = true;
                        u.GetAnchor().Context.Fragment.HideLCSinTree = true;
                    });
                }
                // Each fragment is joined to the next; the last is joined to the first only on a
                // closed path, and in an open chain the final index fails the num < Count check
                // and is skipped.
                if (joinSegments)
                {
                    for (int i = 0; i < listOfFragments.Count; i++)
                    {
                        int num = i + 1;
                        if (i == listOfFragments.Count - 1 && closed)
                        {
                            num = 0;
                        }
                        if (num < listOfFragments.Count)
                        {
                            SketchFace contact = ProfileFrame.BuildContact(listOfFragments[i].GetAnchor(), listOfFragments[num].GetAnchor());
                            if (contact != null)
                            {
                                contact.IsFlipped = true;
                                FragmentBinding.AlignPair(listOfFragments[i], listOfFragments[num], contact, true, null, false, null, true, 0d);
                            }
                        }
                    }
                }
            }
            return listOfFragments;
        }

        /// <summary>
        /// Builds a workplane through the first three vertices, anchored at the first, and uses its
        /// direction as the profile direction for BuildFromPathSegments; the workPlane out value is
        /// the created plane, or null when none was made.
        /// </summary>
        public static List<FragmentBinding> BuildWithWorkplane(Document doc, Path3D path, FragmentBase profile, out Workplane workPlane, ModelObject middleLineModObj = null)
        {
            List<FragmentBinding> listOfFragments = new List<FragmentBinding>();
            Workplane wp = null;
            // When the path has no geometry or no contour, the method returns an empty list and a
            // null workplane.
            if (path.Geometry != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0)
            {
                BaseVertices vertices = path.Geometry.Contour[0].Vertices;
                // Three points are needed to define the plane; with fewer vertices, the fragments
                // are built with no profile direction.
                if (vertices.Length >= 3)
                {
                    BaseVertex vertex = vertices[0];
                    // Each of the first three vertices must be a ModelVertex, because the as-cast
                    // result is dereferenced before any null check.
                    ModelPoint3D pt = ((vertex as ModelVertex).CreateReference(doc).Topol as ModelVertex)?.Point as ModelPoint3D;
                    BaseVertex vertex2 = vertices[1];
                    ModelPoint3D pt2 = ((vertex2 as ModelVertex).CreateReference(doc).Topol as ModelVertex)?.Point as ModelPoint3D;
                    BaseVertex vertex3 = vertices[2];
                    ModelPoint3D pt22 = ((vertex3 as ModelVertex).CreateReference(doc).Topol as ModelVertex)?.Point as ModelPoint3D;
                    if (pt != null && pt2 != null && pt22 != null)
                    {
                        // A new workplane page is added to the document on every call that reaches
                        // this point.
                        Page page = new Page(doc, PageType.Workplane);
                        page.Name = ResourceStrings2.LocalizedString029();
                        OnPointsWorkplane workplane = new OnPointsWorkplane(doc, page);
                        workplane.FirstPointOnWorkplane = pt;
                        workplane.SecondPointOnWorkplane = pt2;
                        workplane.ThirdPointOnWorkplane = pt22;
                        workplane.Location = pt;
                        workplane.Regenerate(false);
                        wp = workplane;
                        // Connectors are shown and segments are not joined for fragments built on
                        // the workplane.
                        listOfFragments = BuildFromPathSegments(doc, path, profile, workplane.Geometry.Direction, false, null, true);
                    }
                    else
                    {
                        doc.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedStrings.LocalizedText10()));
                    }
                }
                else
                {
                    // The branch without a workplane uses the same options, only without a
                    // direction.
                    listOfFragments = BuildFromPathSegments(doc, path, profile, null, false, null, true);
                }
            }
            // The out parameter is assigned on every path; it is non-null only after the workplane
            // branch succeeds.
            workPlane = wp;
            return listOfFragments;
        }

        /// <summary>
        /// Same node-pair walk as BuildFromPath, with three differences: nodes come from resolved
        /// vertex references, fragments come from CreateFragmentFromFile with no file link, and
        /// each fragment goes onto the path's layer; the bindings are unnamed.
        /// </summary>
        public static List<FragmentBinding> BuildFromPathSegments(Document doc, Path3D path, FragmentBase profile, ModelDirection profModelDirect = null, bool joinSegments = false, FileLink fileLink = null, bool showConnectors = true)
        {
            // The same closed-path test as in BuildFromPath, with the same need for at least one
            // segment.
            bool closed = path.Path3DSegments.ElementAt(0).Start == path.Path3DSegments.ElementAt(path.Path3DSegments.Count() - 1).End;
            List<FragmentBinding> listOfFragments = new List<FragmentBinding>();
            List<Node3D> nodesList = new List<Node3D>();
            if (path.Geometry != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Vertices != null && path.Geometry.Contour[0].Vertices.Length > 0)
            {
                for (int i = 0; i < path.Geometry.Contour[0].Vertices.Length; i++)
                {
                    if (path.Geometry.Contour[0].Vertices[i] is ModelVertex)
                    {
                        BaseVertex vertex = path.Geometry.Contour[0].Vertices[i];
                        // A vertex whose reference does not resolve to a model point gets no node,
                        // and its neighbours become one segment.
                        ModelPoint3D point = ((vertex as ModelVertex).CreateReference(doc).Topol as ModelVertex)?.Point as ModelPoint3D;
                        if (point != null)
                        {
                            GeometryNode3D node3D = new GeometryNode3D(doc);
                            node3D.BasePoint = point;
                            node3D.Regenerate(true);
                            nodesList.Add((Node3D)node3D);
                        }
                    }
                }
            }
            if (nodesList.Count > 0)
            {
                for (int i = 0; i < nodesList.Count; i++)
                {
                    int num = i + 1;
                    if (closed && num == nodesList.Count)
                    {
                        num = 0;
                    }
                    else if (i > nodesList.Count - 2)
                    {
                        break;
                    }
                    // Nodes i and num are the ends of the segment; with num wrapped to 0, a closed
                    // path's last segment ends at the first node.
                    Fragment3D fragment3D = profile.CreateFragmentFromFile(doc, nodesList[i], nodesList[num], profModelDirect, null, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
                    // The layer is set before Regenerate, so the regenerated fragment is already
                    // on the path's layer.
                    fragment3D.Layer = path.Layer;
                    fragment3D.Regenerate(true);
                    FragmentBinding data = FragmentBinding.Create(fragment3D, null);
                    listOfFragments.Add(data);
                }
            }
            if (listOfFragments != null && listOfFragments.Count > 0)
            {
                // When true, connectors are made visible while LCS tree entries are still hidden;
                // when false, both keep the values CreateFragmentFromFile gave them.
                if (showConnectors)
                {
                    listOfFragments.ForEach(delegate (FragmentBinding u)
                    {
                        u.GetAnchor().Context.Fragment.HideConnectors = false;
                        u.GetAnchor().Context.Fragment.HideLCSinTree = true;
                    });
                }
                // Same pairing rule as in BuildFromPath: neighbours are joined, and the last is
                // joined to the first only when closed.
                if (joinSegments)
                {
                    for (int i = 0; i < listOfFragments.Count; i++)
                    {
                        int num = i + 1;
                        if (i == listOfFragments.Count - 1 && closed)
                        {
                            num = 0;
                        }
                        if (num < listOfFragments.Count)
                        {
                            SketchFace contact = ProfileFrame.BuildContact(listOfFragments[i].GetAnchor(), listOfFragments[num].GetAnchor());
                            if (contact != null)
                            {
                                contact.IsFlipped = true;
                                FragmentBinding.AlignPair(listOfFragments[i], listOfFragments[num], contact, true, null, false, null, true, 0d);
                            }
                        }
                    }
                }
            }
            return listOfFragments;
        }

        /// <summary>
        /// A null document does nothing; otherwise the matching document variables are found by
        /// name, and then each one that exists gets its value from the parameter set.
        /// </summary>
        public static void SyncVariables(Document doc, SurfaceParameters dimensions)
        {
            if (doc == null)
            {
                return;
            }
            Variable variable = null;
            Variable variable2 = null;
            Variable variable3 = null;
            Variable variable4 = null;
            Variable variable5 = null;
            Variable variable6 = null;
            Variable variable7 = null;
            Variable variable8 = null;
            // A single pass over the variables; if two share a name, the later one wins, and a
            // missing name leaves its slot null so that value is skipped.
            foreach (Variable item in doc.GetVariables())
            {
                if (item.Name == OptionTexts.Option02)
                {
                    variable = item;
                }
                else if (item.Name == OptionTexts.Option01)
                {
                    variable2 = item;
                }
                else if (item.Name == OptionTexts.Option05)
                {
                    variable3 = item;
                }
                else if (item.Name == OptionTexts.Option06)
                {
                    variable4 = item;
                }
                else if (item.Name == OptionTexts.Option07)
                {
                    variable5 = item;
                }
                else if (item.Name == OptionTexts.Option13)
                {
                    variable6 = item;
                }
                else if (item.Name == OptionTexts.Option03)
                {
                    variable7 = item;
                }
                else if (item.Name == OptionTexts.Option04)
                {
                    variable8 = item;
                }
            }
            // Mapping: Option02←second, Option01←first, Option05←third, Option06←fourth,
            // Option07←fifth, Option03←sixth, Option04←seventh, Option13←eighth parameter.
            if (variable != null)
            {
                variable.RealValue = dimensions.secondParameter;
            }
            if (variable2 != null)
            {
                variable2.RealValue = dimensions.firstParameter;
            }
            if (variable3 != null)
            {
                variable3.RealValue = dimensions.thirdParameter;
            }
            if (variable4 != null)
            {
                variable4.RealValue = dimensions.fourthParameter;
            }
            if (variable5 != null)
            {
                variable5.RealValue = dimensions.fifthParameter;
            }
            if (variable7 != null)
            {
                variable7.RealValue = dimensions.sixthParameter;
            }
            if (variable8 != null)
            {
                variable8.RealValue = dimensions.seventhParameter;
            }
            if (variable6 != null)
            {
                variable6.RealValue = dimensions.eighthParameter;
            }
        }

        /// <summary>
        /// beam must not be null; the result is a single line of 16 fields joined by a resource
        /// separator, with no escaping, so a title that contains the separator adds extra fields.
        /// </summary>
        public static string Serialize(FragmentBase beam)
        {
            string text = string.Empty;
            string separator = ResourceStrings.LookupString4379();
            // Order: owner code twice, title, category, type, version, height, width, depth,
            // scale, rotation, offset X, thickness, opacity, guid, major; the doubles use the
            // current culture, so 2.5 can come out as "2,5".
            return text + ((int)beam.GetOwner()).ToString() + separator + ((int)beam.GetOwner()).ToString() + separator + beam.GetTitle() + separator + beam.GetCategory() + separator + beam.GetType() + separator + beam.GetVersion() + separator + beam.GetHeight().ToString() + separator + beam.GetWidth().ToString() + separator + beam.GetDepth().ToString() + separator + beam.GetScale().ToString() + separator + beam.GetRotation().ToString() + separator + beam.GetOffsetX().ToString() + separator + beam.GetThickness().ToString() + separator + beam.GetOpacity().ToString() + separator + beam.GetGuid() + separator + beam.GetMajor().ToString();
        }

        public static void Delete(Fragment3D fragment)
        {
            AttributeChecker.Delete(fragment);
        }

        /// <summary>
        /// Starts from a zeroed struct and copies or derives only the fields each kind uses; a kind
        /// missing from the switch returns all zeros.
        /// </summary>
        public static SurfaceParameters MapDimensions(ElementKind kind, SurfaceParameters source)
        {
            // Every field the chosen case does not set stays 0.
            SurfaceParameters result = default(SurfaceParameters);
            switch (kind)
            {
                // Both kinds take thirdParameter from the source's sixthParameter; IBeam leaves
                // fourthParameter and eighthParameter at 0.
                case ElementKind.IBeam:
                case ElementKind.Channel:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.thirdParameter = source.sixthParameter;
                    result.fifthParameter = source.fifthParameter;
                    // Channel only: fourthParameter takes the source's seventhParameter, and
                    // eighthParameter comes from the size rule below.
                    if (kind == ElementKind.Channel)
                    {
                        result.fourthParameter = source.seventhParameter;
                        // The test is strictly greater: second = 320 gives eighth = 5, while
                        // second = 300 gives 8.
                        if (result.secondParameter > 300d)
                        {
                            result.eighthParameter = 5d;
                        }
                        else
                        {
                            result.eighthParameter = 8d;
                        }
                        // A 40 by 20 channel overrides fourthParameter with 5, whatever
                        // seventhParameter held.
                        if (result.secondParameter == 40d && result.firstParameter == 20d)
                        {
                            result.fourthParameter = 5d;
                        }
                    }
                    break;
                // These kinds copy five fields and leave third and fifth at 0; the explicit 0 for
                // eighth equals the default.
                case ElementKind.WideFlangeBeam:
                case ElementKind.ColumnBeam:
                case ElementKind.ParallelFlangeBeam:
                case ElementKind.WeldedBeam:
                case ElementKind.ParallelFlangeChannel:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.eighthParameter = 0d;
                    break;
                // first mirrors second and seventh mirrors sixth, so the source's own first and
                // seventh are ignored.
                case ElementKind.BentEqualAngle:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.secondParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = source.sixthParameter;
                    break;
                // Copies first, second and fourth through eighth unchanged.
                case ElementKind.Custom:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.fifthParameter = source.fifthParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.eighthParameter = source.eighthParameter;
                    break;
                // Gives the same result as BentEqualAngle, read back from result instead of
                // source.
                case ElementKind.EqualAngle:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = result.secondParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = result.sixthParameter;
                    break;
                // Both sides come from the source's firstParameter; its secondParameter is
                // ignored.
                case ElementKind.SquareBar:
                    result.secondParameter = source.firstParameter;
                    result.firstParameter = result.secondParameter;
                    break;
                // Only firstParameter is read from the source; secondParameter is derived from it.
                case ElementKind.HexagonBar:
                    result.firstParameter = source.firstParameter;
                    // 2/√3 is the ratio of a regular hexagon's corner-to-corner width to its
                    // flat-to-flat width; for example, first = 20 gives second ≈ 23.09.
                    result.secondParameter = 2d * result.firstParameter / Math.Sqrt(3d);
                    break;
                case ElementKind.Strip:
                    result.firstParameter = source.firstParameter;
                    result.secondParameter = source.secondParameter;
                    break;
                // first mirrors second, third copies fourth, and fifth is half of fourth; for
                // example, fourth = 10 gives third = 10 and fifth = 5.
                case ElementKind.Tee:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = result.secondParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.thirdParameter = result.fourthParameter;
                    result.fifthParameter = result.fourthParameter / 2d;
                    break;
                // sixthParameter mirrors seventhParameter for both kinds.
                case ElementKind.BentAngle:
                case ElementKind.BentUnequalAngle:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.sixthParameter = result.seventhParameter;
                    break;
                // The source's thirdParameter drives two fields: fourth copies it and fifth is
                // half of it, so third = 8 gives fourth = 8 and fifth = 4.
                case ElementKind.BentTee:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.thirdParameter = source.thirdParameter;
                    result.fifthParameter = result.thirdParameter / 2d;
                    result.fourthParameter = result.thirdParameter;
                    break;
                case ElementKind.Rail:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    break;
                // Square sections take both sides from firstParameter; the source's
                // secondParameter is ignored.
                case ElementKind.SquareTube:
                case ElementKind.SquareProfile:
                case ElementKind.SquarePipe:
                    result.firstParameter = source.firstParameter;
                    result.secondParameter = result.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    break;
                case ElementKind.FlatBar:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    break;
                // Round sections also copy firstParameter into secondParameter.
                case ElementKind.RoundTube:
                case ElementKind.RoundBar:
                    result.firstParameter = source.firstParameter;
                    result.secondParameter = result.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    break;
                // These tubes keep first and second independent, so rectangular sizes carry over.
                case ElementKind.RectangularTube:
                case ElementKind.OvalTube:
                case ElementKind.FlatOvalTube:
                case ElementKind.ElectroWeldedTube:
                    result.firstParameter = source.firstParameter;
                    result.secondParameter = source.secondParameter;
                    result.seventhParameter = source.seventhParameter;
                    break;
                // thirdParameter takes the source's fourthParameter, not the source's own third.
                case ElementKind.BentChannel:
                    result.secondParameter = source.secondParameter;
                    // A first of zero or less falls back to second; for example, first 0 with
                    // second 80 gives first = 80.
                    result.firstParameter = source.firstParameter > 0d ? source.firstParameter : result.secondParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.eighthParameter = source.eighthParameter;
                    result.thirdParameter = source.fourthParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.fifthParameter = source.fifthParameter;
                    break;
                // Copies the four angle fields one to one, with no mirroring.
                case ElementKind.UnequalAngle:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.seventhParameter = source.seventhParameter;
                    break;
                // third and seventh both mirror sixth, and eighth is fixed at 2 whatever the
                // source holds.
                case ElementKind.ZProfile:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.fifthParameter = source.fifthParameter;
                    result.thirdParameter = result.sixthParameter;
                    result.seventhParameter = result.sixthParameter;
                    result.eighthParameter = 2d;
                    break;
                // Same copy as BentChannel except that firstParameter has no fallback, so a zero
                // first stays zero.
                case ElementKind.BentZProfile:
                    result.secondParameter = source.secondParameter;
                    result.firstParameter = source.firstParameter;
                    result.seventhParameter = source.seventhParameter;
                    result.eighthParameter = source.eighthParameter;
                    result.thirdParameter = source.fourthParameter;
                    result.sixthParameter = source.sixthParameter;
                    result.fourthParameter = source.fourthParameter;
                    result.fifthParameter = source.fifthParameter;
                    break;
            }
            return result;
        }
    }
}

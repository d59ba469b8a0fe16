/*
 * Holds a fixed group of numeric, flag and text parameters plus a list of item strings, and
 * provides defaults, comparison, copying and XML reading and writing for them. A new set, or one
 * about to be read, is first filled with defaults. ReadXml then overwrites the properties whose
 * elements it recognises, and WriteXml emits every property as its own child element under one
 * root element that carries a version attribute. Intersect and Copy build ParameterSetDelta
 * objects: Intersect keeps only the values on which two sets agree and puts a marker value on the
 * rest. Equality compares the properties one by one, and Copy and Clone hand the same item list to
 * the new object instead of copying its strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TFlex.Model;
using System.Globalization;
using a;
using App.Dialogs;
using App.Parameters.ax;
using E;
using F;

namespace App.Parameters
{
	/// <summary>
	/// Every parameter property is marked XmlIgnore, so XmlSerializer skips them; their XML form
	/// comes only from ReadXml and WriteXml below, which address elements by names taken from
	/// ParameterNames.
	/// </summary>
	public class ParameterSet : Record
    {
        /// <summary>
        /// The version text that WriteXml puts in the version attribute and that ReadXml compares
        /// an incoming version attribute against.
        /// </summary>
        private int _versionAlgoritm;
        /// <summary>
        /// Set to true by ReadXml when the incoming version text differs from _versionAlgoritm;
        /// neither Default nor ReadXml sets it back to false, so once raised it stays true for the
        /// life of the instance.
        /// </summary>
        private bool _isVersionDifferent = false;

        /// <summary>
        /// Reports only the version-mismatch flag set by ReadXml; the property setters do not touch
        /// it, so editing values does not change the result.
        /// </summary>
        public bool IsDirty()
        {
            return _isVersionDifferent;
        }

        /// <summary>
        /// None (-1) is what Intersect gives when two profiles differ; these numbers are also what
        /// WriteXml writes and ReadXml casts back, so changing them changes the stored form.
        /// </summary>
        public enum ProfileKind
        {
            None = -1,
            Standard = 1,
            Compact = 2,
            Extended = 3,
            Custom = 4,
        }

        [XmlIgnore]
        public ProfileKind Profile { get; set; }

        [XmlIgnore]
        public BoolParameter Active { get; set; }

        [XmlIgnore]
        public Parameter Width { get; set; }

        [XmlIgnore]
        public Parameter Length { get; set; }

        [XmlIgnore]
        public Parameter Height { get; set; }

        [XmlIgnore]
        public Parameter Depth { get; set; }

        [XmlIgnore]
        public Parameter Offset { get; set; }

        [XmlIgnore]
        public Parameter Thickness { get; set; }

        [XmlIgnore]
        public Parameter MaxLength { get; set; }

        [XmlIgnore]
        public Parameter MinLength { get; set; }

        [XmlIgnore]
        public Parameter Diameter { get; set; }

        [XmlIgnore]
        public Parameter OuterDiameter { get; set; }

        [XmlIgnore]
        public Parameter Angle { get; set; }

        [XmlIgnore]
        public BoolParameter Visible { get; set; }

        [XmlIgnore]
        public BoolParameter Hidden { get; set; }

        [XmlIgnore]
        public BoolParameter Locked { get; set; }

        [XmlIgnore]
        public Parameter Level { get; set; }

        [XmlIgnore]
        public Parameter Segments { get; set; }

        [XmlIgnore]
        public Parameter Ribs { get; set; }

        [XmlIgnore]
        public Parameter Teeth { get; set; }

        [XmlIgnore]
        public BoolParameter Reversed { get; set; }

        [XmlIgnore]
        public TextParameter Note { get; set; }

        [XmlIgnore]
        public TextParameter Tag { get; set; }

        /// <summary>
        /// Returns the live list, not a copy: adding to the result, as ReadXml does, changes this
        /// set and any set that shares the list through Copy, Clone or Intersect.
        /// </summary>
        public List<string> Items()
        {
            return _UserValues;
        }

        /// <summary>
        /// Stores the given reference as is, so the caller and this set then share one list; a null
        /// argument is kept, and later Count, Contains or foreach calls on it would throw.
        /// </summary>
        public void SetItems(List<string> items)
        {
            _UserValues = items;
        }

        [XmlIgnore]
        public BoolParameter Mirrored { get; set; }

        /// <summary>
        /// The item strings: Default starts this as an empty list, ReadXml fills it from the Items
        /// element, and Intersect reduces it to the entries two sets have in common.
        /// </summary>
        private List<string> _UserValues;

		
        #region CONSTRUCTORS
        /// <summary>
        /// Every new set starts from the same defaults; Clone relies on this and then overwrites
        /// the properties in its initializer.
        /// </summary>
        public ParameterSet()
        {
            Default();
        }

        /// <summary>
        /// Assigns a fresh default to every property and a new empty item list. ReadXml calls this
        /// first, so any element missing from the XML keeps these values instead of whatever the
        /// set held before.
        /// </summary>
        private void Default()
        {
            Active = new BoolParameter(false);
            Width = new Parameter(30);
            Length = new Parameter(300);
            Height = new Parameter(600);
            Depth = new Parameter(150);
            Offset = new Parameter(250);
            Thickness = new Parameter(30);
            MaxLength = new Parameter(900);
            MinLength = new Parameter(300);
            Diameter = new Parameter(34.3);
            OuterDiameter = new Parameter(38.1);
            Angle = new Parameter(0);
            Visible = new BoolParameter(false);
            Locked = new BoolParameter(false);
            Hidden = new BoolParameter(false);
            Level = new Parameter(1);
            Segments = new Parameter(3);
            Ribs = new Parameter(3);
            Teeth = new Parameter(3);
            Reversed = new BoolParameter(false);

            // Note and Tag take their default text from helper classes rather than from a literal
            // here.
            Note = (TextParameter)DefaultLcsNames.Default();
            Tag = (TextParameter)ParameterNames.DefaultTag();

            Mirrored = new BoolParameter(false);
            
            // Each set gets its own empty list; sharing starts only through SetItems, Copy, Clone
            // or Intersect.
            _UserValues = new List<string>();
            Profile = ProfileKind.Standard;
        }
        #endregion

		#region STATIC METHODS

        /// <summary>
        /// Общие параметры двух наборов
        /// </summary>
        public static ParameterSetDelta Intersect(ParameterSet parameters1, ParameterSet parameters2)
        {
            // Builds a ParameterSetDelta from two sets. Where a pair agrees, the value from
            // parameters1 is kept; otherwise a marker goes in: -1 for numeric parameters, false
            // for flags, the repository's default note for Note, the undefined name for Tag and
            // ProfileKind.None for the profile. Neither argument may be null, because each is
            // dereferenced without a check.
            ParameterSetDelta different = new ParameterSetDelta();

            // Whatever is stored for Active here is replaced at the end of the method by a value
            // based on the merged item count.
            if (parameters1.Active == parameters2.Active)
                ((ParameterSet)different).Active = parameters1.Active;
            else
                ((ParameterSet)different).Active = new BoolParameter(false);
            // Numeric values are compared through ParamEquality.EqualParameters; flags, texts and
            // the profile use the == operator of their own type.
            if (ParamEquality.EqualParameters(parameters1.Width, parameters2.Width))
                ((ParameterSet)different).Width = parameters1.Width;
            else
                ((ParameterSet)different).Width = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Length, parameters2.Length))
                different.Length = parameters1.Length;
            else
                different.Length = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Height, parameters2.Height))
                different.Height = parameters1.Height;
            else
                different.Height = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Depth, parameters2.Depth))
                different.Depth = parameters1.Depth;
            else
                different.Depth = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Offset, parameters2.Offset))
                different.Offset = parameters1.Offset;
            else
                different.Offset = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Thickness, parameters2.Thickness))
                different.Thickness = parameters1.Thickness;
            else
                different.Thickness = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.MaxLength, parameters2.MaxLength))
                different.MaxLength = parameters1.MaxLength;
            else
                different.MaxLength = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.MinLength, parameters2.MinLength))
                different.MinLength = parameters1.MinLength;
            else
                different.MinLength = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Diameter, parameters2.Diameter))
                different.Diameter = parameters1.Diameter;
            else
                different.Diameter = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.OuterDiameter, parameters2.OuterDiameter))
                different.OuterDiameter = parameters1.OuterDiameter;
            else
                different.OuterDiameter = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Angle, parameters2.Angle))
                different.Angle = parameters1.Angle;
            else
                different.Angle = new Parameter(-1);
            if (parameters1.Visible == parameters2.Visible)
                different.Visible = parameters1.Visible;
            else
                different.Visible = new BoolParameter(false);
            if (parameters1.Locked == parameters2.Locked)
                different.Locked = parameters1.Locked;
            else
                different.Locked = new BoolParameter(false);
            if (parameters1.Hidden == parameters2.Hidden)
                different.Hidden = parameters1.Hidden;
            else
                different.Hidden = new BoolParameter(false);
            if (ParamEquality.EqualParameters(parameters1.Level, parameters2.Level))
                different.Level = parameters1.Level;
            else
                different.Level = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Segments, parameters2.Segments))
                different.Segments = parameters1.Segments;
            else
                different.Segments = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Ribs, parameters2.Ribs))
                different.Ribs = parameters1.Ribs;
            else
                different.Ribs = new Parameter(-1);
            if (ParamEquality.EqualParameters(parameters1.Teeth, parameters2.Teeth))
                different.Teeth = parameters1.Teeth;
            else
                different.Teeth = new Parameter(-1);
            if (parameters1.Reversed == parameters2.Reversed)
                different.Reversed = parameters1.Reversed;
            else
                different.Reversed = new BoolParameter(false);
            if (parameters1.Note == parameters2.Note)
                ((ParameterSet)different).Note = parameters1.Note;
            else
                ((ParameterSet)different).Note = (TextParameter)Repository.DefaultNote();
            if (parameters1.Tag == parameters2.Tag)
                different.Tag = parameters1.Tag;
            else
                different.Tag = (TextParameter)ParameterNames.Undefined();
            if (parameters1.Mirrored == parameters2.Mirrored)
                different.Mirrored = parameters1.Mirrored;
            else
                different.Mirrored = new BoolParameter(false);
            // Differing profiles give ProfileKind.None, which WriteXml would then write as the
            // number -1.
            if (parameters1.Profile == parameters2.Profile)
                ((ParameterSet)different).Profile = parameters1.Profile;
            else
                ((ParameterSet)different).Profile = ProfileKind.None;
			
            // List<string> has no == overload, so this is a reference test. Only when both sets
            // hold the very same list instance, as after Copy or Clone, is that list shared into
            // the result; two separate lists with equal content take the else branch.
            if (parameters1.Items() == parameters2.Items())
            {
                different.SetItems(parameters1.Items());
            }
            else
            {
                // Keeps each entry of parameters1 that parameters2 also contains, in the order of
                // parameters1, and keeps duplicates from parameters1 as often as they occur.
                // Example: [A, B, C] and [B, C, D] give [B, C]; [A, A] and [A] give [A, A].
                List<string> diffValue = new List<string>();
                foreach (string s in parameters1.Items())
                {
                    if (parameters2.Items().Contains(s))
                        diffValue.Add(s);
                }
                different.SetItems(diffValue);
                // The delta is marked through SetDirty whenever the lists were different
                // instances, even if the intersection turns out equal to both of them.
                different.SetDirty(true);
            }
            // Active ends up true exactly when at least one common item remains. An empty
            // intersection, for example of [A] and [B], gives an inactive result whatever the two
            // Active values compared above were.
            if (different.Items().Count == 0)
                ((ParameterSet)different).Active = new BoolParameter(false);
            else
                ((ParameterSet)different).Active = new BoolParameter(true);
            return different;
        }

        /// <summary>
        /// Shallow copy into a new ParameterSetDelta: every property is assigned from parameters1
        /// and the item list reference is passed on, so items added to either object afterwards
        /// show in both. A null argument throws at the first property read.
        /// </summary>
        public static ParameterSetDelta Copy(ParameterSet parameters1)
        {
            ParameterSetDelta parameters2 = new ParameterSetDelta();
            ((ParameterSet)parameters2).Active = parameters1.Active;
            ((ParameterSet)parameters2).Width = parameters1.Width;
            parameters2.Length = parameters1.Length;
            parameters2.Height = parameters1.Height;
            parameters2.Depth = parameters1.Depth;
            parameters2.Offset = parameters1.Offset;
            parameters2.Thickness = parameters1.Thickness;
            parameters2.MaxLength = parameters1.MaxLength;
            parameters2.MinLength = parameters1.MinLength;
            parameters2.Diameter = parameters1.Diameter;
            parameters2.OuterDiameter = parameters1.OuterDiameter;
            parameters2.Angle = parameters1.Angle;
            parameters2.Visible = parameters1.Visible;
            parameters2.Locked = parameters1.Locked;
            parameters2.Hidden = parameters1.Hidden;
            parameters2.Level = parameters1.Level;
            parameters2.Segments = parameters1.Segments;
            parameters2.Ribs = parameters1.Ribs;
            parameters2.Teeth = parameters1.Teeth;
            parameters2.Reversed = parameters1.Reversed;
            ((ParameterSet)parameters2).Note = parameters1.Note;
            parameters2.Tag = parameters1.Tag;
            // Unlike the Intersect result for different lists, a copy is explicitly marked not
            // dirty.
            parameters2.SetDirty(false);
            parameters2.SetItems(parameters1.Items());
            parameters2.Mirrored = parameters1.Mirrored;
            ((ParameterSet)parameters2).Profile = parameters1.Profile;
			return parameters2;
        }

        #endregion

        /// <summary>
        /// Compares one property at a time. Numeric parameters go through
        /// ParamEquality.EqualParameters and the others through their types' own == or !=. Every
        /// property is checked even after a mismatch is found, and the result is true only if none
        /// differed.
        /// </summary>
        public static bool operator ==(ParameterSet parameters1, ParameterSet parameters2)
        {
            // Exactly one null side gives false; the casts to object keep these null checks from
            // calling this operator again.
            if ((((object)parameters1) == null) ^ (((object)parameters2) == null))
                return false;
            if (((object)parameters1) == null && ((object)parameters2) == null)
                return true;
            bool B = true;
            // These != null tests do re-enter the operators, but with one side null they return at
            // the first check above, so there is no endless recursion; both sides are already
            // known to be non-null here.
            if (parameters1 != null && parameters2 != null)
            {
                if (parameters1.Active != parameters2.Active)
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Width, parameters2.Width))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Length, parameters2.Length))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Height, parameters2.Height))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Depth, parameters2.Depth))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Offset, parameters2.Offset))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Thickness, parameters2.Thickness))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.MaxLength, parameters2.MaxLength))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.MinLength, parameters2.MinLength))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Diameter, parameters2.Diameter))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.OuterDiameter, parameters2.OuterDiameter))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Angle, parameters2.Angle))
                    B = false;
                if (parameters1.Visible != parameters2.Visible)
                    B = false;
                if (parameters1.Locked != parameters2.Locked)
                    B = false;
                if (parameters1.Hidden != parameters2.Hidden)
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Level, parameters2.Level))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Segments, parameters2.Segments))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Ribs, parameters2.Ribs))
                    B = false;
                if (!ParamEquality.EqualParameters(parameters1.Teeth, parameters2.Teeth))
                    B = false;
                if (parameters1.Reversed != parameters2.Reversed)
                    B = false;
                if (parameters1.Note != parameters2.Note)
                    B = false;
                if (parameters1.Tag != parameters2.Tag)
                    B = false;
                // Reference comparison of the item lists: they count as equal only when both sets
                // share one list instance, so two sets read separately with the same items are
                // unequal.
                if (parameters1.Items() != parameters2.Items())
                    B = false;
                if (parameters1.Mirrored != parameters2.Mirrored)
                    B = false;
                if (parameters1.Profile != parameters2.Profile)
                    B = false;
            }
            return B;
        }

        /// <summary>
        /// Defined through == so the two operators always agree.
        /// </summary>
        public static bool operator !=(ParameterSet parameters1, ParameterSet parameters2)
        {
            return !(parameters1 == parameters2);
        }

        /// <summary>
        /// Same test as ==; a null argument gives false, because this is never null.
        /// </summary>
        public bool IsEqualTo(ParameterSet parameters2)
        {
            return this == parameters2;
        }

        /// <summary>
        /// A null argument or one that is not a ParameterSet gives false; otherwise the result is
        /// the same test as ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ParameterSet && this == (ParameterSet)obj;
        }

        /// <summary>
        /// Shallow clone as a plain ParameterSet, not a ParameterSetDelta. The constructor's
        /// defaults are overwritten by the initializer and by the assignments that follow. The new
        /// instance shares the item list, and its version-mismatch flag starts false.
        /// </summary>
        public ParameterSet Clone()
        {
            ParameterSet parameters = new ParameterSet()
            {
				Active = Active,
                Width = Width,
                Length = Length,
                Height = Height,
                Depth = Depth,
                Offset = Offset,
                Thickness = Thickness,
                MaxLength = MaxLength,
                MinLength = MinLength,
                Diameter = Diameter,
                OuterDiameter = OuterDiameter,
                Angle = Angle,
                Visible = Visible,
                Locked = Locked,
                Hidden = Hidden,
                Level = Level,
                Segments = Segments,
                Ribs = Ribs,
                Teeth = Teeth,
                Reversed = Reversed,
                Note = Note
            };
            // Passes the same list reference, not a copy of the strings.
            parameters.SetItems(Items());

            parameters.Tag = Tag;
            parameters.Mirrored = Mirrored;
            parameters.Profile = Profile;
            return parameters;
        }

        #region PARSER

        /// <summary>
        /// Rebuilds the set from one element: defaults first, then the version check, and then,
        /// only when the version is empty or equals ParameterNames.LegacyVersion(), each known
        /// child element overwrites its property. Any other version leaves every property at its
        /// default. Unknown element names are skipped. Malformed numbers make int.Parse or
        /// double.Parse throw uncaught, leaving the set partly filled. Profile is cast from the
        /// integer text without checking that it is a defined ProfileKind.
        /// </summary>
        public void ReadXml(XmlNode node)
        {
            // Resets the properties and creates a new empty item list, so nothing from a previous
            // read survives.
            Default();
            // Keeps the undefined name if the attribute cannot be read.
            string s = ParameterNames.Undefined();
            // A missing attribute, or a node without attributes, makes this line throw a
            // NullReferenceException; the empty catch swallows it, and s keeps its starting value.
            try { s = node.Attributes.GetNamedItem(ParameterNames.Version()).Value; }
            catch { };
            // Compared as text, so an attribute such as "01" or " 1" does not match a version of 1
            // and raises the flag that IsDirty reports.
            if (s != _versionAlgoritm.ToString()) //проверка на различия версии алгоритма а разных семействах
                _isVersionDifferent = true;

            // The enumerator walks direct child nodes only; nested elements are reached only
            // inside the Items branch.
            IEnumerator enumerator = node.ChildNodes.GetEnumerator();
            if ((s != null && s.Length == 0) || s == ParameterNames.LegacyVersion())
            {
                while (enumerator.MoveNext())
                {
                    XmlNode node2 = (XmlNode)enumerator.Current;
                    string name = node2.Name;
                    if (name == null)
                        continue;

                    // Integer flags read as true only for the value 1; 0, 2 or -1 all read as
                    // false.
                    if (name == ParameterNames.Active())
                    {
                        Active = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                        // When the parsed flag compares equal to a true BoolParameter, the items
                        // are reset to a single ParameterNames.DefaultItem() entry. Items parsing
                        // replaces the list, so an Items element placed after Active wins and one
                        // placed before it is overwritten; WriteXml writes Active before Items, so
                        // its own output reads back intact.
                        if (Active == new BoolParameter(true))
                        {
                            SetItems(new List<string> { ParameterNames.DefaultItem() });
                        }
                    }
                    else if (name == ParameterNames.Width())
                        Width = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Length())
                        Length = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Height())
                        Height = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Depth())
                        Depth = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Offset())
                        Offset = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Thickness())
                        Thickness = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.MaxLength())
                        MaxLength = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.MinLength())
                        MinLength = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Diameter())
                        Diameter = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.OuterDiameter())
                        OuterDiameter = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Angle())
                        Angle = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Visible())
                        Visible = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                    else if (name == ParameterNames.Locked())
                        Locked = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                    else if (name == ParameterNames.Hidden())
                        Hidden = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                    else if (name == ParameterNames.Level())
                        Level = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Segments())
                        Segments = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Ribs())
                        Ribs = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Teeth())
                        Teeth = new Parameter(double.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                    else if (name == ParameterNames.Reversed())
                        Reversed = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                    else if (name == ParameterNames.Note())
                        Note = new TextParameter(node2.InnerText);
                    else if (name == ParameterNames.Tag())
                        Tag = new TextParameter(node2.InnerText);
                    else if (name == ParameterNames.Items())
                    {
                        // A fresh list replaces whatever Default or the Active branch left. The
                        // text of every child node is then appended in document order, whatever
                        // the child's name.
                        SetItems(new List<string>());
                        foreach (XmlNode item in node2.ChildNodes)
                        {
                            Items().Add(item.InnerText);
                        }
                    }
                    else if (name == ParameterNames.Mirrored())
                        Mirrored = new BoolParameter(int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture) == 1);
                    else if (name == ParameterNames.Profile())
                        Profile = (ProfileKind)int.Parse(node2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Appends one element, named ParameterNames.Root() followed by tag, under node; an empty
        /// tag gives the plain root name, so several sets can sit under one parent with distinct
        /// suffixes. node must belong to a document: XmlDocument.OwnerDocument is null, so passing
        /// the document itself throws.
        /// </summary>
        public void WriteXml(XmlNode node, string tag = "")
        {
            XmlNode valuesNode = node.OwnerDocument.CreateElement(ParameterNames.Root() + tag);
            XmlAttribute attributeVersion = node.OwnerDocument.CreateAttribute(ParameterNames.Version());
            //
			XmlNode ProfileNode = node.OwnerDocument.CreateElement(ParameterNames.Profile());
			// All child elements are created up front and filled and appended below; the append
			// order, not this creation order, fixes their order in the output.
			XmlNode WidthNode = node.OwnerDocument.CreateElement(ParameterNames.Width());
			XmlNode ActiveNode = node.OwnerDocument.CreateElement(ParameterNames.Active());
			XmlNode LengthNode = node.OwnerDocument.CreateElement(ParameterNames.Length());
			XmlNode HeightNode = node.OwnerDocument.CreateElement(ParameterNames.Height());
			XmlNode DepthNode = node.OwnerDocument.CreateElement(ParameterNames.Depth());
			XmlNode OffsetNode = node.OwnerDocument.CreateElement(ParameterNames.Offset());
			XmlNode ThicknessNode = node.OwnerDocument.CreateElement(ParameterNames.Thickness());
			XmlNode MaxLengthNode = node.OwnerDocument.CreateElement(ParameterNames.MaxLength());
			XmlNode MinLengthNode = node.OwnerDocument.CreateElement(ParameterNames.MinLength());
			XmlNode DiameterNode = node.OwnerDocument.CreateElement(ParameterNames.Diameter());
			XmlNode OuterDiameterNode = node.OwnerDocument.CreateElement(ParameterNames.OuterDiameter());
			XmlNode AngleNode = node.OwnerDocument.CreateElement(ParameterNames.Angle());
			XmlNode VisibleNode = node.OwnerDocument.CreateElement(ParameterNames.Visible());
			XmlNode HiddenNode = node.OwnerDocument.CreateElement(ParameterNames.Hidden());
			XmlNode LockedNode = node.OwnerDocument.CreateElement(ParameterNames.Locked());
			XmlNode LevelNode = node.OwnerDocument.CreateElement(ParameterNames.Level());
			XmlNode SegmentsNode = node.OwnerDocument.CreateElement(ParameterNames.Segments());
			XmlNode RibsNode = node.OwnerDocument.CreateElement(ParameterNames.Ribs());
			XmlNode TeethNode = node.OwnerDocument.CreateElement(ParameterNames.Teeth());
			XmlNode ReversedNode = node.OwnerDocument.CreateElement(ParameterNames.Reversed());
			XmlNode NoteNode = node.OwnerDocument.CreateElement(ParameterNames.Note());
			XmlNode TagNode = node.OwnerDocument.CreateElement(ParameterNames.Tag());
			XmlNode ItemsNode = node.OwnerDocument.CreateElement(ParameterNames.Items());
			XmlNode MirroredNode = node.OwnerDocument.CreateElement(ParameterNames.Mirrored());
			//
            attributeVersion.InnerText = _versionAlgoritm.ToString(CultureInfo.InvariantCulture);
            // The version attribute carries _versionAlgoritm in invariant form; ReadXml compares
            // this text on the way back in.
            valuesNode.Attributes.Append(attributeVersion);
            //
            ProfileNode.InnerText = ((int)Profile).ToString();
            // Profile goes out as its enum number, for example Compact as 2, which ReadXml casts
            // back to the enum.
            valuesNode.AppendChild(ProfileNode);
			// Numeric values are written with the invariant culture, matching the invariant
			// double.Parse in ReadXml, so a value like 34.3 is stored with a dot whatever the
			// machine's locale.
			WidthNode.InnerText = Width.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(WidthNode);
			// Flags are written through the Parameter view's IntValue; ReadXml reads them back as
			// true only when that text parses to 1.
			ActiveNode.InnerText = ((Parameter)Active).IntValue.ToString();
            valuesNode.AppendChild(ActiveNode);
			LengthNode.InnerText = Length.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(LengthNode);
			HeightNode.InnerText = Height.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(HeightNode);
			DepthNode.InnerText = Depth.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(DepthNode);
			OffsetNode.InnerText = Offset.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(OffsetNode);
			ThicknessNode.InnerText = Thickness.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(ThicknessNode);
			MaxLengthNode.InnerText = MaxLength.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(MaxLengthNode);
			MinLengthNode.InnerText = MinLength.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(MinLengthNode);
			DiameterNode.InnerText = Diameter.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(DiameterNode);
			OuterDiameterNode.InnerText = OuterDiameter.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(OuterDiameterNode);
			AngleNode.InnerText = Angle.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(AngleNode);
			//
			VisibleNode.InnerText = ((Parameter)Visible).IntValue.ToString();
            valuesNode.AppendChild(VisibleNode);
			LockedNode.InnerText = ((Parameter)Locked).IntValue.ToString();
            valuesNode.AppendChild(LockedNode);
			HiddenNode.InnerText = ((Parameter)Hidden).IntValue.ToString();
            valuesNode.AppendChild(HiddenNode);
            //
			LevelNode.InnerText = Level.Value.ToString(CultureInfo.InvariantCulture);
			// Ribs is appended before Segments here; the reader matches elements by name, so this
			// order has no effect on reading.
			valuesNode.AppendChild(LevelNode);
			RibsNode.InnerText = Ribs.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(RibsNode);
			SegmentsNode.InnerText = Segments.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(SegmentsNode);
			TeethNode.InnerText = Teeth.Value.ToString(CultureInfo.InvariantCulture);
			valuesNode.AppendChild(TeethNode);
			ReversedNode.InnerText = ((Parameter)Reversed).IntValue.ToString();
            valuesNode.AppendChild(ReversedNode);
            #region CATALOG

            // Note and Tag are stored as their ToString text and read back as new TextParameter
            // objects built from the element text.
            NoteNode.InnerText = Note.ToString();
            valuesNode.AppendChild(NoteNode);

            TagNode.InnerText = Tag.ToString();
            valuesNode.AppendChild(TagNode);

            // Each item becomes its own ParameterNames.Item() child under the Items element. An
            // empty list still writes an empty Items element, which ReadXml reads back as an empty
            // list.
            foreach (string s in _UserValues)
            {
                XmlNode element = node.OwnerDocument.CreateElement(ParameterNames.Item());
                element.InnerText = s;
                ItemsNode.AppendChild(element);
            }
            valuesNode.AppendChild(ItemsNode);

			MirroredNode.InnerText = ((Parameter)Mirrored).IntValue.ToString();
            valuesNode.AppendChild(MirroredNode);

			#endregion
            // The finished element is attached only here, so if a null property makes an earlier
            // line throw, node is left without a partial child.
            node.AppendChild(valuesNode);
        }

        #endregion

        /// <summary>
        /// Mixes Profile and every parameter property with a multiply-and-add pattern; the
        /// arithmetic wraps on overflow in the default unchecked context. EqualityComparer.Default
        /// yields 0 for a null property, so null parameters do not throw here. The item list is
        /// left out, so sets that differ only in their items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1941103149;
            hashCode = hashCode * -1521134295 + Profile.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Width);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Active);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Length);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Height);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Depth);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Offset);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Thickness);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(MaxLength);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(MinLength);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Diameter);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(OuterDiameter);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Angle);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Visible);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Hidden);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Locked);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Level);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Segments);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Ribs);
            hashCode = hashCode * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(Teeth);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Reversed);
            hashCode = hashCode * -1521134295 + EqualityComparer<TextParameter>.Default.GetHashCode(Note);
            hashCode = hashCode * -1521134295 + EqualityComparer<TextParameter>.Default.GetHashCode(Tag);
            hashCode = hashCode * -1521134295 + EqualityComparer<BoolParameter>.Default.GetHashCode(Mirrored);
            return hashCode;
        }
    }
}

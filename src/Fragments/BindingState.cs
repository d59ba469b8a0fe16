/*
 * Keeps a fragment's binding state, made of a parameter set, fragment settings and a linked flag,
 * and saves it to and loads it from XML. The constructors all go through Initialize, which puts in
 * an empty ParameterSet or FragmentSettings wherever null is passed. Equality compares the
 * parameter sets with their own operator, the settings by reference and the flag by value.
 * IsModified is set only while loading, when the version attribute differs or when a child part
 * reports old or changed content.
 */
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml;
using App.Model.Processing;
using Dimensioning;
using Localization2;

namespace Fragments
{
    [Obfuscation(Exclude = false)]
    public class BindingState : IXmlWriter
    {
        /// <summary>
        /// Never null after construction or loading, because Initialize replaces null with a new
        /// instance.
        /// </summary>
        private ParameterSet parameter;
        private FragmentSettings geometry;
        private bool isLinked;
        /// <summary>
        /// Written as the version attribute and compared with the loaded one. Nothing in this class
        /// assigns it.
        /// </summary>
        private int version;
        /// <summary>
        /// Has no setter, so only AppendNodeContent can set it to true.
        /// </summary>
        private bool isModified;

        public ParameterSet Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        public FragmentSettings Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }

        public bool IsLinked
        {
            get { return isLinked; }
            set { isLinked = value; }
        }

        public bool IsModified
        {
            get { return isModified; }
        }

        public BindingState()
        {
            Initialize(false, null, null);
        }

        public BindingState(ParameterSet parameterSet)
        {
            Initialize(false, parameterSet, null);
        }

        /// <summary>
        /// Passing both parts marks the state as linked, unlike the one-argument constructor.
        /// </summary>
        public BindingState(ParameterSet parameterSet, FragmentSettings settings)
        {
            Initialize(true, parameterSet, settings);
        }

        public BindingState(bool linked, ParameterSet parameterSet, FragmentSettings settings)
        {
            Initialize(linked, parameterSet, settings);
        }

        private void Initialize(bool linked = false, ParameterSet parameterSet = null, FragmentSettings settings = null)
        {
            if (parameterSet == null)
                Parameter = new ParameterSet();
            else
                Parameter = parameterSet;

            if (settings == null)
                Geometry = new FragmentSettings();
            else
                Geometry = settings;

            IsLinked = linked;
        }

        /// <summary>
        /// Deep copy of both parts through their Clone methods. The version and modified flag are
        /// not carried over.
        /// </summary>
        public BindingState Clone()
        {
            BindingState clone = new BindingState();
            clone.Parameter = parameter.Clone();
            clone.Geometry = geometry.Clone();
            clone.IsLinked = isLinked;
            return clone;
        }

        public static bool operator ==(BindingState left, BindingState right)
        {
            bool leftIsNull = (object)left == null;
            bool rightIsNull = (object)right == null;
            // Exactly one null operand means not equal; both null means equal.
            if (leftIsNull != rightIsNull)
                return false;

            if (leftIsNull && rightIsNull)
                return true;

            bool equal = true;
            if (left != null && right != null)
            {
                if (left.Parameter != right.Parameter)
                    equal = false;
                // Geometry is compared by reference, so two separate but identical settings
                // objects count as different.
                if ((object)left.Geometry != (object)right.Geometry)
                    equal = false;
                if (left.IsLinked != right.IsLinked)
                    equal = false;
            }
            return equal;
        }

        public static bool operator !=(BindingState left, BindingState right)
        {
            return !(left == right);
        }

        public bool IsEqualTo(BindingState other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is BindingState && this == (BindingState)obj;
        }

        /// <summary>
        /// Combines the hash codes of the parameter set, the settings and the flag using fixed
        /// multipliers, wrapping on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked(((668592777 * -1521134295 + Parameter.GetHashCode()) * -1521134295 + Geometry.GetHashCode()) * -1521134295 + IsLinked.GetHashCode());
        }

        /// <summary>
        /// Resets to empty parts before reading, so any parts missing from the node end up as
        /// defaults instead of keeping earlier values.
        /// </summary>
        public void AppendNodeContent(XmlNode node)
        {
            Initialize(false, null, null);
            string versionText = ResourceStrings.CachedText004();
            // A missing version attribute makes the lookup throw; the exception is swallowed and
            // the fallback text is kept.
            try
            {
                versionText = node.Attributes.GetNamedItem(ResourceStrings.VersionAttributeName()).Value;
            }
            catch
            {
            }
            // Any version text that differs from the current version string marks the state as
            // modified.
            if (versionText != version.ToString())
                isModified = true;

            IEnumerator children = node.ChildNodes.GetEnumerator();
            // Child content is read only when the version text is empty or equals the default
            // version string. Otherwise the state stays at the defaults set above.
            if (!(versionText != null && versionText.Length == 0 || versionText == ResourceStrings.DefaultVersionText()))
                return;

            // Children with unknown names are skipped. A repeated child replaces the value read
            // earlier.
            while (children.MoveNext())
            {
                XmlNode child = (XmlNode)children.Current;
                string name = child.Name;
                if (name == ResourceStrings.LookupString4323())
                {
                    ParameterSet parameterSet = new ParameterSet();
                    parameterSet.AppendNodeContent(child);
                    Parameter = parameterSet;
                    // The modified flag is passed up from the parameter set and from old-format
                    // settings.
                    if (parameterSet.Modified)
                        isModified = true;
                }
                else if (name == ResourceStrings.SettingsNodeName())
                {
                    FragmentSettings settings = new FragmentSettings();
                    settings.AppendNodeContent(child);
                    Geometry = settings;
                    if (settings.IsLegacyFormat())
                        isModified = true;
                }
                else if (name == ResourceStrings.LookupString4324())
                {
                    // The flag is true only when the inner text matches the resource's true string
                    // exactly; any other text gives false.
                    if (child.InnerText == ResourceStrings.TrueFlagText())
                        IsLinked = true;
                    else
                        IsLinked = false;
                }
            }
        }

        /// <summary>
        /// The suffix is added to the element name so several states can sit under one parent with
        /// different names.
        /// </summary>
        public void AppendElement(XmlNode parent, string suffix = "")
        {
            XmlNode element = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4325() + suffix);
            XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(ResourceStrings.VersionAttributeName());
            // Written with the invariant culture so the attribute does not depend on the machine's
            // locale.
            versionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);
            XmlNode linkedNode = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4324());
            // Each part appends its own child under the new element, and the linked node goes
            // after them.
            Parameter.AppendElement(element, ResourceStrings.CachedText004());
            Geometry.AppendElement(element, ResourceStrings.CachedText004());
            // The linked flag is written as the digit 1 or 0.
            linkedNode.InnerText = (IsLinked ? 1 : 0).ToString();
            element.AppendChild(linkedNode);
            parent.AppendChild(element);
        }
    }
}

/*
 * Keeps a grid header, a payload body and a mode, together with a version and a dirty flag.
 * CopyFrom and Compare work part by part against another instance. Load and Save move the same
 * parts to and from one XML element.
 */
namespace Stairs.Favorites
{
  using Stairs.Resources;
  using App.Utilities;
  using System;
  using System.Collections;
  using System.Globalization;
  using System.Reflection;
  using System.Xml;

  [Obfuscation(Exclude=false)]
  public class XmlSettings
  {
    private GridVariables header;
    private FavoritePayload body;
    private Mode kind;
    private int version;
    private Boolean dirty;

    public Mode Kind
    {
        get { return this.kind; }
        set { this.kind = value; }
    }

    public FavoritePayload Body
    {
        get { return this.body; }
        set { this.body = value; }
    }

    public GridVariables Header
    {
        get { return this.header; }
        set { this.header = value; }
    }

    public Boolean Dirty
    {
        get { return this.dirty; }
        set { this.dirty = value; }
    }

    public XmlSettings()
    {
        this.ResetDefaults();
    }

    /// <summary>
    /// Header and Body are replaced with new objects, so any references taken earlier no longer
    /// follow this instance.
    /// </summary>
    public void ResetDefaults()
    {
        this.header = new GridVariables();
        this.body = new FavoritePayload();
        this.kind = Mode.Default;
        this.dirty = false;
        this.version = 0;
    }

    /// <summary>
    /// Header and body are filled in place. Dirty and the version are left unchanged, and a null
    /// argument or a null part throws.
    /// </summary>
    internal void CopyFrom(XmlSettings other)
    {
        this.header.CopyFrom(other.header);
        this.body.CopyFrom(other.body);
        this.kind = other.kind;
    }

    /// <summary>
    /// Builds the result by ORing the change flags each part reports and adding Bit1 when the modes
    /// differ, so None means no difference.
    /// </summary>
    public Options Compare(XmlSettings other)
    {
        Options ldResult = Options.None;
        ldResult |= this.header.GetChanges(other.header);
        ldResult |= this.body.HasChanges(other.body);
        if (this.kind != other.kind)
        {
            ldResult |= Options.Bit1;
        }
        return ldResult;
    }

    public void Load(XmlNode node)
    {
        string stringValue = StringTable.LazyString53();
        // A missing attribute makes reading Value throw. The exception is swallowed, so the
        // default text stays.
        try
        {
            stringValue = node.Attributes.GetNamedItem(StringTable.LazyString140()).Value;
        }
        catch
        {
        }
        if (stringValue != this.version.ToString())
        {
            this.dirty = true;
        }
        IEnumerator enumerator = node.ChildNodes.GetEnumerator();
        // Children are read only for empty version text or the one accepted value. Otherwise the
        // current values stay, and unmatched child names are skipped.
        if ((stringValue != null && stringValue.Length == 0) || (stringValue == StringTable.LazyString141()))
        {
            while (enumerator.MoveNext())
            {
                XmlNode current = (XmlNode) enumerator.Current;
                string name = current.Name;
                if (name == StringTable.LazyString453())
                {
                    this.header.ReadXml(current);
                }
                else if (name == StringTable.LazyString153())
                {
                    this.body.ReadXml(current);
                }
                else if (name == StringTable.LazyString211())
                {
                    this.kind = FragmentParameters.TextToSideMode(current.InnerText);
                }
            }
        }
    }

    public void Save(XmlNode parent, string stringValue = "")
    {
        // The element name is a fixed prefix plus the optional suffix.
        XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.LazyString84() + stringValue);
        XmlAttribute attribute2 = parent.OwnerDocument.CreateAttribute(StringTable.LazyString140());
        attribute2.InnerText = this.version.ToString(CultureInfo.InvariantCulture);
        newChild.Attributes.Append(attribute2);
        this.header.WriteXml(newChild, StringTable.LazyString53());
        this.body.WriteXml(newChild, StringTable.LazyString53());
        XmlNode node2 = parent.OwnerDocument.CreateElement(StringTable.LazyString211());
        // The enum name is written here, and Load turns it back into a mode through
        // TextToSideMode.
        node2.InnerText = this.kind.ToString();
        newChild.AppendChild(node2);
        parent.AppendChild(newChild);
    }

    // The names the spiral stair's builder reads these under (its fragment reader reads key 211 into Kind and the
    // suffix 210 into Header and Body).
    public Mode Mode => Kind;

    /// <summary>
    /// Grid and Binding return whatever Header and Body hold at the moment, including objects
    /// swapped in by ResetDefaults.
    /// </summary>
    public GridVariables Grid => Header;

    public FavoritePayload Binding => Body;
  }
}

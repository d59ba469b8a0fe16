/*
 * Bundles seven settings groups (general, axis, chart, layout, index, title and export) into one
 * frame element and fans each operation out to them. LoadXml routes each child element to the
 * group whose element name matches it, and SaveXml has each group append its own child. CopyFrom
 * and MarkChanges pass the matching group of another frame to each group's own copy or compare
 * method. The groups are created with the frame and replaced only through the setters, which swap
 * the object that every later call works on.
 */
using App.Fragments.Railings;
namespace App.Fragments
{
    using H;
    using App.Text.Railings;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using App.Naming;

    public class Frame : ParameterBase
    {
        private ModelSettings general = new ModelSettings();
        private SettingsProfile axis = new SettingsProfile();
        private BendTail chart = new BendTail();
        private LinearDimension layout = new LinearDimension();
        private PrimaryModel index = new PrimaryModel();
        private BendFlangeInfo title = new BendFlangeInfo();
        private BendParameters export = new BendParameters();
        /// <summary>
        /// This version guards only the frame's own element; each group checks its own attribute.
        /// </summary>
        private int formatVersion = 0;
        private bool dirty = false;

        public ModelSettings GetGeneral()
        {
            return this.general;
        }

        public void SetGeneral(ModelSettings value)
        {
            this.general = value;
        }

        public SettingsProfile GetAxis()
        {
            return this.axis;
        }

        public void SetAxis(SettingsProfile value)
        {
            this.axis = value;
        }

        public BendTail GetChart()
        {
            return this.chart;
        }

        public void SetChart(BendTail value)
        {
            this.chart = value;
        }

        public LinearDimension GetLayout()
        {
            return this.layout;
        }

        public void SetLayout(LinearDimension value)
        {
            this.layout = value;
        }

        public PrimaryModel GetIndex()
        {
            return this.index;
        }

        public void SetIndex(PrimaryModel value)
        {
            this.index = value;
        }

		public void LoadXml(XmlNode node)
		{
			string version = StringTable.GetString0();
			try
			{
				version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			// A mismatch marks only the frame dirty. Each group sets its own Dirty when it reads
			// its own element.
			if (version != this.formatVersion.ToString())
			{
				this.dirty = true;
			}
			IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			// Returning here for an unaccepted version skips every group, so all seven keep the
			// values they had before the call.
			if (version != string.Empty && version != StringTable.GetString202())
			{
				return;
			}
			// Children are matched by name, so their order in the file does not matter. A group
			// with no element keeps its current values, and a group whose element appears twice
			// loads twice onto the same object.
			while (enumerator.MoveNext())
			{
				XmlNode current = (XmlNode)enumerator.Current;
				string name = current.Name;
				if (name == null)
				{
					continue;
				}
				if (name == StringTable.GetString572())
				{
					this.general.LoadXml(current);
				}
				else if (name == StringTable.GetString279())
				{
					this.export.LoadFromXml(current);
				}
				else if (name == StringTable.GetString680())
				{
					this.layout.LoadXml(current);
				}
				else if (name == StringTable.GetString690())
				{
					this.index.LoadXml(current);
				}
				else if (name == StringTable.GetString688())
				{
					this.chart.LoadXml(current);
				}
				else if (name == StringTable.GetString590())
				{
					this.axis.LoadFromXml(current);
				}
				else if (name == StringTable.GetString284())
				{
					this.title.ReadXml(current);
				}
			}
		}

		public void SaveXml(XmlNode parent, string suffix = "")
		{
			// The frame's element is table entry 206 plus suffix. Each group then appends its
			// child inside it in the order general, axis, chart, layout, index, title, export, an
			// order LoadXml does not depend on.
			XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.GetString206() + suffix);
			XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			versionAttribute.InnerText = this.formatVersion.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.Attributes.Append(versionAttribute);
			this.general.SaveXml(newChild, StringTable.GetString0());
			this.axis.SaveToXml(newChild, StringTable.GetString0());
			this.chart.SaveXml(newChild, StringTable.GetString0());
			this.layout.SaveXml(newChild, StringTable.GetString0());
			this.index.SaveXml(newChild, StringTable.GetString0());
			this.title.WriteXml(newChild, StringTable.GetString0());
			this.export.SaveToXml(newChild, StringTable.GetString0());
			parent.AppendChild(newChild);
		}

        /// <summary>
        /// LoadXml sets this when the frame's own version differs. The groups carry separate Dirty
        /// flags that this one does not reflect.
        /// </summary>
        [XmlIgnore]
        public bool Dirty
        {
            get
            {
                return this.dirty;
            }
            set
            {
                this.dirty = value;
            }
        }

        public BendFlangeInfo GetTitle()
        {
            return this.title;
        }

        public void SetTitle(BendFlangeInfo value)
        {
            this.title = value;
        }

        public BendParameters GetExport()
        {
            return this.export;
        }

        public void SetExport(BendParameters value)
        {
            this.export = value;
        }

        // The edit command's names: the post's connector part is the title group, its bend the export
        // group (as FrameNames' D()/d() read them), the post's placement the layout (the manipulator sets a post's side,
        // angle and width on the same layout).
        public BendFlangeInfo GetConnector() => GetTitle();

        public void SetConnector(BendFlangeInfo value) => SetTitle(value);

        public BendParameters GetBend() => GetExport();

        public void SetBend(BendParameters value) => SetExport(value);

        public LinearDimension GetPlacement() => GetLayout();

        // The manipulator's names of the same (it reads a post's frame as the view settings' layout): the placement as its
        // parameters, the bend (export group) as its bend parameters.
        public LinearDimension GetParameters() => GetLayout();

        public BendParameters GetBendParameters() => GetExport();

        /// <summary>
        /// Each group takes the matching group of other. For the chart, layout and index groups,
        /// only the fields whose Set flags are true on other are copied.
        /// </summary>
        internal void CopyFrom(Frame other)
        {
            this.general.CopyFrom(other.GetGeneral());
            this.axis.CopyFrom(other.GetAxis());
            this.chart.CopyFrom(other.GetChart());
            this.layout.CopyFrom(other.GetLayout());
            this.index.CopyFrom(other.GetIndex());
            this.title.ApplyOverrides(other.GetTitle());
            this.export.CopyEnabledFrom(other.GetExport());
        }

        /// <summary>
        /// For the chart, layout and index groups, reset true sets every flag, and reset false
        /// clears the flags for values that differ from other's.
        /// </summary>
        internal void MarkChanges(Frame other, bool reset)
        {
            this.general.MarkChanges(other.GetGeneral(), reset);
            this.axis.CopyFrom(other.GetAxis(), reset);
            this.chart.MarkChanges(other.GetChart(), reset);
            this.layout.MarkChanges(other.GetLayout(), reset);
            this.index.MarkChanges(other.GetIndex(), reset);
            this.title.MarkDifferences(other.GetTitle(), reset);
            this.export.MarkDifferencesFrom(other.GetExport(), reset);
        }
    }
}

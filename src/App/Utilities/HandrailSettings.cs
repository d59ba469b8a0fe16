/*
 * Keeps the editable settings of a handrail: five lengths held as Parameter objects, a frame grid,
 * a profile payload, and a pole count derived from the lengths. Setting the total length, either
 * offset or the pitch recomputes the count, and loading, copying and resetting recompute it once
 * at the end. GetChanges folds the differences between two instances into an Options flag set.
 * SaveToXml and LoadFromXml use the same element names and invariant-culture numbers, and the
 * count is never stored but rebuilt after each load.
 */
using TFlex.Model;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Xml;
using Stairs.Resources;
using Stairs.Favorites;

namespace App.Utilities
{
	[System.Reflection.Obfuscation(Exclude=false)]
	public class HandrailSettings 
	{
		#region Private Fields

		/// <summary>
		/// The setters of the total length, both offsets and the pitch feed RecalculatePoleCount;
		/// the secondary length takes no part in the count.
		/// </summary>
		private Parameter			_totalLength		  ;
		private Parameter			_secondaryLength	  ;
		private GridVariables     _frameSettings      ;
		private FavoritePayload  _profileSettings      ;

		private Parameter			_startOffset	  ;
		private Parameter			_endOffset		  ;

		private Parameter			_pitch		  ;
		/// <summary>
		/// A value written through PoleCount holds only until one of those four lengths is set
		/// again or the settings are loaded, copied or reset.
		/// </summary>
		private int					_poleCount		  ;

		/// <summary>
		/// Stays 0 in the shown code; SaveToXml writes it as an attribute and LoadFromXml compares
		/// the stored attribute against it.
		/// </summary>
		private int					_version;
		/// <summary>
		/// Apart from its own setter, only LoadFromXml sets this (on a version mismatch) and only
		/// ResetDefaults clears it.
		/// </summary>
		private bool				_isChanged;

		#endregion

		#region Public Properties

		public Parameter TotalLength
		{
			get { return _totalLength; }
			set { _totalLength = value; this.RecalculatePoleCount(); }
		}

		public Parameter SecondaryLength
		{
			get { return _secondaryLength; }
			set { _secondaryLength = value; }
		}

		public GridVariables FrameSettings
		{
			get { return _frameSettings; }
			set { _frameSettings = value; }
		}

		public FavoritePayload ProfileSettings
		{
			get { return _profileSettings; }
			set { _profileSettings = value; }
		}

		public bool IsChanged
		{
			get { return _isChanged; }
			set { _isChanged = value; }
		}

		/// <summary>
		/// Количество стоек
		/// </summary>
		public int PoleCount
		{
			get { return _poleCount; }
			set { _poleCount = value; }
		}

		public Parameter StartOffset
		{
			get { return _startOffset; }
			set { _startOffset = value; this.RecalculatePoleCount(); }
		}

		public Parameter EndOffset
		{
			get { return _endOffset; }
			set { _endOffset = value; this.RecalculatePoleCount(); }
		}

		/// <summary>
		/// Шаг стоек
		/// </summary>
		public Parameter Pitch
		{
			get { return _pitch; }
			set { _pitch = value; this.RecalculatePoleCount(); }
		}

		#endregion

		#region Constructor

		public HandrailSettings()
		{
			// ResetDefaults creates the grid and payload objects that CopyFrom and LoadFromXml
			// later fill in place, so those methods rely on a constructed instance.
			this.ResetDefaults();
		}

		public void ResetDefaults()
		{
			_frameSettings = new GridVariables();
			_profileSettings  = new FavoritePayload();

            _totalLength = new Parameter(1200.0);
			_secondaryLength = new Parameter(1000.0);
			_startOffset   = new Parameter(180.0);
			_endOffset  = new Parameter(180.0);
			_pitch  = new Parameter(420.0);

			_poleCount  = 3;

			// This replaces the 3 above with the count derived from the defaults: 1200 − (180 +
			// 180) = 840, and 840 / 420 = 2, so the count becomes 2.
			RecalculatePoleCount();
			_isChanged = false;
			_version = 0;
		}

		#endregion

		#region Public Functions

		public void RecalculatePoleCount()
		{
			double length = global::App.Controls.ParameterExtensions.GetDoubleValue(_totalLength) - (global::App.Controls.ParameterExtensions.GetDoubleValue(_startOffset) + global::App.Controls.ParameterExtensions.GetDoubleValue(_endOffset));

			// Rounds up so a partial pitch still gets a pole, then enforces at least two poles.
			// Example: a total of 1000 gives 640 / 420 ≈ 1.52, which rounds to 2; a total of 500
			// gives 140 / 420 ≈ 0.33, which rounds to 1 and is raised to 2.
			_poleCount = (int)Math.Ceiling(length / global::App.Controls.ParameterExtensions.GetDoubleValue(_pitch));
			if(_poleCount < 2)
				_poleCount = 2;
		}

		internal void CopyFrom(HandrailSettings other)
		{
			// Grid and profile are filled in place through their own CopyFrom, and each Parameter
			// field is replaced by a Clone of the other's. Version and the changed flag are not
			// taken from the other instance, and the count is recomputed rather than copied.
			_frameSettings.CopyFrom(other._frameSettings);
			_totalLength = global::App.Controls.ParameterExtensions.Clone(other._totalLength);
			_secondaryLength = global::App.Controls.ParameterExtensions.Clone(other._secondaryLength);

			_profileSettings.CopyFrom(other._profileSettings);
			_pitch = global::App.Controls.ParameterExtensions.Clone(other._pitch);

			_endOffset = global::App.Controls.ParameterExtensions.Clone(other._endOffset);
			_startOffset = global::App.Controls.ParameterExtensions.Clone(other._startOffset);

			RecalculatePoleCount();
		}

		/// <summary>
		/// Сравнение двух конфигураций лестниц
		/// (для понимания подтипа изменения 
		/// и правильного отображения по нему
		/// соответствующего значка)
		/// </summary>
		public Options GetChanges(HandrailSettings other)
		{
			// Starts empty, ORs in the flags from the grid and profile comparisons, and adds Bit4
			// for any differing length; the derived pole count is not compared.
			Options changes = Options.None;

			changes |= _frameSettings.GetChanges(other._frameSettings);

			// Parameters are compared by their numeric values, so equal values held in different
			// instances do not set Bit4.
			if(global::App.Controls.ParameterExtensions.GetDoubleValue(this._totalLength) != global::App.Controls.ParameterExtensions.GetDoubleValue(other._totalLength))
				changes |= Options.Bit4;
			if(global::App.Controls.ParameterExtensions.GetDoubleValue(this._secondaryLength) != global::App.Controls.ParameterExtensions.GetDoubleValue(other._secondaryLength))
				changes |= Options.Bit4;

			changes |= _profileSettings.HasChanges(other._profileSettings);
			if(global::App.Controls.ParameterExtensions.GetDoubleValue(this._pitch) != global::App.Controls.ParameterExtensions.GetDoubleValue(other._pitch))
				changes |= Options.Bit4;

			if(global::App.Controls.ParameterExtensions.GetDoubleValue(this._endOffset) != global::App.Controls.ParameterExtensions.GetDoubleValue(other._endOffset))
				changes |= Options.Bit4;
			if(global::App.Controls.ParameterExtensions.GetDoubleValue(this._startOffset) != global::App.Controls.ParameterExtensions.GetDoubleValue(other._startOffset))
				changes |= Options.Bit4;

			return changes;
		}

		/// <summary>
		/// Чтение информации о конфигурации лестницы
		/// из Xml элемента моделей
		/// </summary>
		public void LoadFromXml(System.Xml.XmlNode node)
		{
            var strVersion = StringTable.LazyString53();
            try
            {
                // A missing attributes collection or attribute throws here, the exception is
                // swallowed, and the default text is kept.
                strVersion = node.Attributes.GetNamedItem(StringTable.LazyString140()).Value;
            }
            catch { }

			// A mismatch marks the settings as changed; loading never clears the flag.
			if(strVersion != _version.ToString())
				_isChanged = true;

				System.Collections.IEnumerator children = node.ChildNodes.GetEnumerator();

                // Children are matched by element name. Unknown elements are skipped, and a field
                // whose element is absent keeps its current value.
                while (children.MoveNext())
                {
                    System.Xml.XmlNode child = (System.Xml.XmlNode)children.Current;
                    string name = child.Name;

                    // Numeric elements are parsed with NumberStyles.Any and invariant culture to
                    // match the text SaveToXml writes; text that does not parse throws out of this
                    // method.
                    if (name == StringTable.LazyString453())
                        _frameSettings.ReadXml(child);
                    else if (name == StringTable.LazyString153())
                        _profileSettings.ReadXml(child);
                    else if (name == StringTable.LazyString455())
                        _totalLength = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                    else if (name == StringTable.LazyString457())
                        _secondaryLength = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                    else if (name == StringTable.LazyString458())
                        _pitch = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                    else if (name == StringTable.LazyString454())
                        _pitch = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                    else if (name == StringTable.LazyString456())
                        _endOffset = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                    else if (name == StringTable.LazyString459())
                        _startOffset = new Parameter(double.Parse(child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                }

                // Runs after all children are read, so the count reflects the loaded lengths.
                RecalculatePoleCount();
		}

		/// <summary>
		/// Запись данных о конфигурации лестницы
		/// </summary>
		public void SaveToXml(System.Xml.XmlNode parent, string suffix = "")
		{	
			// The element name is a fixed name plus the optional suffix, so blocks under one
			// parent can differ by suffix. The parent must belong to a document so OwnerDocument
			// can create the nodes.
			System.Xml.XmlNode element		= parent.OwnerDocument.CreateElement(StringTable.LazyString460() + suffix);

			System.Xml.XmlAttribute versionAttribute	= parent.OwnerDocument.CreateAttribute(StringTable.LazyString140());
			// LoadFromXml compares this text with _version.ToString().
			versionAttribute.InnerText = _version.ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.Attributes.Append(versionAttribute);

			this._frameSettings.WriteXml(element, StringTable.LazyString53());
			this._profileSettings.WriteXml(element, StringTable.LazyString53());

			System.Xml.XmlNode totalLengthNode = parent.OwnerDocument.CreateElement(StringTable.LazyString455());
            // Each length is written as invariant-culture text in its own child element, under the
            // names LoadFromXml matches.
            totalLengthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(_totalLength).ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.AppendChild(totalLengthNode);
            
			System.Xml.XmlNode secondaryLengthNode = parent.OwnerDocument.CreateElement(StringTable.LazyString457());
            secondaryLengthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(_secondaryLength).ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.AppendChild(secondaryLengthNode);

			System.Xml.XmlNode pitchNode = parent.OwnerDocument.CreateElement(StringTable.LazyString458());
			pitchNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(_pitch).ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.AppendChild(pitchNode);

			System.Xml.XmlNode endOffsetNode = parent.OwnerDocument.CreateElement(StringTable.LazyString456());
            endOffsetNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(_endOffset).ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.AppendChild(endOffsetNode);

			System.Xml.XmlNode startOffsetNode = parent.OwnerDocument.CreateElement(StringTable.LazyString459());
            startOffsetNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(_startOffset).ToString(System.Globalization.CultureInfo.InvariantCulture);
			element.AppendChild(startOffsetNode);

			parent.AppendChild(element);
		}

		#endregion

		// The names the spiral stair's builder writes these under; its fragment reader reads the same keys back into
		// the members named here (266 .. 273, and the grid and binding of suffix 268).
		public Parameter Height => TotalLength;

		public Parameter Width => SecondaryLength;

		/// <summary>
		/// Exposes the derived pole count, not a stored setting.
		/// </summary>
		public int Count => PoleCount;

		public Parameter Depth => Pitch;

		public Parameter Spacing => EndOffset;

		public Parameter Margin => StartOffset;

		public GridVariables Grid => FrameSettings;

		public FavoritePayload Binding => ProfileSettings;
	}
}

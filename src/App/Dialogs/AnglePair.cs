using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Localization2;

namespace App.Dialogs
{
	/// <summary>
	/// Angle-Klasse mit Schnittrichtung und Richtung
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Angle: {CutAngle} Rot: {RotAngle}")]
	public class AnglePair
	{
		/// <summary>
		/// Winkel der Schnittrichtung, in Grad
		/// </summary>
		double _CutAngle = 0;

		/// <summary>
		/// Winkel der Richtung, in Grad
		/// </summary>
		double _RotAngle = 0;

		public double CutAngle
		{
			get
			{
				return this._CutAngle;
			}
			set
			{
				this._CutAngle = value;
			}
		}

		public double RotAngle
		{
			get
			{
				return this._RotAngle;
			}
			set
			{
				this._RotAngle = value;
			}
		}

		/// <summary>
		/// Konvertiert Angle in String
		/// </summary>
		public override string ToString()
		{
			// Writes both angles with the invariant culture, so the text does not depend on the
			// current culture.
			return ResourceStrings.aDy() + this.CutAngle.ToString(CultureInfo.InvariantCulture) + ResourceStrings.aDg() + this.RotAngle.ToString(CultureInfo.InvariantCulture) + ResourceStrings.aDZ();
		}

		/// <summary>
		/// Statische Methode zur String-Konvertierung eines Arrays
		/// </summary>
		public static string SerializeAll(AnglePair[] _InString)
		{
			string _Out = ResourceStrings.aDy();
            for (int _Index = 0; _Index < _InString.Length; _Index++)
            {
                // The separator goes only between entries, so an empty array yields just the
                // opening and closing markers.
                if (_Index > 0)
                {
                    _Out += ResourceStrings.yj();
                }
                _Out += _InString[_Index].ToString();
            }
			return _Out + ResourceStrings.aDZ();
		}

		/// <summary>
		/// Statische Methode zur Konvertierung von Strings in Angle-Objekte
		/// </summary>
		static AnglePair ParseSingle(string _InString)
		{
			AnglePair _Out = null;
			if ((_InString.StartsWith(ResourceStrings.aDy())) && (_InString.EndsWith(ResourceStrings.aDZ())))
			{
                // Substring(1, Length - 2) assumes the opening and closing markers are each one
                // character long.
                string[] _Values = Regex.Split(_InString.Substring(1, _InString.Length - 2), ResourceStrings.aDg());
				// Anything other than exactly two parts (a missing or extra separator) makes the
				// method return null.
				if (_Values.Length == 2)
				{
					double _Out0 = 0;
					double _Out1 = 0;
					if (double.TryParse(_Values[0], NumberStyles.Float, new CultureInfo(ResourceStrings.yD()), out _Out0) && (double.TryParse(_Values[1], NumberStyles.Float, new CultureInfo(ResourceStrings.yD()), out _Out1)))
					{
						AnglePair _Obj = new AnglePair();
						_Obj.CutAngle = _Out0;
						_Obj.RotAngle = _Out1;
						_Out = _Obj;
					}
				}
			}
			// Null signals unparsable input; callers must check it.
			return _Out;
		}

		/// <summary>
		/// Statische Methode zur String-Konvertierung von String-Arrays
		/// </summary>
		public static AnglePair[] ParseAll(string _InString)
		{
			List<AnglePair> _Out = new List<AnglePair>();
			// Input without the outer markers yields an empty array, never null.
			if ((_InString.StartsWith(ResourceStrings.aDy())) && (_InString.EndsWith(ResourceStrings.aDZ())))
			{
				string[] _Values = Regex.Split(_InString.Substring(1, _InString.Length - 2), ResourceStrings.aDz());
				if (_Values.Length > 0)
				{
                    foreach (string _Value in _Values)
                    {
                        // Entries that fail to parse are dropped silently, so the result can be
                        // shorter than the number of stored entries.
                        AnglePair _AngValue = ParseSingle(_Value);
                        if (_AngValue != null)
                        {
                            _Out.Add(_AngValue);
                        }
                    }
				}
			}
			return _Out.ToArray();
		}
	}
}

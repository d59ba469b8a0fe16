/*
 * Holds a named variable as name, number, text and expression, apart from any document, and moves
 * it into T-FLEX models. It can create a document variable from itself, optionally refusing a name
 * already in use, or set the same-named variable in a 3D fragment. Static helpers apply a whole
 * list to one fragment, and a two-element object array converts implicitly into an instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

using Localization2;

namespace App.Controls
{
	[DebuggerDisplay("\"{Name}\" - {this.ToString()}")]
	public class VariableData : ISerializable
	{
		private string _Name;
		private double _Value;
		private string _TextValue;
		private string _Expression;

		#region Accessors

		public string Name
		{
			get
			{
				return _Name;
			}
			// A null or empty name becomes the resource default name; the constructors write the
			// field directly and bypass this.
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					_Name = value;
				}
				else
				{
					_Name = Localization2.ResourceStrings.DefaultVariableName();
				}
			}
		}

		public string Expression
		{
			get
			{
				return _Expression;
			}
			// Null and empty both end up stored as an empty string.
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					_Expression = value;
				}
				else
				{
					_Expression = string.Empty;
				}
			}
		}

		public double RealValue
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		public string TextValue
		{
			get
			{
				return _TextValue;
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					_TextValue = value;
				}
				else
				{
					_TextValue = string.Empty;
				}
			}
		}

		#endregion

		/// <summary>
		/// конструктор
		/// </summary>
		/// <param name="name"></param>
		/// <param name="expression"></param>
		public VariableData(string name, string expression)
		{
			_TextValue = string.Empty;

			// Fields are assigned directly, so a null or empty name or expression is kept as
			// given.
			_Name = name;
			_Expression = expression;
			_Value = 0.0;
		}

		public VariableData(string name)
		{
			_TextValue = string.Empty;

			_Name = name;
			_Expression = string.Empty;
			_Value = 0.0;
		}

		#region ISerializable

		/// <summary>
		/// конструктор десериализации
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public VariableData(SerializationInfo info, StreamingContext context)
		{
			// Reads the four values under the same resource keys that GetObjectData writes; a
			// missing key makes deserialization fail.
			_Name = info.GetString(Localization2.ResourceStrings.NameKey());
			_Expression = info.GetString(Localization2.ResourceStrings.ExpressionKey());
			_Value = info.GetDouble(Localization2.ResourceStrings.ValueKey());
			_TextValue = info.GetString(Localization2.ResourceStrings.TextValueKey());
		}

		#endregion

		public VariableData Clone ()
		{
			// The name and expression are copied as they are, null included.
			VariableData result = new VariableData(this.Name);
			result._Expression = this.Expression;
			result._Value = _Value;
			// Number and text are copied too, so the clone matches the source in all four fields.
			result._TextValue = String.Copy(_TextValue);

			return result;
		}

		#region ISerializable

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(Localization2.ResourceStrings.NameKey(), _Name);
			info.AddValue(Localization2.ResourceStrings.ExpressionKey(), _Expression);
			info.AddValue(Localization2.ResourceStrings.ValueKey(), _Value);
			info.AddValue(Localization2.ResourceStrings.TextValueKey(), _TextValue);
		}

		#endregion

		#region replace fot TFlex.Variable object

		/// <summary>
		/// Общий метод создания(замещения) переменной
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		private TFlex.Model.Variable ExchangeVariable(TFlex.Model.Document document)
		{
			// Each call constructs a new Variable in the document from all four values; no check
			// for an existing name happens here.
			TFlex.Model.Variable variable = new TFlex.Model.Variable(document)
			{
				RealValue = _Value,
				Name = _Name,
				Expression = _Expression,
				TextValue = _TextValue
			};

			return variable;
		}

		/// <summary>
		/// Простое замещение переменной
		/// </summary>
		/// <param name="document"></param>
		/// <param name="pack"></param>
		/// <param name="actionName"></param>
		/// <returns></returns>
		public TFlex.Model.Variable AddVariable(TFlex.Model.Document document, bool pack = false, string actionName = "")
		{
			// A null document returns null. Only when pack is set and an action name is given is
			// the creation bracketed by BeginChanges and EndChanges as one named change.
			if (document != null)
			{
				if (pack && !string.IsNullOrEmpty(actionName))
				{
					document.BeginChanges(actionName);
				}
				TFlex.Model.Variable variable = ExchangeVariable(document);
				if (pack && !string.IsNullOrEmpty(actionName))
				{
					document.EndChanges();
				}
				return variable;
			}
			return null;
		}

		/// <summary>
		/// Создание переменной, если ее не существует
		/// </summary>
		/// <param name="document"></param>
		/// <param name="pack"></param>
		/// <param name="actionName"></param>
		/// <returns></returns>
		public TFlex.Model.Variable AddUniqueVariable(TFlex.Model.Document document, bool pack = false, string actionName = "")
		{
			if (document != null)
			{
				// Names are compared with ==, so the match is exact and case-sensitive; a match
				// throws DuplicateVariableException before anything is created.
				TFlex.Model.Variable[] variables = System.Linq.Enumerable.ToArray(document.GetVariables());

				bool find = false;
				foreach (var item in variables)
				{
					if (item.Name == _Name)
					{
						find = true;
						break;
					}
				}

				if (!find)
				{
					if (pack && !string.IsNullOrEmpty(actionName))
					{
						document.BeginChanges(actionName);
					}
					TFlex.Model.Variable variable = ExchangeVariable(document);
					if (pack && !string.IsNullOrEmpty(actionName))
					{
						document.EndChanges();
					}
					return variable;
				}
				else
				{
					// переменная с таким именем уже есть
					throw new DuplicateVariableException();
				}
			}
			return null;
		}

		public class DuplicateVariableException : System.Exception
		{
			public override string Message
			{
				get
				{
					return exMessage;
				}
			}
			private string exMessage = Localization2.ResourceStrings.CachedText004();

			/// <summary>
			/// The constructor overwrites the field initializer's text, so Message returns the
			/// LookupString4381 resource.
			/// </summary>
			public DuplicateVariableException() : base()
			{
				exMessage = Localization2.ResourceStrings.LookupString4381();
			}
		}
		#endregion

		#region replace for TFlex.FragmentVariable object

		/// <summary>
		/// Замещение переменной во фрагменте
		/// </summary>
		/// <param name="fragment"></param>
		/// <param name="document"></param>
		/// <param name="pack"></param>
		/// <param name="actionName"></param>
		/// <returns></returns>
		public TFlex.Model.FragmentVariableValue ApplyToFragment(TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document, bool pack = false, string actionName = "")
		{
			if (document != null)
			{
				// If this first lookup finds no variable of this name, the method returns null and
				// the fragment is left untouched.
				TFlex.Model.FragmentVariableValue fragmentVariable = fragment.GetVariableValue(_Name, false, true);

				if (fragmentVariable != null)
				{
					// Returns early when nothing would change. If this has an expression and the
					// fragment's value is bound to a variable, only an equal expression counts;
					// otherwise text variables compare text and others compare numbers within
					// 1e-5, e.g. 2.0 against 2.000004 counts as equal.
					if (!String.IsNullOrEmpty(_Expression) && fragmentVariable.RealValue.Variable != null)
					{
						if (fragmentVariable.RealValue.Variable.Expression == _Expression)
						{
							return fragmentVariable;
						}
					}
					else
					{
						if (fragmentVariable.IsText)
						{
							if (_TextValue != null)
							{
								if (fragmentVariable.TextValue == _TextValue)
								{
									return fragmentVariable;
								}
							}
						}
						else
						{
							if (Math.Abs(fragmentVariable.RealValue.Value - _Value) < 0.00001)
							{
								return fragmentVariable; 
							}
						}
					}

					if (pack && !String.IsNullOrEmpty(actionName))
						document.BeginChanges(actionName);

					// The second lookup passes true where the first passed false; its result is
					// the one written to and returned.
					fragmentVariable = fragment.GetVariableValue(_Name, true, true);
					if (fragmentVariable != null)
					{
						if (!String.IsNullOrEmpty(_Expression))
						{
							// A non-empty expression always takes precedence: it becomes a new
							// document variable named by the CachedText004 resource, wrapped in a
							// Parameter, even for a text fragment variable.
							fragmentVariable.RealValue = new TFlex.Model.Parameter(new TFlex.Model.Variable(document, Localization2.ResourceStrings.CachedText004(), _Expression));
						}
						else
						{
							if (fragmentVariable.IsText)
							{
								if (_TextValue != null)
								{
									fragmentVariable.TextValue = _TextValue;
								}
							}
							else
							{
								fragmentVariable.RealValue = new TFlex.Model.Parameter(_Value);
							}
						}
					}

					// EndChanges runs under the same condition as BeginChanges, keeping the pair
					// balanced.
					if (pack && !String.IsNullOrEmpty(actionName))
						document.EndChanges();

					return fragmentVariable;
				}
				else
					return null;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Prefers the expression, then non-empty text, then the number, so a variable with both
		/// expression and value shows only the expression.
		/// </summary>
		public override string ToString()
		{
			if (!String.IsNullOrEmpty(_Expression))
				return _Expression;
			else
				if (!String.IsNullOrEmpty(_TextValue))
					return _TextValue;
				else
					return _Value.ToString();
		}

		/// <summary>
		/// Only exactly two elements, name then value, give an instance; other lengths yield null.
		/// A string value sets the text, an int, float or double sets the number, and any other
		/// type leaves only the name set. E.g. { "L", 5 } gives Name "L" and RealValue 5.0.
		/// </summary>
		public static implicit operator VariableData(object[] vs)
		{
			VariableData result = null;
			if (vs.Length == 2)
			{
				result = new VariableData(vs[0].ToString());
				System.Type t = vs[1].GetType();

				if (t == typeof(string))
				{
					result._TextValue = vs[1].ToString();
				}
				else if (t == typeof(int) || t == typeof(float) || t == typeof(double))
				{
					result._Value = Convert.ToDouble(vs[1]);
				}
			}

			return result;
		}

		// массовая замена переменных
		public static void ApplyAll(TFlex.Model.Document document, TFlex.Model.Model3D.Fragment3D fragment, List<VariableData> variables)
		{
			if (document != null && fragment != null)
			{
				// Each item is applied in list order with pack false, so no change bracket is
				// opened despite the action name; a null document or fragment skips them all.
				variables.ForEach(v => v.ApplyToFragment(fragment, document, false, Localization2.ResourceStrings.CachedText004()));
			}
		}

		// заменяет значения переменных во фрагменте из глобального списка переменных
		public static void UpdateFragmentVariables(TFlex.Model.Model3D.Fragment3D fragment, List<VariableData> variables)
		{
			// Fragment variables take the first list item with the exact same name: real ones get
			// its number as a new Parameter, all others its text. Fragment variables missing from
			// the list keep their values.
			foreach (var fragVar in fragment.GetVariables())
			{
				var replacer = variables.Find(x => x.Name == fragVar.Name);
				if (replacer != null)
				{
					if (fragVar.IsReal)
					{
						fragVar.RealValue = new TFlex.Model.Parameter(replacer.RealValue);
					}
					else
					{
						fragVar.TextValue = replacer.TextValue;
					}
				}
			}
		}
	}
}

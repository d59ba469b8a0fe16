/*
 * Pairs an optional TFlex parameter with an optional model object so either or both travel as one
 * value. Implicit conversions wrap a bare Parameter or ModelObject into a binding and unwrap a
 * binding back, with a null binding unwrapping to null. ToString builds display text from
 * whichever parts are set, using separators from the resource strings.
 */
using a;
using Localization2;

using System;

using TFlex.Model;

namespace App.Controls
{
	public class ParameterBinding
	{

		#region members

		/// <summary>
		/// variable for size
		/// </summary>
		private TFlex.Model.Parameter _variable;

		/// <summary>
		/// modelObject variable
		/// </summary>
		private TFlex.Model.ModelObject _modelObject;

		#endregion

		#region Accessors

		public TFlex.Model.Parameter Parameter
		{
			get
			{
				return this._variable;
			}
			set
			{
				this._variable = value;
			}
		}

		public TFlex.Model.ModelObject ModelObject
		{
			get
			{
				return this._modelObject;
			}
			set
			{
				this._modelObject = value;
			}
		}
		#endregion

		#region constructors

		public ParameterBinding(TFlex.Model.Parameter param)
		{
			this.Parameter = param;
			this.ModelObject = null;
		}

		public ParameterBinding(TFlex.Model.ModelObject modelObject)
		{
			this.Parameter = null;
			this.ModelObject = modelObject;
		}

		public ParameterBinding(TFlex.Model.Parameter parameter, TFlex.Model.ModelObject modelObject)
		{
			this.Parameter = parameter;
			this.ModelObject = modelObject;
		}

		#endregion

		#region cast operators

		public static implicit operator ParameterBinding(TFlex.Model.Parameter param)
		{
			return new ParameterBinding(param);
		}

		public static implicit operator ParameterBinding(TFlex.Model.ModelObject modelObject)
		{
			return new ParameterBinding(modelObject);
		}

		public static implicit operator TFlex.Model.Parameter(ParameterBinding variable)
		{
			// Casting to object keeps the null test a plain reference check.
			if ((object)variable == null)
			{
				return null;
			}
			else
			{
				return variable.Parameter;
			}
		}

		public static implicit operator TFlex.Model.ModelObject(ParameterBinding variable)
		{
			if ((object)variable == null)
			{
				return null;
			}
			else
			{
				return variable.ModelObject;
			}
		}

		#endregion

		/// <summary>
		/// With a model object, the text is the resource prefix, the object's display name and, if
		/// a parameter is also set, a separator and its value. Without one the prefix is dropped: a
		/// parameter without a variable shows its value, a named variable shows name and
		/// expression, and an unnamed one shows expression and value. With neither part set, only
		/// the prefix is returned.
		/// </summary>
		public override string ToString()
		{
			string str = Localization2.ResourceStrings.CachedText004();
			if (this.ModelObject != null)
			{
				str += this.ModelObject.DisplayName;
				if (this.Parameter != null)
				{
					// In each numeric value the ValueDelimiter text is replaced by ValueAssignment
					// after default ToString formatting.
					str += Localization2.ResourceStrings.ExpressionValueSeparator() + this.Parameter.GetDoubleValue().ToString().Replace(Localization2.ResourceStrings.ValueDelimiter(), Localization2.ResourceStrings.ValueAssignment());
				}
			}
			else
			{
				if (this.Parameter != null)
				{
					if (this.Parameter.Variable == null)
					{
						str = this.Parameter.GetDoubleValue().ToString().Replace(Localization2.ResourceStrings.ValueDelimiter(), Localization2.ResourceStrings.ValueAssignment());
					}
					else
					{
						if (!string.IsNullOrEmpty(this.Parameter.Variable.Name))
							str = this.Parameter.Variable.Name + Localization2.ResourceStrings.NameExpressionSeparator() + this.Parameter.Variable.Expression;
						else
							str = this.Parameter.Variable.Expression + Localization2.ResourceStrings.ExpressionValueSeparator() + this.Parameter.GetDoubleValue().ToString().Replace(Localization2.ResourceStrings.ValueDelimiter(), Localization2.ResourceStrings.ValueAssignment());
					}
				}
			}
			return str;
		}
	}
}

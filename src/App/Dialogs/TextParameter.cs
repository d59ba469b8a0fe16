/*
 * Holds a text value that comes either from a plain string or from a T-FLEX model Variable. When
 * it comes from a Variable, that variable's TextValue is copied at construction. Implicit
 * conversions let strings and variables be used where a TextParameter is expected, and turn an
 * instance back into its text. Equality compares only the text, so an instance backed by a
 * variable and a plain one with the same text are equal.
 */
using System;
using TFlex.Model;

namespace App.Dialogs
{
  /// <summary>
  ///   Тип.
  /// </summary>
  public class TextParameter
  {
    /// <summary>
    ///   Переменная.
    /// </summary>
    private Variable variable = null;

    /// <summary>
    ///   Это параметр?
    /// </summary>
    public bool HasVariable()
    {
      if (variable != null)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    ///   Переменная.
    /// </summary>
    public Variable GetVariable()
    {
      return variable;
    }

    /// <summary>
    ///   Текст.
    /// </summary>
    public string GetText()
    {
      return text;
    }

    public static implicit operator TextParameter(string value)
    {
      return new TextParameter(value);
    }

    public static implicit operator string(TextParameter value)
    {
      return value.ToString();
    }

    public static implicit operator TextParameter(Variable value)
    {
      return new TextParameter(value);
    }

    /// <summary>
    /// This default text from the resources applies only until a constructor assigns its own value.
    /// </summary>
    private string text = Localization2.ResourceStrings.CachedText004();

    public TextParameter(string value)
    {
      text = value;
    }

    public TextParameter(Variable value)
    {
      variable = value;
      // TextValue is read once here, and the text field is not refreshed afterwards, so later
      // changes to the variable do not show in GetText or ToString.
      text = value.TextValue;
    }

    public override string ToString()
    {
      return text;
    }

    public static bool operator ==(TextParameter left, TextParameter right)
    {
      bool isANull = (((object)left) == null);
      bool isBNull = (((object)right) == null);

      if (isANull != isBNull)
      {
        return false;
      }

      if (isANull && isBNull)
      {
        return true;
      }

      bool result = true;

      // string.Equals(string) is an ordinal, case-sensitive comparison.
      if (!left.text.Equals(right.text))
      {
        result = false;
      }

      return result;
    }

    public static bool operator !=(TextParameter left, TextParameter right)
    {
      return !(left == right);
    }

    public override bool Equals(object obj)
    {
      return (obj is TextParameter other) && (this == other);
    }
  }
}

/*
 * Wraps a T-FLEX model parameter so that it can be built from a bool or from a Variable and read
 * back as a bool, with value-based equality. A bool is stored as the number 1 or 0. Two instances
 * are equal when their integer values, numeric values and bound variable all match.
 */
namespace App.Dialogs
{
  /// <summary>
  ///   Bool
  /// </summary>
  public class ParameterValue : TFlex.Model.Parameter
  {
    public static implicit operator ParameterValue(bool value)
    {
      return new ParameterValue(value);
    }

    /// <summary>
    /// Reading the wrapper as a bool is delegated to ParameterExtensions.IsAtLeastOne.
    /// </summary>
    public static implicit operator bool(ParameterValue value)
    {
      return App.Controls.ParameterExtensions.IsAtLeastOne(value);
    }

    public static implicit operator ParameterValue(TFlex.Model.Variable variable)
    {
      return new ParameterValue(variable);
    }

    /// <summary>
    /// true becomes 1 and false becomes 0, so the numeric parameter mirrors the flag.
    /// </summary>
    public ParameterValue(bool value) : base(value ? 1 : 0) { }

    public ParameterValue(TFlex.Model.Variable variable) : base(variable) { }

    public static bool operator ==(ParameterValue left, ParameterValue right)
    {
      // Casting to object checks references directly instead of calling this operator again.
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

      // The variable is compared by reference, so two parameters bound to different Variable
      // objects differ even when their values match.
      if
      (
        (left.IntValue != right.IntValue) ||
        (left.Value != right.Value) ||
        (((object)(left.Variable)) != ((object)right.Variable))
      )
      {
        result = false;
      }

      return result;
    }

    public static bool operator !=(ParameterValue left, ParameterValue right)
    {
      return !(left == right);
    }

    public override bool Equals(object obj)
    {
      return (obj is ParameterValue other) && (this == other);
    }
  }
}

using System.Collections.Generic;

namespace Dialogs
{
    public class ParameterComparer : IEqualityComparer<TFlex.Model.Parameter>
    {
    public bool Equals(TFlex.Model.Parameter param1, TFlex.Model.Parameter param2)
    {
    bool flag = ((param1 == null));
    bool flag2 = ((param2 == null));
    // Not equal.
    if (flag != flag2)
    return false;
    if (flag && flag2)
    return true;
    bool equally = true;
    if(param1 != null && param2 != null)
    {
    // The parameters are equal only if Value, IntValue and Variable all match. Two nulls count as
    // equal, and one null against a non-null counts as unequal.
    if (param1.Value != param2.Value)
    equally = false;
    if (param1.IntValue != param2.IntValue)
    equally = false;
    if(param1.Variable != param2.Variable)
    equally = false;
    }
    return equally;
    }
    public int GetHashCode(TFlex.Model.Parameter p)
    {
    // This mixes the same three members that Equals compares, so equal parameters get equal hashes. It
    // is unchecked arithmetic, so overflow wraps around.
    int hCode = unchecked(668592777 * -1521134295) + p.Value.GetHashCode();
    hCode = hCode * -1521134295 + p.IntValue.GetHashCode();
    hCode = hCode * -1521134295 + ((System.Object) p.Variable).GetHashCode();
    return hCode;
    }
    }
}

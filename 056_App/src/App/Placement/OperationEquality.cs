using a;
using Dialogs;
using Fragments;
using System;

namespace App.Placement
{
    public static class OperationEquality
    {
        /// <summary>
        /// Сравнивает два набора параметров. Возвращает true, если они совпадают.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool AreOperationsEqual(this ParameterSet left, ParameterSet right)
        {

            // Two sets are treated as equal unless both sections are Forward and a difference is
            // found, so pairs of any other side kind always compare equal.
            var result = true;

            if (left.Section.Type.Side == SideKind.Forward &&
                right.Section.Type.Side == SideKind.Forward)
            {
                // The scalar fields and whole values are compared first; the per-item loops below
                // run only when all of these match.
                if (left.Section.Amount != right.Section.Amount)
                    result = false;
                else if (left.Section.Length != right.Section.Length)
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.CutLength, right.Section.CutLength))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.Material, right.Section.Material))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.Unit, right.Section.Unit))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.ProfileName, right.Section.ProfileName))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.ProfileType, right.Section.ProfileType))
                    result = false;
                else
                {
                    if (result == true)
                    {
                        // The loop bound comes from the left side only, so the right item list
                        // must hold at least as many entries as the left.
                        for (int i = 0; i < ParameterUtil.Length(left.Section.CutLength); i++)
                        {
                            if (!ParameterUtil.Equals(left.Section.CutLengthItems[i], right.Section.CutLengthItems[i]))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    if (result == true)
                    {
                        // Material items are checked only when every cut-length item has matched.
                        for (int i = 0; i < ParameterUtil.Length(left.Section.Material); i++)
                        {
                            if (!ParameterUtil.Equals(left.Section.MaterialItems[i], right.Section.MaterialItems[i]))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}

/*
 * Extension method that decides whether two ParameterSet values describe the same section. It
 * compares them only when both sets have inner settings in SideKind.Forward mode, and otherwise
 * returns true without further checks. In the compared case it checks the scalar fields first and
 * only then walks the primary and secondary value lists.
 */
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

            var result = true;

            // Sets whose inner modes are not both Forward are reported equal, since result starts
            // true and nothing below runs.
            if (left.Section.GetInnerSettings().GetMode() == SideKind.Forward &&
                right.Section.GetInnerSettings().GetMode() == SideKind.Forward)
            {
                // Each else-if stops at the first scalar difference; Columns and Rows are compared
                // here before they serve as loop bounds below.
                if (left.Section.GetKind() != right.Section.GetKind())
                    result = false;
                else if (left.Section.GetMode() != right.Section.GetMode())
                    result = false;
                else if (!ParameterUtil.AreEqual(left.Section.GetColumns(), right.Section.GetColumns()))
                    result = false;
                else if (!ParameterUtil.AreEqual(left.Section.GetRows(), right.Section.GetRows()))
                    result = false;
                else if (!ParameterUtil.AreEqual(left.Section.GetLayers(), right.Section.GetLayers()))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.GetAlignment(), right.Section.GetAlignment()))
                    result = false;
                else if (!ParameterUtil.Equals(left.Section.GetSecondAlignment(), right.Section.GetSecondAlignment()))
                    result = false;
                else
                {
                    if (result == true)
                    {
                        // The bound comes from the left Columns only, which is sound because both
                        // Columns already compared equal; e.g. Columns 3 compares indices 0, 1 and
                        // 2 and stops at the first mismatch.
                        for (int i = 0; i < ParameterUtil.ToInteger(left.Section.GetColumns()); i++)
                        {
                            if (!ParameterUtil.AreEqual(left.Section.GetPrimaryValues()[i], right.Section.GetPrimaryValues()[i]))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    if (result == true)
                    {
                        // Secondary values are checked only when every primary value has matched.
                        for (int i = 0; i < ParameterUtil.ToInteger(left.Section.GetRows()); i++)
                        {
                            if (!ParameterUtil.AreEqual(left.Section.GetSecondaryValues()[i], right.Section.GetSecondaryValues()[i]))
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

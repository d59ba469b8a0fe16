/*
 * Builds parameter sets from a fixed positional layout. Create assigns its nine arguments to the
 * builder's slots in order and supplies the CX slot itself. CreateAlternating and CreateMirrored
 * both reduce to Create by placing their five inputs and zero-valued parameters into different
 * slots, which changes the kind the builder derives.
 */
using Dimensioning;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    /// <summary>
    /// Options
    /// </summary>
    public static class ParameterSets
    {
        /// <summary>
        /// <para> Создает набор параметров </para>
        /// </summary>
        /// <param name="hLeft"></param>
        /// <param name="wLeft"></param>
        /// <param name="cellLeft"></param>
        /// <param name="obvLeft"></param>
        /// <param name="typeLeft"></param>
        /// <param name="hRight"></param>
        /// <param name="wRight"></param>
        /// <param name="cellRight"></param>
        /// <param name="obvRight"></param>
        /// <param name="isSymmetry"></param>
        /// <returns></returns>
        public static IParameterSet Create(Parameter hLeft, Parameter wLeft, Parameter cellLeft, Parameter obvLeft, Parameter typeLeft, Parameter hRight, Parameter wRight, Parameter cellRight, Parameter obvRight, Parameter isSymmetry = null)
        {
            // Each setter recomputes the kind, so the returned kind reflects all four point values
            // only once the last point setter has run.
            ParameterSetBuilder result = new ParameterSetBuilder();
            result.SetPointAX(hLeft);
            result.SetPointAY(wLeft);
            result.SetPointBX(cellLeft);
            result.SetPointBY(obvLeft);
            result.SetPointCY(typeLeft);
            result.SetPointDX(hRight);
            result.SetRadius(wRight);
            result.SetOffset(cellRight);
            result.SetFlagParameter(obvRight);
            
            // When no value is given, CX gets a new Parameter(10).
            if (isSymmetry == null)
            {
                isSymmetry = new Parameter(10);
            }

            result.SetPointCX(isSymmetry);
            return result;
        }

        public static IParameterSet CreateAlternating(Parameter h, Parameter w, Parameter cell, Parameter obv, Parameter price, bool symm = true, Parameter isSymmetry = null)
        {
            if (symm)
            {
                // Example: h=5 and w=3 give AX=5, AY=0, BX=3, BY=0, so the builder takes its first
                // branch, Millimeter or Meter depending on obv.
                return Create(h, new Parameter(0), w, new Parameter(0), cell, new Parameter(0), price, new Parameter(0), obv, isSymmetry);
            }

            // Here h and w move to AY and BY with AX=BX=0, which matches the same first branch
            // from the other side.
            return Create(new Parameter(0), h, new Parameter(0), w, new Parameter(0), cell, new Parameter(0), price, obv, isSymmetry);
        }

        public static IParameterSet CreateMirrored(Parameter h, Parameter w, Parameter cell, Parameter obv, Parameter price, bool symm = true, Parameter isSymmetry = null)
        {
            // All four point slots are filled as h, h, w, w, so positive h and w give Centimeter
            // or Inch. Price lands in the flag slot that UpdateKind tests.
            return Create(h, h, w, w, cell, cell, obv, obv, price, isSymmetry);
        }
    }
}

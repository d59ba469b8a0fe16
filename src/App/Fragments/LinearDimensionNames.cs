using App.Naming;
using App.Text.Railings;
using H;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls LinearDimension's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class LinearDimensionNames
    {
        public static double A(this LinearDimension x) => x.GetWidth();
        public static void A(this LinearDimension x, double p0) => x.SetWidth(p0);
        public static double B(this LinearDimension x) => x.GetHeight();

        /// <summary>The value the offsets are computed up to (ComputeValueWithSettings; B() in ComputeOffsetFromPoint).</summary>
        public static double GetValue(this LinearDimension x) => x.GetHeight();
    }
}

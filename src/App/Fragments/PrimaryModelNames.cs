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
    /// The names the railing code calls PrimaryModel's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class PrimaryModelNames
    {
        public static int A(this PrimaryModel x) => x.GetValue();
        public static void A(this PrimaryModel x, int p0) => x.SetValue(p0);
    }
}

using App.Fragments;
using App.Naming;
using App.Text.Railings;
using Gui;
using H;
using J;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;

using ParameterDialogs;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ViewSettings's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ViewSettingsNames
    {
        public static Frame F(this ViewSettings x) => x.GetFrame();
        public static SeriesOptions f(this ViewSettings x) => x.GetLabel();
        public static Tint G(this ViewSettings x) => x.GetTint();
        public static BendDescriptor k(this ViewSettings x) => x.GetLegend();
    }
}

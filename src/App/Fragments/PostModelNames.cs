using App.Fragments;
using KICORE = App.Text.Railings.StringTable;
using System.Linq;
using System.Xml;
using System;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex;

using ParameterDialogs;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls PostModel's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class PostModelNames
    {
        public static FragmentBuilder A(this PostModel x) => x.Core();
        public static ConnectorFragmentBuilder B(this PostModel x) => x.Markers();
        /// <summary>The manipulator's per-segment update once the neighbours' links are filled: the settings shared again (Bind:
        /// the frame takes the core settings anew).</summary>
        public static void f(this PostModel x) => x.Bind();
    }
}

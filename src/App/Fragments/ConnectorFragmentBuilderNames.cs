using AngleHelper = Gui.AngleHelper;
using App.Naming;
using App.Text.Railings;
using BendKind = Gui.BendKind;
using E;
using G;
using H;
using I;
using J;
using Options = ParameterDialogs.Options;
using ParameterDialogs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using System.Xml;
using System;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex;
using VectorMath = App.Config.VectorMath;
using a;
using e;
using i;
using j;
using BuildContext = App.Naming.BuildContext;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ConnectorFragmentBuilder's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ConnectorFragmentBuilderNames
    {
        public static PostSettings A(this ConnectorFragmentBuilder x) => x.GetParameters();
    }
}

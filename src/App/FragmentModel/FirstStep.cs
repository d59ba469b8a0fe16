/*
 * A disposable conversion host that also maps a Fragment3D to its ModelObjectInfo context.
 */
using a;
using ModelObjectInfo = Status.SteelSection;
using System;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal interface FirstStep : IConversionHost, IDisposable
    {
        ModelObjectInfo GetContext(Fragment3D fragment);
    }
}

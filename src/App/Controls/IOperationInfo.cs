/*
 * Declares contracts only, with no behavior or shared state: two enums for load and export
 * options, IOperationInfo for reading an operation's display and layout values, IFileLoader, and
 * IVersion. Every IOperationInfo member except SetKeyText and Insert3D only reads a value.
 * IVersion extends IComparable and IEquatable of itself, so versions can be sorted and tested for
 * equality without a separate comparer.
 */
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace App.Controls
{
    /// <summary>
    /// Fast is 0, so default(LoadMode) and any unset field of this type mean Fast.
    /// </summary>
    public enum LoadMode
    {
        Fast,
        Safe,
    }

    public interface IOperationInfo
    {
        [System.Runtime.CompilerServices.SpecialName]
        a.ElementKind GetOwner();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsLocked();
        [System.Runtime.CompilerServices.SpecialName]
        string GetTitle();
        [System.Runtime.CompilerServices.SpecialName]
        string GetDescription();
        [System.Runtime.CompilerServices.SpecialName]
        string GetCategory();
        [System.Runtime.CompilerServices.SpecialName]
        string GetType();
        [System.Runtime.CompilerServices.SpecialName]
        string GetVersion();
        [System.Runtime.CompilerServices.SpecialName]
        double GetWidth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetHeight();
        [System.Runtime.CompilerServices.SpecialName]
        double GetDepth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetScale();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsVisible();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsSelected();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsEnabled();
        [System.Runtime.CompilerServices.SpecialName]
        double GetOpacity();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsReadOnly();
        [System.Runtime.CompilerServices.SpecialName]
        double GetRotation();
        [System.Runtime.CompilerServices.SpecialName]
        double GetOffsetX();
        [System.Runtime.CompilerServices.SpecialName]
        double GetOffsetY();
        [System.Runtime.CompilerServices.SpecialName]
        string GetLabelText();
        [System.Runtime.CompilerServices.SpecialName]
        void SetKeyText(string p0);
        /// <summary>
        /// The three optional arguments default to null, false and an empty string. C# compiles
        /// those defaults into each call site, so changing them here reaches a caller only when
        /// that caller is rebuilt.
        /// </summary>
        bool Insert3D(TFlex.Model.Model3D.Fragment3D p0, Document p1 = null, bool p2 = false, string p3 = "");
        List<VariableData> GetChildList();
    }
    public interface IFileLoader
    { void Load(A.ExportContext p0); }
    /// <summary>
    /// CompareTo should return 0 exactly when Equals returns true; otherwise sorting and equality
    /// checks on versions give different answers.
    /// </summary>
    public interface IVersion : IComparable<IVersion>, IEquatable<IVersion>
    {
        [System.Runtime.CompilerServices.SpecialName]
        int GetMajor();
        [System.Runtime.CompilerServices.SpecialName]
        A.Dimensions GetMinor();
        [System.Runtime.CompilerServices.SpecialName]
        Guid GetGuid();
    }
    /// <summary>
    /// The members are powers of two so they combine bitwise: Metadata | Geometry is 3 and all
    /// three together are 7. HasFlag(ExportFlags.None) is true for every value, so test for None
    /// with == instead.
    /// </summary>
    [Flags]
    public enum ExportFlags
    {
        None = 0,
        Metadata = 1,
        Geometry = 2,
        Parameters = 4,
    }
}

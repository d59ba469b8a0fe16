/*
 * Declares the contract for an item in a product structure, plus small enums and a delegate used
 * with it. Each item exposes an identity, labels, a count, a weight, its TFlex operations and
 * material calculation, and child items, so a whole product forms a tree through Children. Because
 * the interface also extends IEqualityComparer<IProductItem>, every implementation must also
 * supply Equals and GetHashCode for comparing items.
 */
using System;

namespace App.ReportEngine
{
    public interface IProductItem : System.Collections.Generic.IEqualityComparer<IProductItem>
    {
        [System.Runtime.CompilerServices.SpecialName]
        int Index { get; set; }


        [System.Runtime.CompilerServices.SpecialName]
        Guid Identifier { get; }

        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.MaterialCalculation Transform { get; }

        [System.Runtime.CompilerServices.SpecialName]
        string Label { get; }

        [System.Runtime.CompilerServices.SpecialName]
        string Title { get; }

        [System.Runtime.CompilerServices.SpecialName]
        int Count { get; }

        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Operation[] Operations { get; }

        [System.Runtime.CompilerServices.SpecialName]
        IProductItem[] Children { get; }

        [System.Runtime.CompilerServices.SpecialName]
        string Comment { get; }

        [System.Runtime.CompilerServices.SpecialName]
        string Code { set; }

        [System.Runtime.CompilerServices.SpecialName]
        double Weight { get; }

        TFlex.Model.Data.ProductStructure.BomValueType GetBomValueType(string name);
        
        string FormatValue(string value);
        
        void Refresh();
    }

    public enum PartKind
    {
        Solid,
        Sheet,
        Assembly,
    }

    /// <summary>
    /// Each of the four alias members below shares its value with a Dstv member, so ToString or
    /// Enum.GetName on such a value may return either name.
    /// </summary>
    public enum ExportFormat
    {
        Dxf,
        Step,
        Iges,
        Pdf,
        Stl,
        Dstv,
        DstvExtended,
        DstvXml,
        DstvXmlExtended,
        // The report settings offer four formats under these names; the export writes the four above, taken in
        // the same order.
        FLANGE_WEB_CANCEL = Dstv,
        CENTRIC = DstvExtended,
        WEB_CENTRIC = DstvXml,
        FLANGE_WEB_CENTRIC = DstvXmlExtended,
    }

    /// <summary>
    /// An implementation must assign both out values before it returns, even when it returns false,
    /// because C# requires this.
    /// </summary>
    public delegate bool NameResolver(IProductItem item, out string name, out string value);

    public enum ViewSide
    {
        [System.ComponentModel.Description("Top")]
        Top,

        [System.ComponentModel.Description("Bottom")]
        Bottom,

        [System.ComponentModel.Description("Front")]
        Front,

        [System.ComponentModel.Description("Back")]
        Back,

        [System.ComponentModel.Description("Left")]
        Left,

        [System.ComponentModel.Description("Right")]
        Right
    }
}

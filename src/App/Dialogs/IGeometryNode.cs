/*
 * Declares display enums for shading, view, report format, visibility, anchors and orientation,
 * plus two contracts. IOperationConverter maps a document or a model operation to a
 * Dimensioning.IModelItem. IGeometryNode is a node in a geometry tree that can be walked with
 * foreach, because it enumerates child nodes of its own type. Nothing here holds state or
 * behavior.
 */
using System.Collections;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Dialogs
{
    public enum ShadeMode
    {
        Off,
        Partial,
        Full,
    }
    public enum ViewKind
    {
        Front,
        Side,
        Top,
    }
    /// <summary>
    /// Numbering starts at 1, so default(ReportFormat) is 0, which matches no named member. A zero
    /// value from an unset field has to be handled apart from the four formats.
    /// </summary>
    public enum ReportFormat
    {
        Text = 1,
        Html = 2,
        Csv = 3,
        Xml = 4,
    }
    public enum Visibility
    {
        Hidden,
        Visible,
    }
    public enum Anchor2
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
    public enum Orientation
    {
        Horizontal,
        Vertical,
    }
    /// <summary>
    /// CanConvert takes the same operation type as ConvertOperation and ConvertOperationResult, so
    /// a caller can test an operation before handing it to either.
    /// </summary>
    public interface IOperationConverter
    {
        Dimensioning.IModelItem CreateFromDocument(Document document);

        bool CanConvert(TFlex.Model.Model3D.Operation operation);

        Dimensioning.IModelItem ConvertOperation(TFlex.Model.Model3D.Operation operation);

        Dimensioning.IModelItem ConvertOperationResult(TFlex.Model.Model3D.Operation operation);
    }
    public interface IGeometryNode : IEnumerable<IGeometryNode>, IEnumerable
    {
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Geometry.Box GetBox();
        [System.Runtime.CompilerServices.SpecialName]
        IGeometryNode[] GetChildren();
        /// <summary>
        /// Five measures come in pairs, one plain and one with Local in its name: origin, length,
        /// width, height and direction. The contract itself does not say which frame the plain one
        /// uses.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Geometry.BasePoint3D GetOrigin();
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Geometry.BasePoint3D GetLocalOrigin();
        [System.Runtime.CompilerServices.SpecialName]
        double GetLength();
        [System.Runtime.CompilerServices.SpecialName]
        double GetLocalLength();
        [System.Runtime.CompilerServices.SpecialName]
        double GetWidth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetLocalWidth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetHeight();
        [System.Runtime.CompilerServices.SpecialName]
        double GetLocalHeight();
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetDirection();
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetLocalDirection();
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetNormal();
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.LCS GetCoordinateSystem();
        void Validate();
    }
}

using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Config;

namespace App.Dialogs
{
	/// <summary>
	/// Schnittstelle für die Bestimmung der Abmessungen von 3D-Modellen
	/// </summary>
	public class ProjectionMeasure
	{
		/// <summary>
		/// Bestimmt die Länge und Breite eines 3D-Objektes auf einer Ziellage
		/// </summary>
		/// <param name="targetOperation">Geometrie, welche das 3D-Modell beinhaltet</param>
		/// <param name="ownerLCS">LCS, aus welchem das 3D-Modell stammt</param>
		public static Size MeasureProjection(Operation targetOperation, LCS ownerLCS, ProjectionMeasure.AxisKind axis, Document document, Page page = null)
		{
			Size _Out = new Size { cx = 0, cy = 0 };

			if ((ownerLCS != null) && (targetOperation != null) && (document != null))
			{
				if (page == null)
				{
					// Without a given page, a new page is created in the document to hold the
					// temporary projection.
					page = new Page(document);
					page.Regenerate(false);
				}

				//
				// Have Axis
				//
				ModelAxis _TargetAxis = null;
				switch (axis)
				{
					case AxisKind.X:	//Up/down
						// Picks the owner LCS axis that the view workplane is oriented on;
						// AxisKind.Other leaves the axis null, and the method then returns zero
						// size.
						_TargetAxis = ownerLCS.Geometry.AxisX;
						break;
					case AxisKind.Y:	//Left/Right
						_TargetAxis = ownerLCS.Geometry.AxisY;
						break;
					case AxisKind.Z:	//Foward/Backward
						_TargetAxis = ownerLCS.Geometry.AxisZ;
						break;
				}

				if (_TargetAxis != null)
				{
					//
					// Tripod
					//
					var _Inheritance = new OnAxisWorkplane(document, page);
					_Inheritance.Location = ownerLCS.Geometry.Origin;
					_Inheritance.AxisOnWorkplane = _TargetAxis;
					_Inheritance.Regenerate(false);

					//
					// Hauptansicht
					//
					var _ProjHeight = new ElementProjection(document);
					_ProjHeight.AddOperation(targetOperation);
					_ProjHeight.SetViewWorkplane(_Inheritance);
					_ProjHeight.Scale = 1;
					_ProjHeight.Page = page;

					//
					// Settings
					//
					_ProjHeight.ProjectPrecision = 0.01;
					_ProjHeight.RecognizeLines = true;
					_ProjHeight.RecognizeCircles = true;

					_ProjHeight.Save3DDim = true;
					// The document must apply its changes before BoundRect and the outlines
					// reflect the regenerated projection.
					_ProjHeight.Regenerate(true);

					//
					// Dimension
					//
					document.ApplyChanges();

					Rectangle _DimRect = _ProjHeight.BoundRect;
					_Out = new Size(_DimRect.Width, _DimRect.Height);
					// The result always holds the larger extent in cx, e.g. 30 by 80 becomes 80 by
					// 30.
					if (_Out.cy > _Out.cx)
					{
						_Out = new Size(_Out.cy, _Out.cx);
					}

					//
					// Betrachte Outlines 
					//
					var _Lst = SafeListConverter<Outline>.ToSafeList(document.GetOutlines());
					var _Outlines = new List<ProjectionOutline>();
					_Lst.ForEach(delegate(Outline outline)
					{
						//
						// Get Borders
						//
						if (!(outline is ProjectionOutline))
						{
							return;
						}
						// Keeps only outlines produced by this projection, so other views in the
						// document do not widen the bounds.
						if ((outline as ProjectionOutline).Projection != _ProjHeight)
						{
							return;
						}
						_Outlines.Add(outline as ProjectionOutline);
					});

					double _MinX = double.MaxValue;
					double _MaxX = double.MinValue;
					double _MinY = double.MaxValue;
					double _MaxY = double.MinValue;

					_Outlines.ForEach(delegate(ProjectionOutline oulnine)
					{
						//
						// Line or Arc
						//
						if ((oulnine.GeometryType != ObjectGeometryType.Line) && (oulnine.GeometryType != ObjectGeometryType.Arc))
						{
							return;
						}

						//
						// Get Y
						//
						for (int _Index = 0; _Index < oulnine.GetPointCount(); _Index++)
						{
							Point _Obj = oulnine.GetPoint(oulnine.GetPointID(_Index));
							if (_Obj.X < _MinX)
							{
								_MinX = _Obj.X;
							}
							if (_Obj.X > _MaxX)
							{
								_MaxX = _Obj.X;
							}
							if (_Obj.Y < _MinY)
							{
								_MinY = _Obj.Y;
							}
							if (_Obj.Y > _MaxY)
							{
								_MaxY = _Obj.Y;
							}
						}
					});

					// Overwrites the bounding-rectangle size with the extent of the line and arc
					// points. If no such point exists, the bounding-rectangle size is kept.
					if (_MinX <= _MaxX)
					{
						_Out = new Size(_MaxX - _MinX, _MaxY - _MinY);
					}

					if (_Out.cy > _Out.cx)
					{
						_Out = new Size(_Out.cy, _Out.cx);
					}

					//
					// Clean
					//
					var _Opers = new ObjectArray();

					// Changes the page type at the end; the projection and workplane created above
					// stay in the document.
					page.PageType = (PageType)3;
				}
			}
			return _Out;
		}

		/// <summary>
		/// Achse der Ansicht
		/// </summary>
		public enum AxisKind : int
		{
			X = 0,
			Y = 1,
			Z = 2,
			Other = 3
		}
	}
}

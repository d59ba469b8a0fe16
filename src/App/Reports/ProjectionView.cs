/*
 * Places an orthographic projection of a 3D product item into a table cell on a drawing page and
 * dimensions its overall width and height. The constructor reads layout settings from element
 * properties. RunWithProgress then claims the table cell marked with the context's Guid marker,
 * fits a scale to that cell, builds a workplane aligned to the item's coordinate system and
 * creates the projection. Validate runs afterwards and may switch to the smallest scale registered
 * in shared context parameters for the same object. It then adds two linear dimensions around the
 * drawn outline, with helper nodes and the workplane on a hidden service layer.
 */
using App.ReportEngine;
using App.Reports.Strings;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace App.Reports {
	public class ProjectionView : Element {
		/// <summary>
		/// Set only in the constructor; if the view-side property is empty it keeps the enum's
		/// default value.
		/// </summary>
		private ViewSide orientation;
		/// <summary>
		/// Null until RunWithProgress creates a projection; Validate adds dimensions only when this
		/// is set.
		/// </summary>
		private TFlex.Model.Model3D.Projection viewProjection;
		/// <summary>
		/// Model extents in document units before scaling, recorded by CalculateScale and shown as
		/// the dimension values in Validate.
		/// </summary>
		private double measuredWidth;
		private double measuredHeight;
		/// <summary>
		/// Scale the projection was created with. GetSharedScale falls back to it, and Validate
		/// compares against it to decide whether to rescale.
		/// </summary>
		private double currentScale = 1.0;

		/// <summary>
		/// Parsed from a property in the constructor, but RunWithProgress overwrites it with the
		/// source item's Index. Zero disables the shared-scale list.
		/// </summary>
		public int ObjectId { get; set; }

		public double Spacing { get; set; }

		/// <summary>
		/// Copied onto the projection's CreateHidden flag when the projection is built.
		/// </summary>
		public bool CreateHidden { get; set; }

		public bool ShowDimensionLines { get; set; }

		public bool SwapAxes { get; set; }

		public double Padding { get; set; }

		/// <summary>
		/// Must be non-null before RunWithProgress or nothing is built. RunWithProgress then
		/// replaces it with the context page.
		/// </summary>
		public TFlex.Model.Page SheetPage { get; set; }

		/// <summary>
		/// Filled by ClaimPlaceholderCell with the rectangle of the marked cell; both scale fitting
		/// and the projection's anchor point depend on it.
		/// </summary>
		public TFlex.Drawing.Rectangle Bounds { get; set; }

		public double Angle { get; set; }

		public ViewSide Orientation {
			get { return this.orientation; }
		}

		public int FontSize { get; set; }

		public override bool IsDeferred() {
			return false;
		}

		/// <summary>
		/// The second key is the same one the constructor reads the view side from.
		/// </summary>
		public override string[] RequiredKeys() {
			return new List<string>() { StringTable.GetText245(), StringTable.GetText273() }.ToArray();
		}

		public override bool IsExecutable() {
			return false;
		}

		/// <summary>
		/// Defaults are assigned first so that a missing or unparsable property leaves them in
		/// place. Numbers are parsed with the invariant culture, so "7.5" means seven and a half on
		/// any locale.
		/// </summary>
		public ProjectionView(string sHeader) : base(StringTable.GetText274(), sHeader) {
			this.Padding = 7.0;
			this.FontSize = 3;
			this.ShowDimensionLines = true;
			this.SwapAxes = false;
			object obj = base.GetProperty(StringTable.GetText275());
			if (obj.ToString() != string.Empty) {
				double num = this.Padding;
				if (double.TryParse(obj.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out num)) {
					this.Padding = num;
				}
			}
			object obj2 = base.GetProperty(StringTable.GetText276());
			if (obj2.ToString() != string.Empty) {
				double num2 = this.Spacing;
				if (double.TryParse(obj2.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out num2)) {
					this.Spacing = num2;
				}
			}
			object obj3 = base.GetProperty(StringTable.GetText277());
			if (obj3.ToString() != string.Empty) {
				double num3 = this.Angle;
				if (double.TryParse(obj3.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out num3)) {
					this.Angle = num3;
				}
			}
			object obj4 = base.GetProperty(StringResources.LocalizedTextH);
			if (obj4.ToString() != string.Empty) {
				int num4 = this.FontSize;
				// Only a positive font size replaces the default of 3; "0" or "-2" are ignored.
				if (int.TryParse(obj4.ToString(), out num4) && num4 > 0) {
					this.FontSize = num4;
				}
			}
			string text = base.GetProperty(StringTable.GetText273()).ToString();
			if (!string.IsNullOrEmpty(text)) {
				ViewSide viewSide = ViewSide.Top;
				ViewSide value;
				// Builds a map from upper-cased enum names to values so the match ignores case; an
				// unknown name leaves the view on Top.
				if ((from item in Enum.GetValues(typeof(ViewSide)).OfType<ViewSide>()
				select new KeyValuePair<string, ViewSide>(EnumNames.GetName<ViewSide>(item).ToUpper(), item)).ToDictionary((KeyValuePair<string, ViewSide> a) => a.Key, (KeyValuePair<string, ViewSide> a) => a.Value).TryGetValue(text.ToUpper(), out value)) {
					viewSide = value;
				}
				this.orientation = viewSide;
			}
			string text2 = base.GetProperty(StringResources.LocalizedTextWLower).ToString();
			if (!string.IsNullOrEmpty(text2)) {
				bool flag = true;
				if (bool.TryParse(text2.ToString(), out flag)) {
					this.ShowDimensionLines = flag;
				}
			}
			string text3 = base.GetProperty(StringTable.GetText278()).ToString();
			if (!string.IsNullOrEmpty(text3)) {
				// Runs after the font size is parsed, so a true value here forces FontSize to 0
				// regardless of that property. The margin in CalculateScale then leaves no room
				// for text.
				bool flag2 = false;
				if (bool.TryParse(text3, out flag2)) {
					this.SwapAxes = flag2;
					if (flag2) {
						this.FontSize = 0;
					}
				}
			}
			// Last step; the early returns below only skip the object id.
			string text4 = base.GetProperty(StringTable.GetText279()).ToString();
			if (string.IsNullOrEmpty(text4)) {
				return;
			}
			int cindex = 0;
			if (!int.TryParse(text4, out cindex)) {
				return;
			}
			this.ObjectId = cindex;
		}

		/// <summary>
		/// Finds the cell whose trimmed text equals the context Guid marker, takes its rectangle as
		/// Bounds and clears the cell. Only the first table and the one right after it are scanned,
		/// each stopping at its first match. A match in the second table overwrites one from the
		/// first. The document edit is ended on both exit paths.
		/// </summary>
		private void ClaimPlaceholderCell() {
			Guid selectMarkWithPage;
			if (!(base.Context().Marker is Guid)) {
				return;
			}
			selectMarkWithPage = (Guid)base.Context().Marker;
			base.Context().Document.BeginEdit();
			TFlex.Model.Model2D.Table? firstTable = base.Context().Document.GetFirstTable();
			if(!firstTable.HasValue) {
				base.Context().Document.EndEdit();
				return;
			}
			int cellCount = firstTable.Value.CellCount;
			uint num;
			for (uint num2 = 0u; num2 < (uint)cellCount; num2 += 1u) {
				if (firstTable.Value.GetCellText(num2).Trim() == selectMarkWithPage.ToString()) {
					num = num2;
					this.Bounds = firstTable.Value.GetCellRectangle(num);
					firstTable.Value.Clear(num);
					break;
				}
			}
			if (firstTable.HasValue) {
				TFlex.Model.Model2D.Table? nextTable = base.Context().Document.GetNextTable(firstTable.Value);
				if (nextTable.HasValue) {
					firstTable = nextTable;
					int cellCount2 = firstTable.Value.CellCount;
					for (uint num3 = 0u; num3 < (uint)cellCount2; num3 += 1u) {
						if (firstTable.Value.GetCellText(num3).Trim() == selectMarkWithPage.ToString()) {
							num = num3;
							this.Bounds = firstTable.Value.GetCellRectangle(num);
							firstTable.Value.Clear(num);
							break;
						}
					}
				}
			}
			base.Context().Document.EndEdit();
		}

		/// <summary>
		/// Always returns true; a missing context, a non-Guid marker, a null SheetPage or an item
		/// without a transform just ends the step without building anything.
		/// </summary>
		protected override bool RunWithProgress() {
			if (base.Context() == null) {
				return true;
			}
			if (!(base.Context().Marker is Guid) || this.SheetPage == null) {
				return true;
			}
			// Must run before CalculateScale and CreateProjection, which both read the Bounds it
			// sets.
			this.ClaimPlaceholderCell();
			// Only the last source is used.
			IProductItem[] array = base.Context().Sources.TakeLast(1);
			if (array.Length == 1) {
				IProductItem ss = array[0];
				if (ss is SheetItem) {
					ss = ((ss as SheetItem).Parent);
				} else if (ss is OffsetSource) {
					OffsetSource sr = ss as OffsetSource;
					this.Angle = -(sr.RotationAngle + sr.BaseAngle);
					ss = (ss as OffsetSource).Parent;
				}
				if (ss == null) {
					return true;
				}
				// A missing transform gets one refresh; if it is still missing the view is
				// skipped, since scale and workplane both read it.
				if (ss.Transform == null) {
					ss.Refresh();
				}
				if (ss.Transform == null) {
					return true;
				}
				this.SheetPage = base.Context().Page;
				// Scale is computed before ObjectId is reassigned, and RegisterScale runs after,
				// so the scale is stored under the item's own index.
				double value = this.CalculateScale(ss);
				this.ObjectId = ss.Index;
				TFlex.Model.Model3D.Workplane spWorkPlane = this.CreateWorkplane(ss);
				this.RegisterScale(value);
				this.viewProjection = this.CreateProjection(ss, spWorkPlane, value);
			}
			return true;
		}

		/// <summary>
		/// Keeps the smallest scale per object id in a list held in the context parameters. If 0.5
		/// is stored and 0.4 arrives, the entry becomes 0.4; if 0.6 arrives, it stays 0.5. A
		/// missing parameter, or one whose text matches the reset marker string, starts a new list.
		/// </summary>
		private void RegisterScale(double dd) {
			if (this.ObjectId == 0) {
				return;
			}
			string key = StringTable.GetText280();
			object obj = base.Context().Parameters[key];
			List<KeyValuePair<int, double>> list = null;
			// The new list is stored at once, so later views of the same report share this
			// instance.
			if (obj == null || obj.ToString() == StringTable.GetText30()) {
				list = new List<KeyValuePair<int, double>>();
				base.Context().Parameters.SetValue(key, list);
			}
			if (obj != null && obj.ToString() != StringTable.GetText30()) {
				list = (obj as List<KeyValuePair<int, double>>);
			}
			if (list == null) {
				return;
			}
			bool flag = false;
			for (int i = 0; i < list.Count; i++) {
				if (list[i].Key == this.ObjectId) {
					if (list[i].Value > dd) {
						KeyValuePair<int, double> keyValuePair = new KeyValuePair<int, double>(this.ObjectId, dd);
						list[i] = keyValuePair;
					}
					flag = true;
					break;
				}
			}
			if (flag) {
				return;
			}
			KeyValuePair<int, double> item = new KeyValuePair<int, double>(this.ObjectId, dd);
			list.Add(item);
		}

		/// <summary>
		/// Returns the registered scale for this object id, or the scale this view was created with
		/// when the id is 0 or has no entry. Like RegisterScale, it stores an empty list if none
		/// exists yet.
		/// </summary>
		private double GetSharedScale() {
			double num = this.currentScale;
			if (this.ObjectId != 0) {
				string key = StringTable.GetText280();
				object obj = base.Context().Parameters[key];
				List<KeyValuePair<int, double>> list = null;
				if (obj == null || obj.ToString() == StringTable.GetText30()) {
					list = new List<KeyValuePair<int, double>>();
					base.Context().Parameters.SetValue(key, list);
				}
				if (obj != null && obj.ToString() != StringTable.GetText30()) {
					list = (obj as List<KeyValuePair<int, double>>);
				}
				if (list != null) {
					for (int i = 0; i < list.Count; i++) {
						if (list[i].Key == this.ObjectId) {
							num = list[i].Value;
							break;
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Sets currentScale, then anchors the projection to a free node at the centre of Bounds;
		/// with Center set, the view sits in the middle of the claimed cell. Every operation of the
		/// item contributes its top operation as projected geometry.
		/// </summary>
		private TFlex.Model.Model3D.Projection CreateProjection(IProductItem s, TFlex.Model.Model3D.Workplane spWorkPlane, double dScale) {
			if (s is SheetItem) {
				s = ((s as SheetItem).Parent);
			} else if (s is OffsetSource) {
				s = (s as OffsetSource).Parent;
			}
			this.currentScale = dScale;
			TFlex.Model.Layer freeLayer = this.GetServiceLayer(this.SheetPage.Document);
			TFlex.Model.Document document = this.SheetPage.Document;
			TFlex.Drawing.Point center = this.Bounds.Center;
			TFlex.Model.Parameter parameter = (TFlex.Model.Parameter)center.X;
			center = this.Bounds.Center;
			TFlex.Model.Model2D.FreeNode secondTail = new TFlex.Model.Model2D.FreeNode(document, parameter, (TFlex.Model.Parameter)center.Y);
			secondTail.Page = this.SheetPage;
			secondTail.Layer = freeLayer;
			secondTail.Regenerate(true);
			TFlex.Model.Model3D.ElementProjection projection = TFlex.Model.Model3D.ElementProjection.CreateLegacy(this.SheetPage.Document, this.SheetPage);
			projection.ViewPlane = spWorkPlane.Geometry.Plane;
			projection.Scale = (TFlex.Model.Parameter)dScale;
			projection.Center = true;
			projection.RecognizeLines = true;
			projection.AxisCreate = true;
			projection.CreateHidden = this.CreateHidden;
			projection.OverlapBodies = false;
			projection.Monochrome = true;
			projection.CreateTangentEdges = false;
			projection.CreateThreads = true;
			projection.RecognizeCircles = true;
			projection.ProjectPrecision = 1E-06;
			projection.ProjectionClass = TFlex.Model.Model3D.ProjectionClass.Orthographic;
			projection.RegenerationMode = TFlex.Model.Model3D.RegenerationMode.Parameter;
			// This assignment follows the Parameter one, so the projection ends up in Immediate
			// mode.
			projection.RegenerationMode = TFlex.Model.Model3D.RegenerationMode.Immediate;
			projection.SetTieNode(secondTail);
			projection.Page = this.SheetPage;
			projection.Angle = (TFlex.Model.Parameter)this.Angle;
			foreach (TFlex.Model.Model3D.Operation operation in s.Operations) {
				projection.AddOperation(operation.TopOperation);
			}
			return projection;
		}

		/// <summary>
		/// Builds a coordinate system from the item's transform origin and X and Y directions, then
		/// flips it about X and Z by a fixed number of turns per view side. The workplane
		/// orientation picks which pair of axes faces the viewer.
		/// </summary>
		private TFlex.Model.Model3D.Workplane CreateWorkplane(IProductItem s) {
			if (s is SheetItem) {
				s = ((s as SheetItem).Parent);
			} else if (s is OffsetSource) {
				s = (s as OffsetSource).Parent;
			}
			TFlex.Model.Model3D.Workplane workplane = new TFlex.Model.Model3D.LCSWorkplane(this.SheetPage.Document);
			TFlex.Model.Model3D.LCS lcs = new TFlex.Model.Model3D.PointsLCS(this.SheetPage.Document);
			(lcs as TFlex.Model.Model3D.PointsLCS).PointToOrigin = s.Transform.CoordinateSystem.Geometry.Origin;
			(lcs as TFlex.Model.Model3D.PointsLCS).DirectionToAxisX = s.Transform.CoordinateSystem.Geometry.DirectionX;
			(lcs as TFlex.Model.Model3D.PointsLCS).DirectionToAxisY = s.Transform.CoordinateSystem.Geometry.DirectionY;
			(lcs as TFlex.Model.Model3D.PointsLCS).Regenerate(false);
			// Top and Bottom use the XY plane, Front and Back YZ, Left and Right XZ; only Front
			// and Left get the two extra Z switches.
			switch (this.Orientation) {
			case ViewSide.Top:
			case ViewSide.Bottom:
				(workplane as TFlex.Model.Model3D.LCSWorkplane).Orientation = TFlex.Model.Model3D.LCSWorkplane.OrientationType.XY;
				if (this.Orientation == default(ViewSide)) {
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundX();
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundX();
				}
				break;
			case ViewSide.Front:
			case ViewSide.Back:
				(workplane as TFlex.Model.Model3D.LCSWorkplane).Orientation = TFlex.Model.Model3D.LCSWorkplane.OrientationType.YZ;
				(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundX();
				(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundX();
				(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundX();
				if (this.Orientation == ViewSide.Front) {
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundZ();
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundZ();
				}
				break;
			case ViewSide.Left:
			case ViewSide.Right:
				(workplane as TFlex.Model.Model3D.LCSWorkplane).Orientation = TFlex.Model.Model3D.LCSWorkplane.OrientationType.XZ;
				if (this.Orientation == ViewSide.Left) {
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundZ();
					(lcs as TFlex.Model.Model3D.PointsLCS).SwitchAroundZ();
				}
				break;
			}
			(lcs as TFlex.Model.Model3D.PointsLCS).Regenerate(true);
			(workplane as TFlex.Model.Model3D.LCSWorkplane).LCS = lcs;
			(workplane as TFlex.Model.Model3D.LCSWorkplane).Layer = this.GetServiceLayer(this.SheetPage.Document);
			(workplane as TFlex.Model.Model3D.LCSWorkplane).Regenerate(true);
			return workplane;
		}

		/// <summary>
		/// Picks the two extents that appear in the chosen view, converts them from meters to
		/// document units and fits them into Bounds minus a margin on each side. The smaller of the
		/// two ratios wins, so both extents fit.
		/// </summary>
		private double CalculateScale(IProductItem s) {
			if (s is SheetItem) {
				s = ((s as SheetItem).Parent);
			} else if (s is OffsetSource) {
				s = (s as OffsetSource).Parent;
			}
			double num = 0.0;
			double num2 = 0.0;
			TFlex.Model.UnitConverter unitConverter = new TFlex.Model.UnitConverter(this.SheetPage.Document);
			switch (this.Orientation) {
			case ViewSide.Top:
			case ViewSide.Bottom:
				num = s.Transform.SizeX;
				num2 = s.Transform.SizeY;
				break;
			case ViewSide.Front:
			case ViewSide.Back:
				num2 = s.Transform.SizeY;
				num = s.Transform.SizeZ;
				break;
			case ViewSide.Left:
			case ViewSide.Right:
				num = s.Transform.SizeX;
				num2 = s.Transform.SizeZ;
				break;
			}
			double num3 = unitConverter.FromMeter(num);
			double num4 = unitConverter.FromMeter(num2);
			// At plus or minus 90 degrees with SwapAxes on, width and height trade places, because
			// the rotated view shows them crosswise.
			if (this.SwapAxes && Math.Abs(this.Angle) == 90.0) {
				double num5 = num4;
				double num6 = num3;
				num3 = num5;
				num4 = num6;
			}
			// For example, Padding 7, FontSize 3 and Spacing 0 give a margin of 20. A 120 by 80
			// cell and a 200 by 50 part give ratios 100/200 = 0.5 and 60/50 = 1.2, so the scale is
			// 0.5.
			double num7 = 2.0 * (this.Padding + this.FontSize + this.Spacing);
			double num8 = (this.Bounds.Width - num7) / num3;
			double num9 = (this.Bounds.Height - num7) / num4;
			double result = (num8 < num9) ? num8 : num9;
			// Stored unscaled so the dimensions later show true model size, not the drawn length.
			this.measuredHeight = num4;
			this.measuredWidth = num3;
			return result;
		}

		/// <summary>
		/// Returns the layer named by the service-layer string, creating a frozen, hidden one not
		/// shown on screen if none exists. Calls from the same document share the layer once it is
		/// named.
		/// </summary>
		private TFlex.Model.Layer GetServiceLayer(TFlex.Model.Document document) {
			ICollection<TFlex.Model.Layer> layers = document.GetLayers();
			TFlex.Model.Layer layer = null;
			using (IEnumerator<TFlex.Model.Layer> enumerator = layers.GetEnumerator()) {
				while (enumerator.MoveNext()) {
					TFlex.Model.Layer layer2 = enumerator.Current;
					if (layer2.Name == StringTable.GetText281()) {
						layer = layer2;
						break;
					}
				}
			}
			if (layer == null) {
				layer = new TFlex.Model.Layer(document);
				layer.Frozen = true;
				layer.VisibleOnlyOnFragment = false;
				layer.Screen = false;
				layer.Hidden = true;
				layer.Regenerate(false);
				layer.Name = StringTable.GetText281();
			}
			return layer;
		}

		/// <summary>
		/// Unions the bounding rectangles of outlines whose lower-cased pattern name matches either
		/// of two strings, skipping ones with zero width or height. Outlines of a third pattern get
		/// a 0.25 line width instead. The result is shrunk by 0.25 on every side and passed as
		/// left, bottom, right, top. If no outline qualifies, the extents stay at the plus and
		/// minus double.MaxValue seeds.
		/// </summary>
		protected TFlex.Drawing.Rectangle ComputeBounds(TFlex.Model.Model3D.ProjectionOutlineArray root) {
			double num = 1.7976931348623157e+308;
			double num2 = 1.7976931348623157e+308;
			double num3 = -1.7976931348623157e+308;
			double num4 = -1.7976931348623157e+308;
			double num5 = 0.5;
			double num6 = 0.5;
			foreach (TFlex.Model.Model2D.Outline outline in root) {
				if (outline.PatternName.ToLower() == StringTable.GetText282() || outline.PatternName.ToLower() == StringTable.GetText283()) {
					if (outline.BoundRect.Width > 0.0) {
						if (outline.BoundRect.Height > 0.0) {
							if (outline.BoundRect.Left < num) {
								num = outline.BoundRect.Left;
							}
							if (outline.BoundRect.Right > num3) {
								num3 = outline.BoundRect.Right;
							}
							if (outline.BoundRect.Top > num4) {
								num4 = outline.BoundRect.Top;
							}
							if (outline.BoundRect.Bottom < num2) {
								num2 = outline.BoundRect.Bottom;
							}
						}
					}
				} else if (outline.PatternName.ToLower() == StringTable.GetText284()) {
					outline.LineWidth = 0.25;
				}
			}
			return new TFlex.Drawing.Rectangle(num + num5 / 2.0, num2 + num6 / 2.0, num3 - num5 / 2.0, num4 - num6 / 2.0);
		}

		/// <summary>
		/// Only dimensions a projection that was actually created, and never when SwapAxes is on.
		/// Rescaling comes first so the outline bounds match the final scale.
		/// </summary>
		protected override bool Validate() {
			if (this.viewProjection != null && !this.SwapAxes) {
				object value = base.Context().Parameters[StringResources.AlignStandardsKey];
				if (value is bool && (bool)value) {
					// With alignment enabled, every view of the same object is regenerated at the
					// smallest scale registered for it.
					double scale = this.GetSharedScale();
					if (scale != this.currentScale) {
						this.viewProjection.Scale = scale;
						this.viewProjection.Regenerate(false);
					}
				}
				object obj = base.Context().Parameters[StringResources.DecimalDigitsKey];
				int minDigits = 1;
				if (obj != null && !string.IsNullOrEmpty(obj.ToString())) {
					// A value that fails to parse leaves minDigits at 0, as int.TryParse sets its
					// output to zero on failure.
					int.TryParse(obj.ToString(), out minDigits);
				}
				TFlex.Model.Document document = this.viewProjection.Document;
				TFlex.Model.Model3D.ProjectionOutlineArray projectionOutlineArray = new TFlex.Model.Model3D.ProjectionOutlineArray(this.viewProjection);
				TFlex.Drawing.Rectangle rectangle = this.ComputeBounds(projectionOutlineArray);
				// The outline array is reset once the bounds are taken.
				projectionOutlineArray.Reset();
				TFlex.Model.Layer new_layer = this.GetServiceLayer(document);
				// Nodes at top-left, top-right and bottom-left of the drawn outline. The width
				// runs along the top edge and the height down the left edge.
				TFlex.Model.Model2D.FreeNode freeNode = new TFlex.Model.Model2D.FreeNode(document, rectangle.Left, rectangle.Top);
				TFlex.Model.Model2D.FreeNode freeNode2 = new TFlex.Model.Model2D.FreeNode(document, rectangle.Right, rectangle.Top);
				TFlex.Model.Model2D.FreeNode freeNode3 = new TFlex.Model.Model2D.FreeNode(document, rectangle.Left, rectangle.Bottom);
				freeNode.Layer = new_layer;
				freeNode2.Layer = new_layer;
				freeNode3.Layer = new_layer;
				freeNode.Page = this.SheetPage;
				freeNode2.Page = this.SheetPage;
				freeNode3.Page = this.SheetPage;
				freeNode.Regenerate(false);
				freeNode2.Regenerate(false);
				freeNode3.Regenerate(false);
				TFlex.Model.Model2D.RelativeNode relativeNode = new TFlex.Model.Model2D.RelativeNode(document);
				// Leader anchors sit Spacing units left of and above the top-left corner; the
				// height text uses the left one, the width text the upper one.
				relativeNode.SetOffset(freeNode, -this.Spacing, 0.0);
				TFlex.Model.Model2D.RelativeNode relativeNode2 = new TFlex.Model.Model2D.RelativeNode(document);
				relativeNode2.SetOffset(freeNode, 0.0, this.Spacing);
				relativeNode2.Page = this.SheetPage;
				relativeNode2.Layer = new_layer;
				relativeNode.Page = this.SheetPage;
				relativeNode.Layer = new_layer;
				relativeNode.Regenerate(false);
				relativeNode2.Regenerate(false);
				TFlex.Model.Model2D.LinearDimension linearDimension = new TFlex.Model.Model2D.LinearDimension(document);
				linearDimension.MinDigits = minDigits;
				// Accuracy follows the digit count: 2 digits give 1 / 10^2 = 0.01.
				double num = 1.0 / Math.Pow(10.0, (double)minDigits);
				linearDimension.Accuracy = num;
				linearDimension.FontStyle.Size = (double)this.FontSize;
				linearDimension.StartArrowSize = 2.0;
				linearDimension.EndArrowSize = 2.0;
				if (!this.ShowDimensionLines) {
					linearDimension.LinesType = TFlex.Model.Model2D.DimensionLines.JustOneSide;
				}
				// With Actual values the label shows measuredWidth, the model size in document
				// units, rather than the scaled drawn length.
				linearDimension.ValueType = TFlex.Model.Model2D.DimensionValueType.Actual;
				linearDimension.Value = this.measuredWidth;
				linearDimension.SetTwoNodes(freeNode, freeNode2, TFlex.Model.Model2D.DimensionAlignType.NormalToFirstNode);
				linearDimension.SetLeaderNote(relativeNode2, 0.0, relativeNode2, 0.0, 0.0);
				if (this.SheetPage != null) {
					linearDimension.Page = this.SheetPage;
				}
				linearDimension.Regenerate(false);
				TFlex.Model.Model2D.LinearDimension linearDimension2 = new TFlex.Model.Model2D.LinearDimension(document);
				linearDimension2.ValueType = TFlex.Model.Model2D.DimensionValueType.Actual;
				linearDimension2.Value = this.measuredHeight;
				linearDimension2.MinDigits = minDigits;
				num = 1.0 / Math.Pow(10.0, (double)minDigits);
				linearDimension2.Accuracy = num;
				linearDimension2.FontStyle.Size = (double)this.FontSize;
				linearDimension2.StartArrowSize = 2.0;
				linearDimension2.EndArrowSize = 2.0;
				if (!this.ShowDimensionLines) {
					linearDimension2.LinesType = TFlex.Model.Model2D.DimensionLines.JustOneSide;
				}
				linearDimension2.SetTwoNodes(freeNode, freeNode3, TFlex.Model.Model2D.DimensionAlignType.NormalToTwoNode);
				linearDimension2.SetLeaderNote(relativeNode, 0.0, relativeNode, 0.0, 0.0);
				if (this.SheetPage != null) {
					linearDimension2.Page = this.SheetPage;
				}
				linearDimension2.Regenerate(false);
			}
			return base.Validate();
		}
	}
}

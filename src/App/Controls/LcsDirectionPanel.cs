/*
 * Lets the user pick a profile direction in one of three ways, from a local coordinate system
 * axis, a straight edge or a pair of points, and exposes the result as EffectiveDirection. Every
 * public setter stores its geometry, computes a direction through one of the SetDirection
 * overloads (SetEdge assigns it directly), and records sourceKind, which ShowActiveTab and
 * GetSelectedObjectIds both use to decide which tab and which selection boxes count. Listeners are
 * told through DirectionChanged and then read EffectiveDirection. The notifyChanges flag lets
 * SetLcs move the axis radio buttons without their handlers calling back into SetLcs.
 */
using System;
using System.Windows.Forms;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;
using WELBETOR.RalreRio.Shared.Classes;
using Localization;
using Localization2;

namespace App.Controls
{
	/// <summary>
	/// Компонент для выбора локальной системы координат или задания её открыто
	/// </summary>
	public partial class LcsDirectionPanel : UserControl
	{
		/// <summary>
		/// Start and end points for the vertex mode; a null in either one makes SetDirection()
		/// produce a null direction.
		/// </summary>
		private Point3D p3DFirst;
		private Point3D p3DSecond;
		private LCS lcs;
		/// <summary>
		/// Remembers the last explicit axis, so SetLcs called with Auto reuses it.
		/// </summary>
		private LCSOrientation lcsOrientation;
		/// <summary>
		/// Current direction from the active source, or null when none is complete;
		/// EffectiveDirection then falls back to ManualDirection.
		/// </summary>
		private BaseDirection baseDirection;

	    private enum SourceKind
	    {
	        Lcs,
	        Edge,
	        Vertices,
	    }

	    /// <summary>
	    /// Starts as Lcs, the first enum member, so before any setter runs GetSelectedObjectIds
	    /// returns the LCS box id and ShowActiveTab selects tab 0.
	    /// </summary>
	    private SourceKind sourceKind;

		/// <summary>
		/// Состояние флажка автоматической ориентации
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return this.autoOrientationCheckBox.Checked;
			}
		}

		/// <summary>
		/// Состояние флажка автоматической ориентации
		/// </summary>
		public bool IsLockChecked
		{
			get
			{
				return this.autoOrientationCheckBox.Checked;
			}
		}

		/// <summary>
		/// Задание/возврат глобального направление
		/// </summary>
		public Direction ManualDirection { get; set; }

		/// <summary>
		/// Возврат выбранного направления профиля
		/// </summary>
		/// <returns>Направление профиля</returns>
		public BaseDirection EffectiveDirection
		{
			get
			{
				// Example: with no source chosen and the constructor's default (0,0,1), the result
				// is (0,0,-1) when the reverse box is checked.
				BaseDirection directionProfile = this.baseDirection ?? this.ManualDirection;
				return this.reverseDirectionCheckBox.Checked ? directionProfile * -1 :directionProfile;
			}
		}
		#region Event

		/// <summary>
		/// Событие, произошедшее после задания направления профиля
		/// </summary>
		public event EventHandler DirectionChanged;

		#endregion

		/// <summary>
		/// Set to false only around the radio button changes in SetLcs, which suppresses both the
		/// radio handlers and the event in SetDirection(BaseDirection).
		/// </summary>
		private bool notifyChanges = true;

		/// <summary>
		/// Конструктор компонента для выбора ЛСК или открытого задания ЛСК
		/// </summary>
		public LcsDirectionPanel()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent, so these texts replace the ones the designer
			// assigned.
			this.CaptionText();
			this.ManualDirection = new Direction(0, 0, 1);
		}

		private void CaptionText()
		{
			this.tabPage1.Text= ResourceStrings2.ResourceText0252();
			this.radioButtonZAxis.Text= ResourceStrings2.ResourceText1103();
			this.radioButtonXAxis.Text= ResourceStrings2.ResourceText1083();
			this.radioButtonYAxis.Text= ResourceStrings2.ResourceText1093();
			this.selectionControlLCS.CaptionText = ResourceStrings2.LocalizedString076() + Localization2.ResourceStrings.CaptionSuffix();
			this.tabPage2.Text= ResourceStrings2.ResourceText0992();
			this.selectionControlFrame.CaptionText = ResourceStrings2.LocalizedString076() + Localization2.ResourceStrings.CaptionSuffix();
			this.tabPage3.Text= ResourceStrings2.ResourceText1043();
			this.selectionControlPoints.CaptionText = ResourceStrings2.ResourceText106() + Localization2.ResourceStrings.CaptionSuffix();
			this.selectionControlPoint.CaptionText = ResourceStrings2.StartVertexText() + Localization2.ResourceStrings.CaptionSuffix();
			this.autoOrientationCheckBox.Text= ResourceStrings2.ResourceText1022();
			this.reverseDirectionCheckBox.Text= ResourceStrings2.LocalizedString017();
		}


		private void SetDirection()
		{
			if (this.p3DFirst != null && this.p3DSecond != null)
			{
				// Example: first (0,0,0) and second (0,3,4) give a difference of (0,3,4),
				// normalized to (0,0.6,0.8).
				var d = this.p3DSecond - this.p3DFirst;
				Direction direction = d.NormalizedVector();
				this.SetDirection(direction);
			}
			else
			{
				this.SetDirection(null);
			}
		}

		/// <summary>
		/// Метод задания начального узла, который используется для задания направления профиля
		/// </summary>
		/// <param name="node3D">узел</param>
		public void SetStartNode(Node3D node3D)
		{
			this.p3DFirst = new Point3D(node3D.Geometry.Point);
			this.selectionControlPoint.SetValue((uint)node3D.ObjectId, node3D.Name);
			// Unlike the vertex setters, this leaves sourceKind unchanged, so ShowActiveTab shows
			// whichever tab matches the current sourceKind.
			this.SetDirection();
			this.ShowActiveTab();
		}

		/// <summary>
		/// Метод задания конечного узла, который используется для задания направления профиля
		/// </summary>
		/// <param name="node3D">узел</param>
		public void SetEndNode(Node3D node3D)
		{
			this.p3DSecond = new Point3D(node3D.Geometry.Point);
			this.selectionControlPoints.SetValue((uint)node3D.ObjectId, node3D.Name);
			this.SetDirection();
			this.ShowActiveTab();
		}

		/// <summary>
		/// Метод задания начальной вершины, которая используется для задания направления профиля
		/// </summary>
		/// <param name="top">вершина</param>
		/// <param name="name">имя вершины</param>
		public void SetStartVertex(ModelVertex top, string name)
		{
			this.p3DFirst = new Point3D(top.Geometry.Point);
			selectionControlPoint.SetValue((uint)top.CreateReference().ObjectId, name);
			sourceKind = SourceKind.Vertices;
			SetDirection();
			ShowActiveTab();
		}

		/// <summary>
		/// Метод задания конечной вершины, которая используется для задания направления профиля
		/// </summary>
		/// <param name="top">вершина</param>
		/// <param name="name">имя вершины</param>
		public void SetEndVertex(ModelVertex top, string name)
		{
			this.p3DSecond = new Point3D(top.Geometry.Point);
			this.selectionControlPoints.SetValue((uint)top.CreateReference().ObjectId, name);
			sourceKind = SourceKind.Vertices;
			this.SetDirection();
			this.ShowActiveTab();
		}

		/// <summary>
		/// Метод задания ребра, которое используется для задания направления профиля
		/// </summary>
		/// <param name="lineEdge">ребро</param>
		/// <param name="name">имя ребра</param>
		public void SetEdge(ModelEdge lineEdge, string name = "")
		{
			if (lineEdge == null)
			{
				return;
			}
			// The direction runs from the curve value at the start of the edge interval to the
			// value at its end.
			Point3D first = lineEdge.Curve.Eval(lineEdge.Interval.Start);
			Point3D second = lineEdge.Curve.Eval(lineEdge.Interval.End);

			// Edges whose end values are missing or equal leave the direction and the selection
			// boxes unchanged, but the code after this block still switches the mode to Edge.
			if (first != null && second != null && first != second)
			{
				this.selectionControlPoints.Clear();
				this.selectionControlPoint.Clear();
				this.selectionControlLCS.Clear();
				// An empty or null name falls back to the edge tab caption.
				this.selectionControlFrame.SetValue((uint)lineEdge.CreateReference().ObjectId, string.IsNullOrEmpty(name) ? Localization2.ResourceStrings.EdgeTabPageText(): name);
				// Assigned after the clears, so any handler the clears trigger cannot leave this
				// direction overwritten.
				baseDirection = (second - first).NormalizedVector();
				// Raised directly, without the change check or the notifyChanges flag used by
				// SetDirection(BaseDirection).
				this.DirectionChanged?.Invoke(this, new EventArgs());
				this.tabControl2.SelectedIndex = 1;
			}

            this.sourceKind = SourceKind.Edge;
            ShowActiveTab();
		}

		/// <summary>
		/// Активация ЛСК
		/// </summary>
		/// <param name="lCS">ЛСК</param>
		/// <param name="selectAxis">активация определённой оси</param>
		public void SetLcs(LCS lCS, LCSOrientation selectAxis = LCSOrientation.Auto)
		{
			this.lcs = lCS;

			if (this.lcs != null)
			{
				switch (selectAxis)
				{
					case LCSOrientation.XAxis:
						this.lcsOrientation = selectAxis;
						// Checking one radio button unchecks the others, so notifications stay off
						// until all of their CheckedChanged handlers have returned.
						this.notifyChanges = false;
						this.radioButtonXAxis.Checked = true;
						this.notifyChanges = true;
						this.SetDirection(lCS.Geometry.DirectionX);
						break;
					case LCSOrientation.YAxis:
						this.lcsOrientation = selectAxis;
						this.notifyChanges = false;
						this.radioButtonYAxis.Checked = true;
						this.notifyChanges = true;
						this.SetDirection(lCS.Geometry.DirectionY);
						break;
					case LCSOrientation.ZAxis:
						this.lcsOrientation = selectAxis;
						this.notifyChanges = false;
						this.radioButtonZAxis.Checked = true;
						this.notifyChanges = true;
						this.SetDirection(lCS.Geometry.DirectionZ);
						break;
					// On the first call with Auto, X is chosen; later calls reuse the stored axis
					// and recurse once with that explicit value.
					case LCSOrientation.Auto:
						if (this.lcsOrientation == LCSOrientation.Auto)
						{
							this.lcsOrientation = LCSOrientation.XAxis;
						}
						this.SetLcs(lCS, this.lcsOrientation);
						break;
				}

				this.sourceKind = SourceKind.Lcs;
				this.ShowActiveTab();
			}
			else
			{
				// A null LCS clears the direction but keeps the previous sourceKind and tab.
				this.SetDirection(null);
			}
		}

		private void SetDirection(BaseDirection direction)
		{
			BaseDirection dir = this.baseDirection;
			this.baseDirection = direction;
			// Setting null over null raises nothing; an actual change raises the event only while
			// notifyChanges is true.
			if (dir != this.baseDirection && this.notifyChanges)
			{
				this.DirectionChanged?.Invoke(this, new EventArgs());
			}
		}

		private  void XAxisCheckedChanged(object sender, EventArgs e)
		{
			if (this.notifyChanges)
			{
				// Re-applies the stored LCS with this axis; if no LCS is stored, SetLcs just
				// clears the direction.
				this.SetLcs(this.lcs, LCSOrientation.XAxis);
			}
		}

		private  void YAxisCheckedChanged(object sender, EventArgs e)
		{
			if (this.notifyChanges)
			{
				this.SetLcs(this.lcs, LCSOrientation.YAxis);
			}
		}

		private  void ZAxisCheckedChanged(object sender, EventArgs e)
		{
			if (this.notifyChanges)
			{
				this.SetLcs(this.lcs, LCSOrientation.ZAxis);
			}
		}

		private void LCSControl(object sender, uint filter)
		{
			// Runs when the LCS selection box is cleared, and drops both the stored system and its
			// direction.
			this.lcs = null;
			this.SetDirection(null);
		}

		private void FrameControl(object sender, uint filter)
		{
			this.SetDirection(null);
		}

		private void PointP1Control(object sender, uint filter)
		{
			this.p3DFirst = null;
			// With one point removed, this always produces a null direction.
			this.SetDirection();
		}

		private void PointP2Control(object sender, uint filter)
		{
			this.p3DSecond = null;
			this.SetDirection();
		}

		/// <summary>
		/// Возврат ID выбранных объектов
		/// </summary>
		/// <returns>ID объектов</returns>
		public uint[] GetSelectedObjectIds()
		{
			// Lcs and Edge each add one id; Vertices adds the start id first, then the end id.
			System.Collections.Generic.List<uint> result = new System.Collections.Generic.List<uint>();
			switch (this.sourceKind)
			{
				case SourceKind.Lcs:
					result.Add(this.selectionControlLCS.CurrentId);
					break;
				case SourceKind.Edge:
					result.Add(this.selectionControlFrame.CurrentId);
					break;
				case SourceKind.Vertices:
					result.Add(this.selectionControlPoint.CurrentId);
					result.Add(this.selectionControlPoints.CurrentId);
					break;
			}
			return result.ToArray();
		}

		/// <summary>
		/// Отображение вкладки текущего способа задания направления
		/// </summary>
		public void ShowActiveTab()
		{
			// Indices 0, 1 and 2 follow the order in which the designer adds the three tab pages.
			switch (this.sourceKind)
			{
				case SourceKind.Lcs:
					this.tabControl2.SelectedIndex = 0;
					this.tabControl2.SelectedTab = this.tabControl2.TabPages[0];
					break;
				case SourceKind.Edge:
					this.tabControl2.SelectedIndex = 1;
					this.tabControl2.SelectedTab = this.tabControl2.TabPages[1];
					break;
				case SourceKind.Vertices:
					this.tabControl2.SelectedIndex = 2;
					this.tabControl2.SelectedTab = this.tabControl2.TabPages[2];
					break;
			}
		}

		private void ReverseDirectionCheckBoxActivate(object sender,EventArgs e)
		{
			// Raised on every toggle, so listeners re-read EffectiveDirection with the new sign.
			this.DirectionChanged?.Invoke(this, new EventArgs());
		}

		private  void AutoOrientationCheckBoxChanged(object sender, EventArgs e)
		{
			// Raised even though the direction is unchanged, so listeners can re-read IsLocked.
			this.DirectionChanged?.Invoke(this, new EventArgs());
		}
	}
}

/*
 * Holds references to five object groups of a grating (main, fill and edge rods, mesh and symbol),
 * with public getters and setters limited to the assembly.
 */
namespace Stairs.Favorites {
	public class GridObjectGroups
	{
		private TFlex.Model.Model3D.Model3DObjectGroup mainRodsGroup;
		private TFlex.Model.Model3D.Model3DObjectGroup fillRodsGroup;
		private TFlex.Model.Model3D.Model3DObjectGroup edgeRodsGroup;
		private TFlex.Model.Model3D.Model3DObjectGroup meshGroup;
		private TFlex.Model.Model3D.Model3DObjectGroup symbolGroup;

		public TFlex.Model.Model3D.Model3DObjectGroup GetMainRodsGroup()
		{
			return mainRodsGroup;
		}

		/// <summary>
		/// The setters only store the reference; null is accepted and clears the group. Nothing is
		/// validated or copied.
		/// </summary>
		internal void SetMainRodsGroup(TFlex.Model.Model3D.Model3DObjectGroup fragment)
		{
			mainRodsGroup = fragment;
		}

		public TFlex.Model.Model3D.Model3DObjectGroup GetFillRodsGroup()
		{
			return fillRodsGroup;
		}

		internal void SetFillRodsGroup(TFlex.Model.Model3D.Model3DObjectGroup fragment)
		{
			fillRodsGroup = fragment;
		}

		public TFlex.Model.Model3D.Model3DObjectGroup GetEdgeRodsGroup()
		{
			return edgeRodsGroup;
		}

		internal void SetEdgeRodsGroup(TFlex.Model.Model3D.Model3DObjectGroup fragment)
		{
			edgeRodsGroup = fragment;
		}

		public TFlex.Model.Model3D.Model3DObjectGroup GetMeshGroup()
		{
			return meshGroup;
		}

		internal void SetMeshGroup(TFlex.Model.Model3D.Model3DObjectGroup fragment)
		{
			meshGroup = fragment;
		}

		public TFlex.Model.Model3D.Model3DObjectGroup GetSymbolGroup()
		{
			return symbolGroup;
		}

		internal void SetSymbolGroup(TFlex.Model.Model3D.Model3DObjectGroup fragment)
		{
			symbolGroup = fragment;
		}
	}
}

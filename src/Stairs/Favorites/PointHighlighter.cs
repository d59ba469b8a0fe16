using System;
using System.Drawing;

using Stairs.Resources;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model;

namespace Stairs.Favorites {
	/// <summary>
	/// Класс для вспомогательной визуализации структуры лестницы
	/// </summary>
	internal class PointHighlighter {

		#region Константы

		/// <summary>
		/// Размер точки позиционной привязки (наследуемого контура / пути) (вершины наследуемого контура) (вершины наследуемого пути)
		/// </summary>
		private const float PointSize = 5.0f;

		/// <summary>
		/// Размер текущей точки позиционной привязки
		/// </summary>
		private const float CurrentPointSize = 10.0f;

		#endregion

		#region Атрибуты 

		/// <summary>
		/// Менеджер вспомогательных элементов визуализации (аддитивных декораций)
		/// </summary>
		private readonly DecorationManager decorationManager;

		#endregion

		/// <summary>
		/// Создает класс для вспомогательной визуализации структуры лестницы
		/// </summary>
		/// <param name="document">Текущий документ</param>
		/// <exception cref="ArgumentNullException"> document is null</exception>
		public PointHighlighter(Document document) {
			if (document is null) {
				throw new ArgumentNullException(StringTable.LazyString528());
			}
			// One manager per document. Decorations added here live in that document's view.
			this.decorationManager = DecorationManager.GetManager(document);
		}

		/// <summary>
		/// Очищает визуализацию "в ноль"
		/// </summary>
		public void ClearDecorations() {
			// This removes every decoration held by the document's manager, not only those added
			// by this instance.
			this.decorationManager.RemoveAllDecorations();
		}


		/// <summary>
		/// Отображает все фрагменты
		/// </summary>
		/// <param name="uiFlange">1й фланец</param>
		/// <param name="seFlange">2й фланец</param>
		public void HighlightPoints(j.FragmentPoint uiFlange, j.FragmentPoint seFlange) {
			// Nothing is drawn unless both fragments are present. A single fragment is not shown
			// alone.
			if (uiFlange is null || seFlange is null) {
				return;
			}

			this.AddPoint(uiFlange.B(), Color.Yellow, PointHighlighter.PointSize);
			// The second point is drawn larger (10 versus 5) to mark it as the current one.
			this.AddPoint(seFlange.B(), Color.Purple, PointHighlighter.CurrentPointSize);
		}



		/// <summary>
		/// Визуализирует точку добавляемого фрагмента
		/// </summary>
		/// <param name="point">Точка добавляемого фрагмента</param>
		/// <param name="color">Цвет точки</param>
		/// <param name="lineWidth">Толщина линии точки</param>
		private void AddPoint(TFlex.Model.Model3D.Geometry.BasePoint3D point, Color color, float lineWidth) {
			if (point == null) {
				return;
			}

			// Each decoration gets a fresh Guid name, so repeated calls never collide with earlier
			// decorations.
			DecorationPoint decoration = new DecorationPoint(Guid.NewGuid().ToString(), point) { LineWidth = lineWidth, Color = color };
			this.decorationManager.AddDecoration(decoration);
		}
	}
}

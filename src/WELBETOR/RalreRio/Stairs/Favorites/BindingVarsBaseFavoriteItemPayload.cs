using System.Reflection;
using App.Utilities;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
	/// <summary>Модель избранного для параметров привязки.</summary>
	[Obfuscation(Exclude = true)]
	public class BindingVarsBaseFavoriteItemPayload
	{
        /// <summary>Тип соединения растворов.</summary>
		public Axis StepConnection { get; set; } = Axis.Two;

        /// <summary>Расстояние между косоурами.</summary>
		public double CollarDistance { get; set; } = 10;

        /// <summary>Длина косоуров.</summary>
		public double CollarLength { get; set; } = 120;

        /// <summary>Расстояние между пластинами.</summary>
		public double PlateDistance { get; set; } = 45;

		/// <summary>Угол опоры пластины к косоуру.</summary>
		public double PlateAngle { get; set; } = 60;

        /// <summary>Высота/глубина пластины.</summary>
		public double PlateHeight { get; set; } = 120;

        /// <summary>Расстояние между проемами под болты пластины.</summary>
		public double PlateHoleDistance { get; set; } = 15;

        /// <summary>Толщина косоуров.</summary>
		public double CollarThickness { get; set; } = 10;

        /// <summary>Ширина пластин.</summary>
		public double PlateThickness { get; set; } = 10;
	}
}

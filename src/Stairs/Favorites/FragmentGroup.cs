using System;

using Stairs.Resources;
using TFlex.Model.Model3D;

namespace Stairs.Favorites {
	/// <summary>
	/// Класс, определяющий составной фрагмент
	/// </summary>
	internal class FragmentGroup {

		#region Атрибуты

		/// <summary>
		/// Плоскость построения
		/// </summary>
		private readonly Switch context;

		/// <summary>
		/// Фрагменты, образующие подходящий множественный фрагмент
		/// </summary>
		private readonly System.Collections.Generic.IReadOnlyList<TFlex.Model.Model3D.Fragment3D> fragments;


		#endregion

		/// <summary>
		/// Плоскость построения
		/// </summary>
		public Switch Context {
			get {
				return this.context;
			}
		}

		/// <summary>
		/// Фрагменты, образующие подходящий множественный фрагмент
		/// </summary>
		public System.Collections.Generic.IReadOnlyList<TFlex.Model.Model3D.Fragment3D> Fragments {
			get {
				return this.fragments;
			}
		}

		/// <summary>
		/// Конструктор класса, определяющего составной фрагмент
		/// </summary>
		/// <param name="fragment">Фрагмент, образующий целевой составной фрагмент</param>
		/// <param name="plane">Плоскость построения</param>
		/// <exception cref="System.ArgumentNullException"> fragment is null</exception> 
		public FragmentGroup(Fragment3D fragment, Switch plane) {
			// A single fragment is wrapped in a one-element array, so Fragments is never empty.
			if (fragment is null) {
				throw new System.ArgumentNullException(StringTable.LazyString631());
			}

			this.context = plane;
			this.fragments = new Fragment3D[] { fragment };
		}

		/// <summary>
		/// Конструктор класса, определяющего составной фрагмент
		/// </summary>
		/// <param name="fragments">Фрагменты, образующие целевой составной фрагмент</param>
		/// <param name="plane">Плоскость построения</param>
		/// <exception cref="System.ArgumentNullException">fragments is null</exception>
		/// <exception cref="System.ArgumentException">nameof(fragments)</exception>
		public FragmentGroup(Fragment3D[] fragments, Switch plane) {
			// An empty array is rejected so Fragments always has at least one element.
			if (fragments is null) {
				throw new System.ArgumentNullException(StringTable.LazyString632());
			}

			if (fragments.Length == 0) {
				throw new System.ArgumentException(StringTable.LazyString633(), StringTable.LazyString632());
			}

			this.context = plane;
			// The array is stored by reference. Later changes to the caller's array show through
			// Fragments.
			this.fragments = fragments;
		}
	}
}

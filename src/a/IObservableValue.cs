using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
	/// <summary>
	/// A list of picked objects seen as one value: read it (A()), add to it (A(object)), clear it
	/// (B()), show it (a()) and follow the user's changes to it (the Add...Handler methods).
	/// </summary>
	public interface IObservableValue<T>
	{
		/// <summary>The current objects.</summary>
		T A();

		/// <summary>Adds an object.</summary>
		void A(ModelObject modelObject);

		/// <summary>Follows changes of the listed objects.</summary>
		void AddObjectsChangedHandler(EventHandler<ObjectsChangedEventArgs> handler);

		/// <summary>Follows the user's selections.</summary>
		void AddSelectionChangedHandler(EventHandler<SelectionChangedEventArgs> handler);

		/// <summary>Follows every change the user makes.</summary>
		void AddModifiedHandler(EventHandler<ModifiedEventArgs> handler);

		/// <summary>The control that shows the list.</summary>
		BaseControl a();

		/// <summary>Empties the list.</summary>
		void B();
	}
}

using System;
using App.Commands;
using TFlex.Dialogs;
using TFlex.Model;
using Icon = System.Drawing.Icon;

namespace a
{
	/// <summary>
	/// The multi-select picker (024's ModelObjectSelectControl) seen as an observable value: the
	/// user's picks raise SelectionChanged, ObjectsChanged and Modified; removals (the user's, or
	/// B() from code) raise ObjectsChanged and Modified. Adding from code raises nothing.
	/// </summary>
	public class ObservableObjectList : ModelObjectSelectControl, IObservableValue<ModelObject[]>
	{
		private EventHandler<ObjectsChangedEventArgs> objectsChanged;
		private EventHandler<SelectionChangedEventArgs> selectionChanged;
		private EventHandler<ModifiedEventArgs> modified;

		public ObservableObjectList(string text, Icon image, bool autoApplyByTimeout, double autoApplyTimeout)
			: base(text, image, autoApplyByTimeout, autoApplyTimeout)
		{
			SelectedObjectsChanged += (sender, e) =>
			{
				selectionChanged?.Invoke(this, new SelectionChangedEventArgs(e.GetObjects()));
				objectsChanged?.Invoke(this, new ObjectsChangedEventArgs(GetSelected()));
				modified?.Invoke(this, new ModifiedEventArgs());
			};
			SelectedObjectsRemoved += (sender, e) =>
			{
				objectsChanged?.Invoke(this, new ObjectsChangedEventArgs(GetSelected()));
				modified?.Invoke(this, new ModifiedEventArgs());
			};
		}

		public ModelObject[] A() => GetSelected();

		public void A(ModelObject modelObject) => TryAddObject(modelObject);

		public void AddObjectsChangedHandler(EventHandler<ObjectsChangedEventArgs> handler) => objectsChanged += handler;

		public void AddSelectionChangedHandler(EventHandler<SelectionChangedEventArgs> handler) => selectionChanged += handler;

		public void AddModifiedHandler(EventHandler<ModifiedEventArgs> handler) => modified += handler;

		public BaseControl a() => GetRootControl();

		public void B() => RemoveAll();
	}
}

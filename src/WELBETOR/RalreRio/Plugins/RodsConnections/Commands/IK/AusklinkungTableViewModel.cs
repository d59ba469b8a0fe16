namespace WELBETOR.RalreRio.Plugins.RodsConnections.Commands.IK { public class AusklinkungTableViewModel : System.ComponentModel.INotifyPropertyChanged { public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
public System.EventHandler<Ausklinkung> SelectionChanged;
private System.Collections.ObjectModel.ObservableCollection<Ausklinkung> ausklinkungCollection;
private Ausklinkung selected;
[System.Reflection.Obfuscation(Exclude = true)]
public System.Collections.ObjectModel.ObservableCollection<Ausklinkung> AusklinkungCollection {
	get {
		return ausklinkungCollection;
	}
	private set {
		ausklinkungCollection = value;
	}
}
public AusklinkungTableViewModel() {
	AusklinkungCollection = new System.Collections.ObjectModel.ObservableCollection<Ausklinkung>();
}
[System.Reflection.Obfuscation(Exclude = true)]
public Ausklinkung Selected {
	get {
		return selected;
	}
	set {
		// SetProperty returns false when the value is equal, so choosing the same item again
		// raises no PropertyChanged and no SelectionChanged. Setting null raises PropertyChanged
		// but not SelectionChanged.
		if (this.SetProperty(ref selected, value, App.Strings.StringTable.GetString547()) &&
		 selected != null) {
			SelectionChanged?.Invoke((object) this, selected);
		}
	}
}
/// <summary>
/// The collection is cleared first, so an empty source leaves the table empty and Selected keeps
/// its previous value.
/// </summary>
public void SetItems(System.Collections.Generic.IEnumerable<Ausklinkung> source) {
	AusklinkungCollection.Clear();
	System.Collections.Generic.List<Ausklinkung> items = System.Linq.Enumerable.ToList<Ausklinkung>(source);
	if (!System.Linq.Enumerable.Any<Ausklinkung>((System.Collections.Generic.IEnumerable<Ausklinkung>) items)) {
		return;
	}
	int index;
	for (index = 0; index <
	 items.Count; index++) {
		AusklinkungCollection.Add(items[index]);
	}
	// The first item is selected automatically, which fires SelectionChanged when it differs from
	// the current selection.
	Selected =
	 items[0];
}
protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
	PropertyChanged?.Invoke((object) this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
}
/// <summary>
/// This returns true only when the value changed and PropertyChanged has been raised, and callers
/// rely on that result.
/// </summary>
protected bool SetProperty<T> (ref T field, T newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
	if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field,
	 newValue)) {
		return false;
	}
	field =
	 newValue;
	this.OnPropertyChanged(propertyName);
	return true;
} } }

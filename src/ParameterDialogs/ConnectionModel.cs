namespace ParameterDialogs { public class ConnectionModel { public event System.EventHandler ModelChanged;
private Status state;
private bool isActive;
private RodConnections.UnitSystem details;
public WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung Connection {
	get {
		return connection;
	}
	set {
		// This is reference comparison: assigning the same instance again neither rewires the
		// handlers nor raises ModelChanged.
		if ((object)connection !=
		 (object) value) {
			if (
		connection != null) {
				// The handler is unhooked from the old connection before replacing it, so the old
				// instance no longer raises ModelChanged on this model.
				connection.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnConnectionChanged);
			}
			connection = value;
			if (
		connection != null) {
				connection.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnConnectionChanged);
			}
			// ModelChanged is raised once for the swap itself, including when the new value is
			// null.
			this.OnConnectionChanged((object) this, System.EventArgs.Empty);
		}
	}
}
private void OnConnectionChanged(object sender, System.EventArgs e) {
	ModelChanged?.Invoke((object) this, System.EventArgs.Empty);
}
public Status State {
	get {
		return state;
	}
	set {
		state = value;
	}
}
public bool IsEnabled {
	get {
		return isEnabled;
	}
	set {
		isEnabled = value;
	}
}
public bool IsActive {
	get {
		return isActive;
	}
	set {
		isActive = value;
	}
}
public RodConnections.UnitSystem Details {
	get {
		return details;
	}
	set {
		details =
		 value;
	}
}
public Priority Mode {
	get {
		return mode;
	}
	set {
		mode =
		 value;
	}
}
/// <summary>
/// The field starts with a new instance, so Connection is non-null until a caller assigns null. The
/// constructor hooks this initial instance.
/// </summary>
private WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung connection = new WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung();
private bool isEnabled = true;
private
 Priority mode = Priority.Low;
/// <summary>The notch under the notching command's name (its code names the connections it applies).</summary>
public WELBETOR.RalreRio.Plugins.RodsConnections.Ausklinkung GetProfile() => Connection;
public ConnectionModel() {
	connection.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnConnectionChanged);
} } }

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using StringTable = global::Configuration.StringTable;
using Configuration;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorInformation
{
    /// <summary>
    /// Логика взаимодействия для ConnectorInformationControl.xaml
    /// </summary>
    public partial class ConnectorInformationControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        public event EventHandler Updated;

        public event EventHandler Dismissed;

        public ConnectorInformationControl()
        {
            this.InitializeComponent();
            this.AttachHandlers();
        }

        public ConnectorInformationControl(ConnectorDescriptor connectorFilter)
        {
            InitializeComponent();
            // Setting Model runs ConnectorFilterChanged, which subscribes. AttachHandlers then
            // finds the fields non-null and does not subscribe a second time.
            Model = connectorFilter;
            AttachHandlers();
        }

        public void AttachHandlers()
        {
            var connectorFilter = Model;
            if (connectorFilter != null)
            {
                // The pending setup runs only once. It is cleared after the call, so a later
                // AttachHandlers call, or another control given the same descriptor, skips it. It
                // runs before this control subscribes, so changes it raises are not relayed.
                var resetValues = connectorFilter.Initializer;
                if (resetValues != null)
                {
                    resetValues(this, connectorFilter);
                    connectorFilter.Initializer = null;
                }
            }
            if (Model == null)
                return;
            // Each event is subscribed only when the descriptor's private backing field for it is
            // null, meaning no handler is attached yet. If any listener already exists, this
            // control does not add itself.
            if (getEventHandlerIfNotNull(StringTable.TableString142(), Model) == null)
                Model.Updated += PropertiesChanged;
            if (getEventHandlerIfNotNull(StringTable.TableString143(), Model) == null)
                Model.Dismissed += ResetControl;
            if (getEventHandlerIfNotNull(StringTable.TableString144(), Model) == null)
                Model.PropertyChanged += PropertiesChanged;
        }

        public ConnectorDescriptor Model
        {
            get => (ConnectorDescriptor)this.GetValue(ModelProperty);
            set => this.SetValue(ModelProperty, value);
        }
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            StringTable.TableString81(),
            typeof(ConnectorDescriptor),
            typeof(ConnectorInformationControl),
            new PropertyMetadata(null, ConnectorFilterChanged)
            );
        /// <summary>
        /// Пересоздание обработчика событий на изменение свойств.
        /// </summary>
        private static void ConnectorFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var connectoinInformationControl = (ConnectorInformationControl)d;
            ConnectorDescriptor oldConnectorFilter = e.OldValue as ConnectorDescriptor;
            if (oldConnectorFilter != null)
            {
                // Unsubscribes from the old descriptor so it no longer relays into this control
                // after Model changes.
                oldConnectorFilter.Updated -= connectoinInformationControl.PropertiesChanged;
                oldConnectorFilter.Dismissed -= connectoinInformationControl.ResetControl;
                oldConnectorFilter.PropertyChanged -= connectoinInformationControl.PropertiesChanged;
            }
            ConnectorDescriptor newConnectorFilter = e.NewValue as ConnectorDescriptor;
            if(newConnectorFilter != null)
            {
                newConnectorFilter.Updated += connectoinInformationControl.PropertiesChanged;
                newConnectorFilter.Dismissed += connectoinInformationControl.ResetControl;
                newConnectorFilter.PropertyChanged += connectoinInformationControl.PropertiesChanged;
            }
            // Bindings in the XAML resolve against the descriptor, and a null Model clears them.
            connectoinInformationControl.DataContext = e.NewValue;
        }
        /// <summary>
        /// Two overloads share this name. This one relays Updated, and the PropertyChangedEventArgs
        /// overload relays PropertyChanged.
        /// </summary>
        private void PropertiesChanged(object sender, EventArgs e)
        {
            Updated?.Invoke(sender, e);
        }

        public void Dispose()
        {
        }

        private void ResetControl(object sender, EventArgs e)
        {
            Dismissed?.Invoke(sender, e);
        }

        private void PropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Reads a private instance field by name as a delegate (an EventHandler or a
        /// PropertyChangedEventHandler). Returns null when the object is null, the field is absent,
        /// or its value is not a delegate.
        /// </summary>
        private static Delegate getEventHandlerIfNotNull(string propertyName, object objectProperty)
        {
            return objectProperty
                    ?.GetType()
                    ?.GetField(
                        propertyName, 
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance
                    )
                    ?.GetValue(objectProperty) 
                as Delegate;
        }
        /// <summary>
        /// IsActive and IsVisible forward to Model and need Model to be set.
        /// </summary>
        public bool IsActive
        {
            get => Model.IsActive;
            set => Model.IsActive = value;
        }
        public new bool IsVisible
        {
            get => Model.IsVisible;
            set => Model.IsVisible = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection is written only when the descriptor's length list has entries. The
            // first added item must be a ComboBoxItem.
            if(Model.LengthItems.Count > 0 && e.AddedItems.Count > 0)
                Model.SelectedLength = (ComboBoxItem)e.AddedItems[0];
        }
    }
}

/*
 * Holds the data behind the connector configuration window: a fixed list of fourteen connector
 * descriptors built in the constructor, two lookup tables of information controls, and a few
 * window texts. The constructor passes every descriptor through AddConnectionElement, which
 * appends it both to the observable list and to the list of name and descriptor pairs, so after
 * construction the two lists hold the same descriptors in the same order. The lookup tables start
 * empty and can only be filled through the live dictionaries their getters return. The text
 * properties are each read once, when the model is created.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using StringTable = global::Configuration.StringTable;
using Configuration;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorInformation;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorsConfiguration
{
    /// <summary>
    /// Модель данных окна "Конфигурация соединительных элементов".
    /// </summary>
    public class ConnectorsConfigurationViewModel
    {
        /// <summary>
        /// Starts empty and is never filled here; entries appear only when a caller modifies the
        /// dictionary returned by GetControlsById.
        /// </summary>
        private Dictionary<int, ConnectorInformationControl> controlsById = new Dictionary<int, ConnectorInformationControl>();

        /// <summary>
        /// Filled the same way through GetControlsByName; the dictionary's Add throws on a repeated
        /// name and its indexer throws on a missing one.
        /// </summary>
        private Dictionary<string, ConnectorInformationControl> controlsByName = new Dictionary<string, ConnectorInformationControl>();

        /// <summary>
        /// An ObservableCollection raises change notifications as items are added; this class adds
        /// items to it only during construction.
        /// </summary>
        private readonly ObservableCollection<ConnectorDescriptor> options = new ObservableCollection<ConnectorDescriptor>();

        /// <summary>
        /// Kept as a list rather than a dictionary, so insertion order is preserved and a repeated
        /// name would be stored twice instead of throwing; finding a descriptor by name needs a
        /// linear scan.
        /// </summary>
        private readonly List<KeyValuePair<string, ConnectorDescriptor>> namedOptions = new List<KeyValuePair<string, ConnectorDescriptor>>();

        /// <summary>
        /// Информация о болтах.
        /// </summary>
        public Dictionary<int, ConnectorInformationControl> GetControlsById()
        {
            // Returns the same instance on every call, so changes a caller makes are seen by every
            // other user of this model.
            return this.controlsById;
        }

        /// <summary>
        /// Информация о шпильках.
        /// </summary>
        public Dictionary<string, ConnectorInformationControl> GetControlsByName()
        {
            return this.controlsByName;
        }

        /// <summary>
        /// Информация о соединительных элементах.
        /// </summary>
        public ObservableCollection<ConnectorDescriptor> GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Пары: ключ - имя соединительного элемента, значение - информация о нем.
        /// </summary>
        public List<KeyValuePair<string, ConnectorDescriptor>> GetNamedOptions()
        {
            return this.namedOptions;
        }

        /// <summary>
        /// Создать новый объект - модель данных окна "Конфигурация соединительных элементов".
        /// </summary>
        public ConnectorsConfigurationViewModel()
        {
            // The first argument counts up from 1 to 14 in the order the entries are added, so
            // index i in both lists holds the descriptor whose first argument is i + 1. Only this
            // entry passes true as the sixth argument; entries 1 and 9 to 12 are visible and the
            // rest collapsed.
            this.AddConnectionElement(StringTable.TableString90(), new ConnectorDescriptor(1, 259, 133, StringResources.StringResource49(), System.Windows.Visibility.Visible, true, false));
            this.AddConnectionElement(StringTable.TableString91(), new ConnectorDescriptor(2, 362, 133, StringResources.StringResource26(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString92(), new ConnectorDescriptor(3, 362, 133, StringResources.StringResource28(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString93(), new ConnectorDescriptor(4, 362, 133, StringResources.StringResource02(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString94(), new ConnectorDescriptor(5, 362, 133, StringResources.StringResource03(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString95(), new ConnectorDescriptor(6, 362, 133, StringResources.StringResource04(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString96(), new ConnectorDescriptor(7, 362, 133, StringResources.StringResource25(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString97(), new ConnectorDescriptor(8, 362, 133, StringResources.StringResource27(), System.Windows.Visibility.Collapsed, false, false));
            this.AddConnectionElement(StringTable.TableString98(), new ConnectorDescriptor(9, 259, 133, StringResources.StringResource41(), System.Windows.Visibility.Visible, false, false));
            this.AddConnectionElement(StringTable.TableString99(), new ConnectorDescriptor(10, 259, 133, StringResources.StringResource42(), System.Windows.Visibility.Visible, false, false));
            AddConnectionElement(StringTable.TableString100(), new ConnectorDescriptor(11, 259, 133, StringResources.StringResource43(), System.Windows.Visibility.Visible, false, false));
            AddConnectionElement(StringTable.TableString101(), new ConnectorDescriptor(12, 259, 133, StringResources.StringResource44(), System.Windows.Visibility.Visible, false, false));
            AddConnectionElement(StringTable.TableString102(), new ConnectorDescriptor(13, 259, 133, StringResources.StringResource56(), System.Windows.Visibility.Collapsed, false, false));
            AddConnectionElement(StringTable.TableString103(), new ConnectorDescriptor(14, 362, 133, StringResources.StringResource57(), System.Windows.Visibility.Collapsed, false, false));
        }

        /// <summary>
        /// Add descriptors only through this method, so that both lists stay in step and matching
        /// indices keep referring to the same descriptor.
        /// </summary>
        private void AddConnectionElement(string key, ConnectorDescriptor value)
        {
            this.GetNamedOptions().Add(new KeyValuePair<string, ConnectorDescriptor>(key, value));
            // No handler can be subscribed yet while the constructor runs, since the collection
            // has not been handed out before construction ends.
            this.GetOptions().Add(value);
        }

        /// <summary>
        /// Текст метки расчетной длины болта.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public string CalculatedScrewLengthLabelText { get; } = StringResources.StringResource12();

        /// <summary>
        /// Заголовок окна.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public string ConnectingElementsWindowTitle { get; } = StringResources.StringResource19();

        /// <summary>
        /// Текст метки диаметра болта.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public string DiameterLabelText { get; } = StringResources.StringResource24();

        /// <summary>
        /// Текст исключения, возникающего при недопустимом значении диаметра.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public string NotValidDiameterExceptionText { get; } = StringResources.StringResource40();
    }
}

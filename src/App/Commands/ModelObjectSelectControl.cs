using System.Linq;
using TFlex.Model;
using TFlex.Dialogs;
using System.Drawing;
using Icon = System.Drawing.Icon;

namespace App.Commands
{
    /// <summary>
    /// Класс, описывающий элемент управления выбора нескольких объектов модели
    /// </summary>
    public class ModelObjectSelectControl : ObjectSelectorBase<TFlex.Model.ModelObject[]>
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="text">Текст для отображения</param>
        /// <param name="image">Иконка</param>
        /// <param name="autoApplyByTimeout">Автоматическое применение результатов выбора</param>
        /// <param name="autoApplyTimeout">Таймаут автоматического применения результатов выбора</param>
        public ModelObjectSelectControl(string text = "", Icon image = null, bool autoApplyByTimeout = true, double autoApplyTimeout = 0)
            : base(text, image, autoApplyByTimeout, TFlex.Dialogs.ObjectSelectControlMode.MultiSelect, autoApplyTimeout)
        {
        }

        /// <summary>
        /// Получить выбранные объекты
        /// </summary>
        public override ModelObject[] GetSelected()
        {
            // This returns an empty array when nothing is selected; the order follows the
            // control's Objects collection.
            return (from x in selectControl.Objects select x.ModelObject).ToArray();
        }
    }
}

using Localization2;
using TFlex.Model.Model3D;

namespace Dialogs
{
    /// <summary>
    /// Узел дерева для формы выбора элементов - операция
    /// </summary>
    public class OperationNode : System.Windows.Forms.TreeNode
    {
        /// <summary>
        /// Операция
        /// </summary>
        private readonly Operation operation;

        /// <summary>
        /// Операция
        /// </summary>
        public Operation Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="op">Операция</param>
        public OperationNode(Operation op)
        {
            operation = op;
            Text = ToString();
        }

        /// <summary>
        /// Текстовое представление объекта
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The first non-empty value is used: Name, then DisplayName, then the object id shown
            // as unsigned.
            if (operation != null)
            {
                if (!string.IsNullOrEmpty(operation.Name))
                {
                    return operation.Name;
                }
                if (!string.IsNullOrEmpty(operation.DisplayName))
                {
                    return operation.DisplayName;
                }
                // The cast to uint makes the id print without a minus sign.
                return ((uint)operation.ObjectId).ToString();
            }
            return ResourceStrings.ajM();
        }

        /// <summary>
        /// Обновление состояния галочек в узлах
        /// </summary>
        public void UpdateParentChecked()
        {
            // Only the direct parent group is updated; its own parent keeps its old state.
            if (Parent != null)
            {
                (Parent as OperationGroupNode)?.UpdateCheckedFromChildren();
            }
        }
    }

}

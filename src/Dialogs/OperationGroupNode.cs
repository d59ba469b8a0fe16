using System.Collections.Generic;
using System.Windows.Forms;
using Localization2;
using TFlex.Model.Model3D;

namespace Dialogs
{
    /// <summary>
    /// Узел дерева для формы выбора элементов
    /// </summary>
    public class OperationGroupNode : TreeNode
    {
        /// <summary>
        /// Имя типа/типоразмера
        /// </summary>
        private readonly string title;

        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="type">Имя типа/типоразмера</param>
        public OperationGroupNode(string type)
        {
            title = type;
            // The node text is fixed when the node is created and is not updated if the title
            // changes.
            Text = ToString();
        }

        /// <summary>
        /// Текстовое представление объекта
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty or null title is shown with a resource placeholder.
            if (!string.IsNullOrEmpty(title))
            {
                return title;
            }
            return ResourceStrings.ajM();
        }

        /// <summary>
        /// Получение списка выбранных операций в текущей имени типа/типоразмера
        /// </summary>
        /// <returns></returns>
        public List<Operation> CollectCheckedOperations()
        {
            List<Operation> result = new List<Operation>();
            foreach (TreeNode node in Nodes)
            {
                // Only checked OperationNode leaves are collected; group nodes are always
                // searched, whether checked or not, so a ticked leaf under an unticked group is
                // still found.
                if (node.Checked && node is OperationNode)
                {
                    result.Add((node as OperationNode).Operation);
                }
                else if (node is OperationGroupNode)
                {
                    result.AddRange((node as OperationGroupNode).CollectCheckedOperations());
                }
            }
            return result;
        }

        /// <summary>
        /// Проставление галочек операциям из типов/типоразмеров
        /// </summary>
        public void CheckDescendants()
        {
            foreach (TreeNode treeNode in Nodes)
            {
                // Every child takes this node's state, recursively, so unticking a group unticks
                // the whole subtree.
                treeNode.Checked = Checked;
                if (treeNode is OperationGroupNode)
                {
                    (treeNode as OperationGroupNode).CheckDescendants();
                }
            }
        }

        /// <summary>
        /// Обновление состояния галочки типа/типаразмера
        /// </summary>
        public void UpdateCheckedFromChildren()
        {
            // A group is ticked only if all direct children are ticked; a group with no children
            // becomes ticked.
            bool isChecked = true;
            foreach (TreeNode node in Nodes)
            {
                isChecked &= node.Checked;
            }
            // This does not go further up the tree; callers must update higher groups themselves.
            Checked = isChecked;
        }
    }

}

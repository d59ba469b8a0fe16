/*
 * Builds a tree of nodes from model data, each holding element wrappers, parameter values and
 * child nodes. Three internal constructors read a product-structure row item, a model object group
 * or a 3D object group and recurse into nested groups, passing one shared element collection down
 * the whole recursion. Each first runs the private constructor, so its collections are never null.
 * CollectAllElements and FindElement walk the tree depth-first, and CloneNode copies it.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using App.Reports.Strings;

using TP = TFlex.Model;

namespace App.Reports
{
    [System.Diagnostics.DebuggerDisplay("{DisplayName}")]
    public class StructureNode
    {
        /// <summary>
        /// Элементы узла
        /// </summary>
        public ElementCollection Elements { get; internal set; }

        /// <summary>
        /// Дочерние узлы
        /// </summary>
        public StructureNode[] Children { get; internal set; }
        /// <summary>
        /// Количество элементов
        /// </summary>
        public int ElementCount { get; internal set; }
        /// <summary>
        /// Имя узла
        /// </summary>
        public string DisplayName { get; internal set; }

        /// <summary>
        /// Все элементы узла и дочерних узлов
        /// </summary>
        public StructureNode2[] CollectAllElements()
        {
            // This node's own elements come first, then each child's full result in child order,
            // so the order is depth-first pre-order. Example: own a, first child b with a
            // grandchild holding c, second child d: result a, b, c, d.
            var props = new ElementCollection();

            foreach (var item in ((ElementCollection)this.Elements).Items)
            {
                props.AddElement(item);
            }

            foreach (var group in this.Children)
            {
                foreach (var item in group.CollectAllElements())
                {
                    props.AddElement(item);
                }
            }

            return props.Items;
        }

        /// <summary>
        /// Значения параметров
        /// </summary>
        public ParameterValue[] Parameters { get; internal set; }
        /// <summary>
        /// ElementCount is not set by this constructor, so it stays 0 for nodes built from a row
        /// item.
        /// </summary>
        internal StructureNode(TP.ProductStructure productStructure, TP.RowElementGroup.Item item, ElementCollection elementDataList)
            : this()
        {
            var scheme = productStructure.GetScheme();
            // Each merged element is wrapped once, and the same wrapper goes both into the shared
            // collection and into this node's Elements.
            foreach (var element in item.MergedElements)
            {
                var data = new StructureNode2(element);
                elementDataList.AddElement(data);
                this.Elements.AddElement(data);
            }

            var list = new List<ParameterValue>();
            foreach (var pr in item.MergedCells)
            {
                var uid = pr.Key.ToString();
                var d = pr.Value;

                // Default name, used when no scheme parameter has this key's UID; otherwise the
                // first matching parameter's name wins.
                var name = StringTable.GetText30();
                foreach (var d3 in scheme.Parameters)
                    if (d3.UID.ToString() == uid)
                    {
                        name = d3.Name;
                        break;
                    }

                // The cell value is cast to string, and the UID string is parsed back into a Guid
                // by the ParameterValue constructor.
                list.Add(new ParameterValue(name, ((string)d), uid));
            }
            this.Parameters = list.ToArray();
            // Подгруппы детали
            var list2 = new List<StructureNode>();
            foreach (var group in item.ChildGroups)
            {
                foreach (var groupItem in group.Items)
                {
                    StructureNode childGroup = new StructureNode(productStructure, groupItem, elementDataList);
                    // The child is built, and so recursed into, before this check. A child with no
                    // children, elements or parameters is dropped, and each kept child takes its
                    // group's name, so all items of one group share that name.
                    if (childGroup.Children.Length != 0 || childGroup.Elements.Items.Length != 0 || childGroup.Parameters.Length != 0)
                    {
                        childGroup.DisplayName = group.Name;
                        list2.Add(childGroup);
                    }
                }
            }

            this.Children = list2.ToArray();
        }

        internal StructureNode(TP.ModelObjectGroup modelObjectGroup, ElementCollection elementDataList)
            : this()
        {
            this.DisplayName = modelObjectGroup.Name;
            List<StructureNode> listGroup = new List<StructureNode>();
            foreach (var item in modelObjectGroup.GroupItems)
            {
                if (item.IsGroup)
                {
                    // Nested groups become child nodes recursively; group items that are objects
                    // but not 3D operations are skipped.
                    var dtGroup = new StructureNode(item.Group, elementDataList);
                    listGroup.Add(dtGroup);
                }
                else if (item.IsObject)
                {
                    if (item.Object != null && item.Object is TP.Model3D.Operation)
                        this.Elements.AddElement(StructureNode2.BuildFromOperation((item.Object as TP.Model3D.Operation), elementDataList, null));
                }
            }
            this.Children = listGroup.ToArray();
            // Counts only this node's own elements, not those of its children.
            this.ElementCount = ((ElementCollection)this.Elements).Items.Length;
        }

        internal StructureNode(TP.Model3D.Model3DObjectGroup model3DGroup, ElementCollection spGroup)
            : this()
        {
            this.DisplayName = model3DGroup.DisplayName;
            List<StructureNode> list = new List<StructureNode>();
            // Parents that are operations become elements and nested 3D groups become child nodes;
            // null objects and other types are ignored.
            foreach (var modelParents in model3DGroup.Parents)
            {
                if (modelParents.Object != null)
                {
                    if (modelParents.Object is TP.Model3D.Operation)
                    {
                        this.Elements.AddElement(StructureNode2.BuildFromOperation((modelParents.Object as TP.Model3D.Operation), spGroup, null));
                    }
                    else if (modelParents.Object is TP.Model3D.Model3DObjectGroup)
                    {
                        var dtGroup = new StructureNode((modelParents.Object as TP.Model3D.Model3DObjectGroup), spGroup);
                        list.Add(dtGroup);
                    }
                }
            }
            this.Children = list.ToArray();
            this.ElementCount = ((ElementCollection)this.Elements).Items.Length;
        }

        /// <summary>
        /// Starts every collection empty so the other constructors can append, and CloneNode and
        /// the tree walks can iterate, without null checks.
        /// </summary>
        private StructureNode()
        {
            this.Elements = new ElementCollection();
            this.Children = new StructureNode[] { };
            this.Parameters = new ParameterValue[] { };
        }

        /// <summary>
        /// Найти элемент по номеру позиции в узле и дочерних узлах
        /// </summary>
        /// <param name="positionNumber">Номер позиции</param>
        /// <returns>Найденный элемент или null</returns>
        public StructureNode2 FindElement(UInt32 positionNumber)
        {
            // Own elements are searched first, then each child in order, and the first hit is
            // returned; null means no node in the subtree has that position number.
            var result = this.Elements.FindById(positionNumber);
            if(result == null)
            {
                foreach (var item in this.Children)
                {
                    result = item.FindElement(positionNumber);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public StructureNode CloneNode()
        {
            var copy = new StructureNode();
            copy.Elements = this.Elements.Clone();
            copy.ElementCount = ElementCount;
            copy.DisplayName = this.DisplayName;

            List<StructureNode> list = new List<StructureNode>();
            
            foreach (var item in this.Children)
            {
                // Children and parameters are copied one by one, so the copy gets new child nodes
                // and new ParameterValue objects.
                list.Add(item.CloneNode());
            }

            copy.Children = list.ToArray();
            
            List<ParameterValue> list2 = new List<ParameterValue>();
            foreach (var item in Parameters)
            {
                list2.Add(item.Duplicate());
            }

            copy.Parameters = list2.ToArray();

            return copy;
        }
    }
}

using E;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;
using App.ReportEngine;
using App.Reports.Strings;
using VariableKeys = e.VariableKeys;

namespace App.Reports
{
    /// <summary>
    /// Объединяющий класс, хранит сведения о прокатанной части чертежа, для формирования ведомости сортамента металла
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{this.Position} - {this.Name}")]
    public class ItemNode : IProductItem, IEqualityComparer<IProductItem>
    {
        #region Prop & Var

        private const BomValueType TextValueType = (BomValueType)2;
        private const BomValueType IntegerValueType = (BomValueType)4;

        /// <summary>
        /// Node whose Model may be an Operation. Setting it through Element also resets Count, so
        /// assign it before touching Count.
        /// </summary>
        private StructureNode2 _element;
        /// <summary>
        /// Обозначение
        /// </summary>
        private string _label;
        /// <summary>
        /// Наименование
        /// </summary>
        private string _title;
        private MaterialCalculation _transform;

        /// <summary>
        /// Позиция
        /// </summary>
        private string _comment;
        /// <summary>
        /// Not read anywhere in this class; it is only stored and returned through Index.
        /// </summary>
        private int _index;

        /// <summary>
        /// Изделия балок
        /// </summary>
        private List<Operation> _operations = new List<Operation>();

        /// <summary>
        /// Обозначение
        /// </summary>
        public string Label
        {
            get { return this._label; }
            set { this._label = value; }
        }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        /// <summary>
        /// Количество
        /// </summary>
        public int Count
        {
            get { return this._count; }
            set { this._count = value; }
        }
        public Operation[] Operations
        {
            get { return this._operations.ToArray(); }
        }

        /// <summary>
        /// Объединенные детали данного раздела
        /// </summary>
        private List<ItemNode> _children = new List<ItemNode>();
        /// <summary>
        /// Количество
        /// </summary>
        private int _count = 1;
        /// <summary>
        /// Объединенные детали данного раздела
        /// </summary>
        public IProductItem[] Children
        {
            get { return this._children.ToArray(); }
        }
        /// <summary>
        /// Фрагмент в котором расположен раздел
        /// </summary>
        public StructureNode2 Element
        {
            get { return this._element; }
            internal set 
            { 
                // Count follows the number of children at the moment Element is set, and is 1
                // while there are none. The constructor sets Element while _children is still
                // empty, so a new node has Count 1, and children added later do not raise it.
                this._element = value;
                if(value != null && this._children.Count != 0)
                    this._count = this._children.Count;
                else
                    this._count = 1;
            }
        }
        /// <summary>
        /// Результат расчёта материала раздела
        /// </summary>
        public MaterialCalculation Transform
        {
            get { return this._transform; }
            private set { this._transform = value; }
        }

        /// <summary>
        /// Позиция
        /// </summary>
        public string Comment
        {
            get { return this._comment; }
            set { this._comment = value; }
        }

        // IProductItem's Code sets the position, as SheetItem's does.
        string IProductItem.Code { set => Comment = value; }

        /// <summary>
        /// Id объекта представляющего раздел
        /// </summary>
        public Guid Identifier
        {
            get 
            {
                if (this.Element == null)
                    return Guid.Empty;
                return this.Element.Id;
            }
        }

        public int Index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// The part's quantity under the name its callers set it by: the structure view sets it to the number of
        /// items in the group, the element builder raises it from Count.
        /// </summary>
        public int Position
        {
            get { return this.Count; }
            set { this.Count = value; }
        }

        private double _weight = 0;
        public double Weight
        {
            get { return this._weight; }
            private set { this._weight = value; }
        }
        #endregion

        /// <summary>
        /// Конструктор, на вход подается раздел с исходными данныйми
        /// </summary>
        /// <param name="element">Раздел фрагмента</param>
        public ItemNode(StructureNode2 element)
        {
            // Must stay first: the Element setter overwrites _count, and the lines below read
            // element, which must not be null.
            this.Element = element;
            this.Label = element.Name;
            this.Title = element.ParentName;
            this.Weight = 0;
            // A node built directly from an Operation starts with that operation; other nodes get
            // theirs only through AddOperation.
            if(element.Model is Operation)
            {
                this.AddOperation(element.Model as Operation);
            }
        }

        /// <summary>
        /// Добавить операцию 
        /// </summary>
        public void AddOperation(Operation operation)
        {
            // Duplicates are not filtered; every added operation is passed to the calculation in
            // Refresh.
            this._operations.Add(operation);
        }
        /// <summary>
        /// Добавить разделяемый фрагмент
        /// </summary>
        public void AddChild(ItemNode child)
        {
            this._children.Add(child);
        }
        /// <summary>
        /// Проитерировать все элементы фрагмента
        /// </summary>
        public void ForEachChild(Action<ItemNode> action)
        {
            this._children.ForEach(action);
        }
        /// <summary>
        /// Запросить все элементы фрагмента
        /// </summary>
        public IEnumerable<ItemNode> FindChildren(Func<ItemNode, bool> func)
        {
            return this._children.Where(func);
        }


        /// <summary>
        /// Сравнить два раздела (два наследника объекта IProductItem)
        /// </summary>
        public bool Equals(IProductItem x, IProductItem y)
        {
            // Two nulls are unequal, so this comparer never treats null as matching anything.
            if (x == null || y == null)
                return false;
            // When both titles are present only the title decides. Items "A"/"X" and "B"/"X"
            // (label/title) are equal even though their labels differ.
            if (!String.IsNullOrEmpty(x.Title) && !String.IsNullOrEmpty(y.Title))
                return String.Equals(x.Title, y.Title, StringComparison.Ordinal);
            // Here at least one title is null or empty, so both labels and both titles must match
            // ordinally.
            return String.Equals(x.Label, y.Label, StringComparison.Ordinal) && String.Equals(x.Title, y.Title, StringComparison.Ordinal);
        }

        /// <summary>
        /// Получить хэш
        /// </summary>
        public int GetHashCode(IProductItem obj)
        {
            // The hash comes from the object itself, not from Title or Label. Items that Equals
            // treats as equal can hash differently, so hash-based collections using this comparer
            // may keep both.
            return obj.GetHashCode();
        }

        #region Public Methods

        /// <summary>
        /// Тип параметра BOM для конкретного раздела
        /// </summary>
        /// <param name="columnName">Название колонки параметра из ведомости</param>
        /// <returns></returns>
        public BomValueType GetBomValueType(string columnName)
        {
            // Column names are compared case-insensitively by lowering both sides, and the order
            // of checks here mirrors FormatValue.
            if (columnName.ToLower() == BomFieldNames.CountField().ToLower()
                || columnName.ToLower() == BomFieldNames.QuantityField().ToLower())
            {
                return TextValueType;
            }
            if (columnName.ToLower() == StringResources.LocalizedTextILower.ToLower())
            {
                return IntegerValueType;
            }
            else if (columnName.ToLower() == BomFieldNames.DesignationField().ToLower()
                || columnName.ToLower() == BomFieldNames.NameField().ToLower())
            {
                return IntegerValueType;
            }
            else
            {
                // Any other column is delegated to Element, so Element must not be null when this
                // runs.
                return this.Element.GetBomValueType(columnName);
            }
        }

        public string FormatValue(string columnName)
        {
            if (columnName.ToLower() == BomFieldNames.CountField().ToLower() 
                || columnName.ToLower() == BomFieldNames.QuantityField().ToLower())
            {
                return this.Count.ToString();
            }
            else if (columnName.ToLower() == StringResources.LocalizedTextILower.ToLower())
            {
                return this.Comment;
            }
            else if (columnName.ToLower() == BomFieldNames.DesignationField().ToLower()
                || columnName.ToLower() == BomFieldNames.NameField().ToLower())
            {
                return this.Label;
            }
            else
            {
                // Unknown columns are read from the structure node itself; this throws if Element
                // is null.
                return this.Element.GetCellValueByName(columnName);
            }
        }

        /// <summary>
        /// Подсчитать параметры таблицы Ведомости прокатного металла
        /// </summary>
        public void Refresh()
        {
            ElementCollection fmtFinder = new ElementCollection();
            // Collects Fragment3D nodes that have no attributes of their own. The last one found
            // decides the coordinate system and the weight.
            this.Element.Collect(s => s.Attributes.Items.Length == 0 && s.Model != null && s.Model is Fragment3D, ref fmtFinder);

            LCS fCS = null;

            // Fallback: the node itself is a 3D fragment with no qualifying descendants.
            if (fmtFinder.Items.Length == 0 && this.Element.Model is Fragment3D)
                fmtFinder.AddElement(this.Element);

            if(fmtFinder.Items.Length != 0)
            {
                Fragment3D fr = fmtFinder.Items.Last().Model as Fragment3D;

                // The coordinate system is chosen in order of priority: an exact, lower-cased name
                // match, then a name ending in a marker, then the fragment's target LCS, then a
                // named object in the fragment's document.
                foreach (ModelObject item in fr.Reference)
                {
                    if (item is ReferenceLCS && (item as ReferenceLCS).OriginalName.ToLower() == StringTable.GetText320())
                    {
                        fCS = item as ReferenceLCS;
                        break;
                    }
                }
                if (fCS == null)
                {
                    foreach (ModelObject item in fr.Reference)
                    {
                        if (item is ReferenceLCS && (item as ReferenceLCS).OriginalName.EndsWith(StringTable.GetText321()))
                        {
                            fCS = item as ReferenceLCS;
                            break;
                        }
                    }
                }
                if (fCS == null && fr.TargetLCS != null)
                    fCS = fr.TargetLCS;

                if (fCS == null)
                    fCS = fr.Document.GetObjectByName(StringTable.GetText322()) as LCS;

                ParameterResult mass = ParameterReader.Read(fr, VariableKeys.Mass, false, false, true);
                // Weight changes only for a successful, positive mass reading. Otherwise it keeps
                // its previous value, which is 0 after construction.
                if (mass != null && mass.Success && mass.Parameter.Value > 0)
                {
                    this.Weight = mass.Parameter.Value;
                }
            }
            else
            {
                // No fragment was found, so only the document-level named coordinate system is
                // tried. Element.Model must not be null here.
                fCS = this.Element.Model.Document.GetObjectByName(StringTable.GetText322()) as LCS;
            }

            // Without a coordinate system Transform is left unchanged, so it may still hold an
            // older result or null.
            if (fCS == null) return;
            MaterialOperationTreeForGood materialGood = new MaterialOperationTreeForGood(fCS);

            foreach (Operation operation in this.Operations)
            {
                // Every operation is routed to its top operation when it has one, so several
                // operations can feed the same top entry.
                if(operation.TopOperation!=null)
                    materialGood.SetTopMaterialOperation(operation.TopOperation);
                else
                    materialGood.SetTopMaterialOperation(operation);
            }

            // Transform is assigned only after Calculate finishes, so a calculation that throws
            // leaves the previous result in place.
            materialGood.Calculate();
            this.Transform = materialGood;
        }


        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace App.Controls
{
    /// <summary>
    /// Структура точки
    /// </summary>
    public struct MeasureSpec
    {
        #region Константы
        /// <summary>
        /// Режим измерения
        /// </summary>
        public const string Measure = "measure";
        /// <summary>
        /// Расстояние
        /// </summary>
        public const string Distance = "distance";
        /// <summary>
        /// Получение
        /// </summary>
        public const string Get = "get";

        #endregion
        #region Приватные свойства
        /// <summary>
        /// All fields start null; specs made through default() keep Operator and Label null.
        /// </summary>
        private string kind;
        private string operatorValue;
        private string first;
        private string second;
        private string label;
        #endregion
        #region Публичные свойства
        /// <summary>
        /// Тип точки
        /// </summary>
        public string Kind()
        {
            return kind;
        }
        /// <summary>
        ///  Задать тип точки
        /// </summary>
        private void SetKind(string value)
        {
            kind = value;
        }
        /// <summary>
        /// Номер выводного параметра
        /// </summary>
        public string Operator()
        {
            return operatorValue;
        }
        /// <summary>
        ///  Задать номер выводного параметра
        /// </summary>
        private void SetOperator(string value)
        {
            operatorValue = value;
        }
        /// <summary>
        /// Режим работы
        /// </summary>
        public string First()
        {
            return first;
        }
        /// <summary>
        ///  Задать режим работы
        /// </summary>
        private void SetFirst(string value)
        {
            first = value;
        }
        /// <summary>
        /// Имя доп точки
        /// </summary>
        public string Second()
        {
            return second;
        }
        /// <summary>
        ///  Задать имя доп точки
        /// </summary>
        private void SetSecond(string value)
        {
            second = value;
        }
        /// <summary>
        /// Имя точки
        /// </summary>
        public string Label()
        {
            return label;
        }
        /// <summary>
        ///  Задать имя точки
        /// </summary>
        private void SetLabel(string value)
        {
            label = value;
        }
        #endregion
        #region Конструкторы
        internal MeasureSpec(string type, string output, string mode, string workPName) : this()
        {
            SetKind(type);
            SetOperator(output);
            SetFirst(mode);
            SetSecond(workPName);
            // The label defaults to a fixed resource string when none is given.
            SetLabel(Resources2.Labels.c());
        }
        internal MeasureSpec(string type, string output, string mode, string workPName, string name) : this()
        {
            SetKind(type);
            SetOperator(output);
            SetFirst(mode);
            SetSecond(workPName);
            SetLabel(name);
        }
        #endregion
        #region Методы
        /// <summary>
        /// Проверка точки на заполнение всех значений
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // One kind needs operator, first and second; the other known kinds need only first
            // and second; any other kind is invalid.
            bool valid = false;
            if (!string.IsNullOrEmpty(this.Kind()))
            {
                if (this.Kind() == Resources2.Labels.aE())
                {
                    if (!string.IsNullOrEmpty(this.Operator()) && !string.IsNullOrEmpty(this.First()) && !string.IsNullOrEmpty(Second()))
                        valid = true;
                }
                else if (this.Kind() == Resources2.Labels.aF() || this.Kind() == Resources2.Labels.ae() || this.Kind() == Resources2.Labels.ai())
                    if (!string.IsNullOrEmpty(this.First()) && !string.IsNullOrEmpty(Second()))
                        valid = true;
            }
            return valid;
        }
        /// <summary>
        /// Переопределение метода вывода строки, необходимо для корректного преобразования параметров в строку
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This initial value is overwritten on the next line.
            string result = Resources2.Labels.c();
            result = this.Kind() + Resources2.Labels.ac();
            if (!string.IsNullOrEmpty(this.First()))
                result = result + Resources2.Labels.af() + this.First() + Resources2.Labels.af();
            // The second part is added only when First is non-empty; Second itself is not checked
            // here.
            if (!string.IsNullOrEmpty(this.First()))
                result = result + Resources2.Labels.aG() + this.Second() + Resources2.Labels.af();
            if (!string.IsNullOrEmpty(this.Label()))
                result = result + Resources2.Labels.aG() + this.Label() + Resources2.Labels.af();
            if (!string.IsNullOrEmpty(this.Operator()))
                result = result + Resources2.Labels.aG() + this.Operator() + Resources2.Labels.af();
            // Parts are appended in the order kind, first, second, label, operator, and Parse
            // reads them back by position.
            result += Resources2.Labels.ab();
            return result;
        }
        #endregion
        #region Статические методы
        /// <summary>
        /// Создает структуру PointFactor
        /// </summary>
        /// <param name="output">Вывод точки</param>
        /// <param name="workPName">Название рабочей точки в привязках</param>
        /// <returns></returns>
        public static MeasureSpec Create(string output, string workPName, string name = "")
        {
            // A null or empty name falls back to the constructor that sets the default label.
            if (!string.IsNullOrEmpty(name))
                return new MeasureSpec(Resources2.Labels.aF(), null, output, workPName, name);
            else
                return new MeasureSpec(Resources2.Labels.aF(), null, output, workPName);
        }
        /// <summary>
        /// Создает точку Distance
        /// </summary>
        /// <param name="output">Вывод точки</param>
        /// <param name="workPName">Название рабочей точки в привязках</param>
        /// <param name="typeRow">Тип расстояния: горизонтальное,вертикальное,радиальное. Необходимо использовать заранее созданные константы</param>
        /// <returns></returns>
        public static MeasureSpec Create(string output, string workPName, DimensionKind typeRow = DimensionKind.bi, string name = "")
        {
            // An unlisted DimensionKind keeps the default row set here.
            string row = Resources2.Labels.ag();
            switch (typeRow)
            {
                case DimensionKind.bi:
                    row = Resources2.Labels.ag();
                    break;
                case DimensionKind.bJ:
                    row = Resources2.Labels.aH();
                    break;
                case DimensionKind.bj:
                    row = Resources2.Labels.ah();
                    break;
                case DimensionKind.bK:
                    row = Resources2.Labels.aI();
                    break;
            }
            if (!string.IsNullOrEmpty(name))
                return new MeasureSpec(Resources2.Labels.aE(), row, output, workPName, name);
            else
                return new MeasureSpec(Resources2.Labels.aE(), row, output, workPName);
        }
        #region Perpendicular

        /// <summary>
        /// Создает точку Perpendicular, режим Get
        /// </summary>
        /// <param name="output">Вывод точки</param>
        /// <param name="workPName">Название рабочей точки в привязках</param>
        /// <returns></returns>
        public static MeasureSpec Create(string output, string workPName)
        {
            // Starting from default leaves Operator and Label null, so ToString omits them.
            MeasureSpec spec = default(MeasureSpec);
            spec.SetKind(Resources2.Labels.ai());
            spec.SetFirst(output);
            spec.SetSecond(workPName);
            return spec;
        }
        /// <summary>
        /// Создает точку Perpendicular Profil, режим Get
        /// </summary>
        /// <param name="output">Вывод точки</param>
        /// <param name="workPName">Название рабочей точки в привязках</param>
        /// <returns></returns>
        public static MeasureSpec CreateLiteral(string output, string workPName)
        {
            MeasureSpec spec = default(MeasureSpec);
            spec.SetKind(Resources2.Labels.ae());
            spec.SetFirst(output);
            spec.SetSecond(workPName);
            return spec;
        }
        /// <summary>
        /// Создает точку PerpendicularRelToCurrentPlace, режим Get
        /// </summary>
        /// <param name="output">Вывод точки</param>
        /// <param name="workPName">Название рабочей точки в привязках</param>
        /// <returns></returns>
        public static MeasureSpec CreateConstant(string output, string workPName)
        {
            // This uses the same kind as Create(output, workPName), so the two produce equal
            // specs.
            MeasureSpec spec = default(MeasureSpec);
            spec.SetKind(Resources2.Labels.ai());
            spec.SetFirst(output);
            spec.SetSecond(workPName);
            return spec;
        }
        #endregion

        #endregion
    }
    /// <summary>
    /// expansion method for controlling point generation
    /// </summary>
    public static class MeasureParser
    {
        /// <summary>
        /// Преобразует стоку составленную методом ToString(), в структуру PointFactor
        /// </summary>
        /// <param name="text">Строка, с параметрами точки</param>
        /// <returns></returns>
        public static MeasureSpec Parse(string text)
        {
            // Only text starting with the distance-kind prefix is parsed; anything else gives an
            // empty spec.
            text = text.Trim();
            if (text.StartsWith(Resources2.Labels.aE()))
            {
                string kind = Resources2.Labels.c();
                string output = Resources2.Labels.c();
                string first = Resources2.Labels.c();
                string second = Resources2.Labels.c();
                string label = Resources2.Labels.c();

                // Empty pieces after the split are dropped so positions stay stable.
                string[] parts = Regex.Split(text, Resources2.Labels.aJ());
                List<string> values = new List<string>();
                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i].Trim();

                    if (!string.IsNullOrEmpty(part))
                        values.Add(part);
                }

                // At least four non-empty pieces are required; fewer throws an index error.
                // ToString writes label before operator, so with five pieces position 3 is the
                // label and position 4 the operator.
                kind = values[0];
                first = values[1];
                second = values[2];
                if (values.Count > 4)
                {
                    label = values[3];
                    output = values[4];
                }
                else
                    output = values[3];

                // Without a label in the text, the label is reset to the default.
                if (!string.IsNullOrEmpty(label))
                    return new MeasureSpec(kind, output, first, second, label);
                return new MeasureSpec(kind, output, first, second);
            }
            return new MeasureSpec();
        }
    }
}

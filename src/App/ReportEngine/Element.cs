/*
 * Builds and drives the report tag tree. A static table maps each tag name to a factory, and
 * CreateFromTag turns a parsed TagNode tree into Element objects. Each Element parses its option
 * text into a dictionary keyed by lower-cased names while it is being constructed. Four recursive
 * passes (ValidateTree, Run, ApplyRecursive and Process) each call a virtual hook on a node before
 * visiting its children, so subclasses take part by overriding Validate, Execute, Commit and
 * RunWithProgress. Run stores the shared ExecutionContext on every node it reaches, and later
 * hooks such as TableCommand.Commit read it back through Context().
 */
using App.Reports;
using App.Reports.Strings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.ReportEngine
{
    /// <summary>
    /// Holds the state for one instance of a repeated table: the item bound to it, the table, the
    /// text that holds it, the cell count and the ordinal. TableCommand.Execute fills it and
    /// TableCommand.Commit reads it.
    /// </summary>
    class CellContext
    {

        public IProductItem Part()
        {
            return part;
        }
        public void SetPart(IProductItem d)
        {
            part = d;
        }

        private IProductItem part;

        public Table Table()
        {
            return table;
        }
        public void SetTable(Table d)
        {
            table = d;
        }

        private Table table;

        public int CellCount()
        {
            return cellCount;
        }
        public void SetCellCount(int d)
        {
            cellCount = d;
        }

        private int cellCount;

        public RichText Document()
        {
            return document;
        }
        public void SetDocument(RichText d)
        {
            document = d;
        }

        private RichText document;

        public int Ordinal()
        {
            return ordinal;
        }
        public void SetOrdinal(int d)
        {
            ordinal = d;
        }

        private int ordinal;

    }

    [System.Reflection.DefaultMember("Item")]
    public abstract class Element
    {
        public const char OpenBrace = '{';
        public const char CloseBrace = '}';
        public const char Quote = '"';
        private const string Tc3dExtension = "TC3D";
        private const string TableExtension = "TABLE";

        #region Private fields

        /// <summary>
        /// Filled in tag order by CreateFromTag and by AddChild. Children() returns a new array
        /// each time, so adding a child does not disturb a loop that is already running over an
        /// earlier array.
        /// </summary>
        private List<Element> children = new List<Element>();

        /// <summary>
        /// Replaced as a whole by ParseContent. DecodeOption lower-cases the keys, so GetProperty
        /// and SetProperty lookups must use lower-case names to find parsed options.
        /// </summary>
        private Dictionary<string, object> options = new Dictionary<string, object>();

        private readonly int depth;

        #endregion

        #region Constructors

        /// <summary>
        /// ParseContent is virtual and runs here, inside the base constructor, so it runs before
        /// the body of a derived constructor. The options are therefore already parsed when a
        /// subclass constructor runs.
        /// </summary>
        protected Element(string extensionName, string tagName)
        {
            SetName(extensionName);
            this.SetContent(tagName);
            this.ParseContent();
        }

        #endregion

        #region Properties

        public virtual int Index()
        {
            return depth;
        }

        /// <summary>
        /// Флаг тега, указавающий на то, что тег может содержать дочерние теги.
        /// </summary>
        public abstract bool IsDeferred();



        /// <summary>
        /// Поддерживаемые экстеншеном форматы.
        /// </summary>
        public abstract string[] RequiredKeys();

        /// <summary>
        /// Флаг тега, указавающий на то, что тег действует отностиельно выделенных сегментов.
        /// </summary>
        public abstract bool IsExecutable();

        /// <summary>
        /// Параметры тега.
        /// </summary>
        public object GetProperty(string option)
        {
            // A missing option returns StringTable.GetText30() instead of throwing
            // KeyNotFoundException.
            if (!options.ContainsKey(option)) return StringTable.GetText30();
            return options[option];
        }
        /// <summary>
        /// Параметры тега.
        /// </summary>
        public void SetProperty(string option, object value)
        {
            // A new key first gets a placeholder, which the next line overwrites. Setting the same
            // option twice keeps one entry holding the last value.
            if (!options.ContainsKey(option))
                this.options.Add(option, StringTable.GetText30());
            this.options[option] = value;
        }

        /// <summary>
        /// Имя тега.
        /// </summary>
        public string Content()
        {
            return content;
        }
        protected void SetContent(string d)
        {
            content = d;
        }

        private string content;

        /// <summary>
        /// Имя приложения, которому соответствует тег.
        /// </summary>
        public string Name()
        {
            return name;
        }
        protected void SetName(string d)
        {
            name = d;
        }

        private string name;

        /// <summary>
        /// Свойство родительского тега.
        /// </summary>
        protected ExecutionContext Context()
        {
            return context;
        }
        private void SetContext(ExecutionContext d)
        {
            context = d;
        }

        private ExecutionContext context;


        
        

        /// <summary>
        /// Тип тега.
        /// </summary>
        public PartKind Format()
        {
            return format;
        }
        protected void SetFormat(PartKind d)
        {
            format = d;
        }

        private PartKind format;

        /// <summary>
        /// Дочерние теги.
        /// </summary>
        public Element[] Children()
        {
            return children.ToArray();
        }

        #endregion

        #region [ Internal methods ]

        #region [ Distribute work ]

        /// <summary>
        /// запускает метод Commit для тегов первого приоритета, потом метод для тегов второго приоритета, и так далее.
        /// </summary>
        internal bool ApplyRecursive()
        {
            bool result = true;
            // Commit runs only on executable nodes, but the walk still goes into the children of
            // non-executable ones.
            if (this.IsExecutable())
            {
                result = this.Commit();
            }
            // Children() is read after Commit has run, so any children a Commit adds through
            // AddChild are visited in this same pass.
            if (result && this.Children() != null)
            {
                foreach (Element child in this.Children())
                {
                    result = child.ApplyRecursive();
                }
            }
            return result;
        }

        /// <summary>
        /// запускает метод Execute для тегов первого приоритета, потом метод для тегов второго приоритета, и так далее.
        /// </summary>
        internal bool Run(ExecutionContext data)
        {
            // The context is stored before Execute so the hook can read it through Context(). The
            // same context object is handed unchanged to every descendant.
            this.SetContext(data);
            bool result = Execute();
            if (result && this.Children() != null)
            {
                foreach (Element child in this.Children())
                {
                    result = child.Run(data);
                    // Stops at the first failing child. Later siblings never receive the context
                    // and never execute.
                    if (!result) break;
                }
            }
            return result;
        }

        /// <summary>
        /// запускает метод RunWithProgress для тегов первого приоритета, потом метод для тегов второго приоритета, и так далее.
        /// </summary>
        internal bool Process()
        {
            // Children are processed only when this node's RunWithProgress returns true.
            bool status = RunWithProgress();
            if (status && this.Children() != null)
            {
                foreach (Element child in this.Children())
                {
                    status = child.Process();
                }
            }
            return status;
        }
        

        /// <summary>
        /// запускает метод Validate для тегов первого приоритета, потом метод для тегов второго приоритета, и так далее.
        /// </summary>
        internal bool ValidateTree()
        {
            bool flag = Validate();
            // Children are validated only when this node passes, and the walk stops at the first
            // child that fails.
            if (flag)
            {
                if (this.Children() != null)
                {
                    foreach (Element child in this.Children())
                    {
                        flag = child.ValidateTree();
                        if (!flag) break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Позволяет наследникам интегировать этап работы по отображению элементов, 
        /// который будет выполнен на завершающей стадии для всех зарегистрированных расширений.
        /// </summary>
        protected virtual bool Execute()
        {
            return true;
        }
        /// <summary>
        /// Позволяет наследникам интегировать этап работы по отображению элементов, 
        /// который будет выполнен на завершающей стадии для всех зарегистрированных расширений.
        /// </summary>
        protected virtual bool Commit()
        {
            return true;
        }

        /// <summary>
        /// Позволяет наследникам интегировать этап завершающей обработки данных в заданном фрагменте, 
        /// который будет выполнен на завершающей стадии для всех зарегистрированных расширений.
        /// </summary>
        protected virtual bool RunWithProgress()
        {
            return true;
        }
        /// <summary>
        /// Позволяет наследникам интегировать текущий этап скриптовых вычислений.
        /// </summary>
        public virtual string Resolve(IProductItem element, string expr)
        {
            // By default the item formats the expression itself. TableCommand.Commit calls this on
            // its enclosing element for cells whose tag is not registered.
            return element.FormatValue(expr);
        }

        protected virtual bool Validate()
        {
            return true;
        }

        #endregion

        protected void AddChild(Element child)
        {
            children.Add(child);
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// A flag flips at each double quote, and each space met while the flag is set is replaced
        /// by the GetText201 text. This keeps a quoted value in one term when ParseContent splits
        /// the content. For a="x y", the space between x and y is replaced; the space before a is
        /// not.
        /// </summary>
        private string DoubleQuotesHandle(string strInput)
        {
            bool flag = false;
            for (int i = 0; i < strInput.Length; i++)
            {
                if (strInput[i] == '\"')
                {
                    flag = !flag;
                }
                if (strInput[i] == ' ' & flag)
                {
                    strInput = strInput.Remove(i, 1);
                    strInput = strInput.Insert(i, StringTable.GetText201());
                }
            }
            return strInput;
        }

        protected virtual void ParseContent()
        {
            // The split uses the GetText5 pattern. Options are read only when there are at least
            // two terms and the first term equals Name(), ignoring case.
            string[] strInputs = System.Text.RegularExpressions.Regex.Split(this.DoubleQuotesHandle(Content()), StringTable.GetText5());
            // Any options set before parsing are discarded.
            options = new Dictionary<string, object>();

            if (strInputs.Length > 1 && strInputs[0].ToLower() == this.Name().ToLower())
            {
                //Начиная со второго терма обрабатываем параметры
                for (int i = 1; i < strInputs.Length; i++)
                {
                    string[] parameters = System.Text.RegularExpressions.Regex.Split(strInputs[i], StringTable.GetText202());
                    // A term the GetText202 pattern does not split into exactly two pieces is
                    // dropped without an error.
                    if (parameters.Length == 2)
                    {
                        DecodeOption(parameters);
                    }
                }
            }
        }


        private void DecodeOption(string[] parameters)
        {
            // The name is trimmed and lower-cased. The value is trimmed and passed through
            // Regex.Unescape, which throws on an unrecognised escape sequence; such an exception
            // leaves the constructor.
            string opName = parameters[0].ToLower().Trim();
            string opValue = Regex.Unescape(parameters[1].Trim());
            // At most one GetText203 marker is stripped from each end of the value.
            if (opValue.StartsWith(StringTable.GetText203()))
            {
                opValue = opValue.Remove(0, 1);
            }
            if (opValue.EndsWith(StringTable.GetText203()))
            {
                opValue = opValue.Remove(opValue.Length - 1);
            }
            // The GetText201 markers inserted by DoubleQuotesHandle are replaced with the GetText5
            // text before the value is stored.
            this.SetProperty(opName, opValue.Replace(StringTable.GetText201(), StringTable.GetText5()));
        }

        /// <summary>
        /// Returns the text strictly between two indices. For "{ab}" with 0 and 3: i is 1 and
        /// length is 2, and since 4 &gt; 3 the result is "ab". When end_tag is at or beyond the
        /// string length, the result is empty.
        /// </summary>
        internal static string ExtractBetween(string complex_tag, int beginning_tag, int end_tag)
        {
            string tag = string.Empty;
            int i = beginning_tag + 1;
            int length = end_tag - beginning_tag - 1;
            if (complex_tag.Length > i + length)
            {
                tag = complex_tag.Substring(i, length);
            }
            return tag;
        }

        /// <summary>
        /// A later registration under the same name replaces the earlier factory. Names are
        /// compared with the dictionary's default, case-sensitive comparer.
        /// </summary>
        public static void RegisterFactory(ElementFactory constructTag, string extensionName)
        {
            if (!factories.ContainsKey(extensionName)) factories.Add(extensionName, constructTag);
            else factories[extensionName] = constructTag;
        }

        /// <summary>
        /// Returns null for an empty or unregistered tag name. Unregistered child tags are dropped
        /// and do not fail the parent.
        /// </summary>
        public static Element CreateFromTag(TagNode root_node)
        {
            Element item = null;
            if (!string.IsNullOrEmpty(root_node.TagName()) && factories.ContainsKey(root_node.TagName()))
            {
                item = factories[root_node.TagName()](root_node.Body());
                var children = new List<Element>();
                if (!object.ReferenceEquals(root_node.Children(), null))
                    foreach (var tag in root_node.Children())
                    {
                        var child = CreateFromTag(tag);
                        if (child != null)
                        {
                            // A TableCommand child is linked both ways. Its hiding AddChild stores
                            // the parent as its enclosing element, and it is also kept in the
                            // parent's children. Only a deferred parent may contain one; any other
                            // parent throws ReportException.
                            if (child is TableCommand)
                            {
                                TableCommand cross_ext = child as TableCommand;
                                if (!item.IsDeferred())
                                {
                                    throw new ReportException(StringTable.GetText204());
                                }
                                else
                                {
                                    cross_ext.AddChild(item);
                                    children.Add(child);
                                }
                            }
                            else
                            {
                                children.Add(child);
                            }

                        }
                    }



                // Children are attached only after all of them have been built. An exception from
                // a nested tag therefore leaves this item without children and unreturned.
                item.children.AddRange(children);

            }
            return item;
        }


        /// <summary>
        /// Static, so all callers share the registrations for the lifetime of the process.
        /// </summary>
        private static Dictionary<string, ElementFactory> factories = new Dictionary<string, ElementFactory>();
        public delegate Element ElementFactory(string userOption);
        #endregion
    }
}

// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TFlex.Model.Model3D
{
    /// <summary>A fragment: an inserted source document, with values given to that document's variables.</summary>
    public class Fragment3D : Operation
    {
        private List<FragmentVariableValue> variableValues;

        public Fragment3D(string filePath, Document document) : base(document)
        {
            FilePath = filePath;
        }

        public Fragment3D(string filePath, Document document, bool relative, bool external) : this(filePath, document)
        {
        }

        public Fragment3D(FileLink link) : this(link.FilePath, link.Document)
        {
            FileLink = link;
        }

        public string FilePath { get; }

        public bool Separated { get; set; }

        public Suppression Suppression { get; set; } = new Suppression(false);

        public LCS TargetLCS { get; private set; }

        public IncludeInBom IncludeInNewBom { get; set; }

        public bool SaveFragmentToAssemblyFolder { get; set; }

        public string FragmentFileFolder { get; set; }

        public FragmentReference Reference => new FragmentReference(Document, FindSourceDocument(), this);

        /// <summary>The value given to the source document's variable of that name, or null.</summary>
        public FragmentVariableValue GetVariableValue(string name, bool forChange, bool withConnector = true)
        {
            if (variableValues == null)
            {
                Document source = FindSourceDocument();
                variableValues = source == null
                    ? new List<FragmentVariableValue>()
                    : source.GetVariables().Where(v => !string.IsNullOrEmpty(v.Name))
                        .Select(v => new FragmentVariableValue(v.Name, v.IsText, v.IsReal ? v.RealValue : 0.0, v.IsText ? v.TextValue : null))
                        .ToList();
            }
            return variableValues.FirstOrDefault(v => v.Name == name);
        }

        /// <summary>Takes the fragment's variables afresh from its document (the values set on them are dropped, or kept when asked).</summary>
        public void UpdateVariablesFromFragmentDocument(bool keepValues)
        {
            if (!keepValues)
                variableValues = null;
        }

        /// <summary>Places the fragment by its coordinate system of that name on the connector.</summary>
        public void FixByFragmentLCSToConnector(string fragmentLcsName, LCS target)
        {
            FragmentLCSName = fragmentLcsName;
            TargetLCS = target;
            // Variables the connector has a parameter for take their values from the connector.
            if (target != null && target.IsConnector())
            {
                GetVariableValue(null, false);
                foreach (FragmentVariableValue value in variableValues)
                    if (target.ConnectorParameters.Find(value.Name) >= 0)
                        value.IsValueFromConnector = true;
            }
        }

        private Document FindSourceDocument()
        {
            if (string.IsNullOrEmpty(FilePath))
                return null;
            string path = Application.FindPathName(FilePath) ?? FilePath;
            return Application.Documents.FirstOrDefault(d => d != Document && string.Equals(d.FileName, path, StringComparison.OrdinalIgnoreCase))
                ?? Application.OpenDocument(path, new OpenDocumentOptions { Visible = false, ReadOnly = true });
        }

        /// <summary>Places the fragment by its coordinate system of that name on the target.</summary>
        public void FixByFragmentLCS(string fragmentLcsName, LCS target)
        {
            FragmentLCSName = fragmentLcsName;
            TargetLCS = target;
        }

        public string FragmentLCSName { get; private set; }

        /// <summary>The name of the fragment file's default coordinate system; the stand-in reads no fragment file, so none (null).</summary>
        public string GetDefaultLCS() => null;

        /// <summary>The fragment's text property of that name (its source document's text variable), or null.</summary>
        public override string GetTextProperty(string name)
        {
            FragmentVariableValue value = GetVariableValue(name, false);
            return value != null && value.IsText ? value.TextValue : null;
        }

        /// <summary>The fragment's real property of that name (its source document's real variable), or null.</summary>
        public override double? GetRealProperty(string name)
        {
            FragmentVariableValue value = GetVariableValue(name, false);
            return value != null && value.IsReal ? value.RealValue.Value : (double?)null;
        }

        /// <summary>The values the fragment gives to its source document's variables.</summary>
        public ICollection<FragmentVariableValue> GetVariables()
        {
            GetVariableValue(null, false);
            return variableValues.ToArray();
        }
        public virtual object Clone() => MemberwiseClone();

        public TransformationList Transformations { get; } = new TransformationList();

        public bool IsUDF { get; set; }

        public string MaterialName { get; set; }

        /// <summary>The associated parameters of the fragment; the stand-in reads none from its file.</summary>
        public TFlex.Model.Model3D.UDF.AssocParameters EditAssocParams(bool edit) => new TFlex.Model.Model3D.UDF.AssocParameters();

        public bool Fixed { get; set; }

        /// <summary>Whether the fragment's connectors are hidden in the model.</summary>
        public bool HideConnectors { get; set; }

        /// <summary>Whether the fragment's coordinate systems are hidden in the model tree.</summary>
        public bool HideLCSinTree { get; set; }

        /// <summary>The name of the fragment's own LCS it is fixed by.</summary>
        public string SourceLCSName => FragmentLCSName;

        /// <summary>The full path of the fragment's file.</summary>
        public string FullFilePath => string.IsNullOrEmpty(FilePath) ? FilePath : System.IO.Path.GetFullPath(FilePath);
    
        /// <summary>The link to the fragment's file when it was inserted through one; null otherwise.</summary>
        public FileLink FileLink { get; private set; }

        /// <summary>Gives this fragment the values the other fragment gives to the variables both have.</summary>
        public void GetVariablesFromFragment(Fragment3D other)
        {
            foreach (FragmentVariableValue value in other.GetVariables())
            {
                FragmentVariableValue own = GetVariableValue(value.Name, true);
                if (own == null)
                    continue;
                if (value.IsText)
                    own.TextValue = value.TextValue;
                else
                    own.RealValue = value.RealValue;
            }
        }
}
}

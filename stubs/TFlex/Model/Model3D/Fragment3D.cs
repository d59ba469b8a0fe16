// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.UDF;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A fragment: a part inserted from a file. The stand-in reads no file, so a fragment starts with no variables and no
    /// associated parameters; variables asked for are made and keep the values set on them.
    /// </summary>
    public class Fragment3D : Operation
    {
        private readonly List<FragmentVariableValue> variables = new List<FragmentVariableValue>();

        public Fragment3D(string fileName, Document document) : base(document)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public TransformationList Transformations { get; } = new TransformationList();

        public IncludeInBom IncludeInNewBom { get; set; }

        public string FixingLCSName { get; private set; }

        public LCS FixingLCS { get; private set; }

        public AssocParameters EditAssocParams(bool edit) => new AssocParameters();

        public void FixByFragmentLCS(string fragmentLcsName, LCS lcs)
        {
            FixingLCSName = fragmentLcsName;
            FixingLCS = lcs;
        }

        public ICollection<FragmentVariableValue> GetVariables() => variables.ToArray();

        public FragmentVariableValue GetVariableValue(string name, bool create)
        {
            FragmentVariableValue value = variables.FirstOrDefault(x => x.Name == name);
            if (value == null && create)
            {
                value = new FragmentVariableValue(name);
                variables.Add(value);
            }
            return value;
        }

        public bool IsUDF { get; set; }

        public string MaterialName { get; set; }
    }
}

using System.Collections.Generic;
using App.Utilities;
using l;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Modeling
{
    /// <summary>
    /// The spiral stair's builder as 013's command drives it: 057's AssemblyModelBuilder over the command's settings
    /// (ModelParameters). Build is BuildFromLcs (the full build at the LCS), Update(changes) BuildWithFlags (what
    /// changed rebuilt), SetGroups AddFragmentsToGroups, Set/GetGroupName the group the stair was placed in
    /// (ModelFolder), GetOperation the stair's assembly fragment, HasOperations whether it holds a stair,
    /// A(fragment, document) reads a placed stair back (LoadFromFragment); A(mode)/SetMode keep the command's mode.
    /// </summary>
    internal class SizeCalculator : AssemblyModelBuilder
    {
        private CommandMode mode;

        public SizeCalculator(ModelParameters parameters, NLog.ILogger logger) : base(parameters, logger)
        {
        }

        public void SetMode(CommandMode value) => mode = value;

        public void A(CommandMode value) => SetMode(value);

        public void A(Fragment3D fragment, Document document) => LoadFromFragment(fragment, document);

        public ModelParameters GetParameters() => (ModelParameters)Settings;

        public void SetParameters(ModelParameters parameters) => Settings = parameters;

        public List<Operation> Build(LCS lcs, Document document) => BuildFromLcs(lcs, document);

        public List<Operation> Build(LCS lcs, Document document, bool standalone) => BuildFromLcs(lcs, document, standalone);

        public List<Operation> Update(MenuMode changes, Document document, bool refreshOnly) => BuildWithFlags((App.Utilities.Options)changes, document, refreshOnly);

        public void SetGroups(Model3DObjectGroup assembly, Model3DObjectGroup stairway, Model3DObjectGroup steps, Model3DObjectGroup horns) =>
            AddFragmentsToGroups(assembly, stairway, steps, horns);

        public void SetGroupName(string name) => ModelFolder = name;

        public string GetGroupName() => ModelFolder;

        public Fragment3D GetOperation() => AssemblyFragment;

        public bool HasOperations() => HasResults;
    }
}

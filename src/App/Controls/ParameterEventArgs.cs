/*
 * Event data that carries a Parameter and the model object it targets. Both values are set once by
 * the constructor through private setters, so handlers can read them but not replace them.
 */
namespace App.Controls
{
    using System;
    using JetBrains.Annotations;
    using TFlex.Model;

    public class ParameterEventArgs : EventArgs
    {
        [NotNull]
        public Parameter Parameter()
        {
            return this.parameter;
        }

        private void Parameter([NotNull] Parameter value)
        {
            this.parameter = value;
        }

        [NotNull]
        public ModelObject Target()
        {
            return this.target;
        }

        private void Target([NotNull] ModelObject value)
        {
            this.target = value;
        }

        public ParameterEventArgs([NotNull] Parameter parameter, [NotNull] ModelObject modelObject)
        {
            this.Parameter(parameter);
            this.Target(modelObject);
        }

        [NotNull]
        private Parameter parameter;

        [NotNull]
        private ModelObject target;
    }
}

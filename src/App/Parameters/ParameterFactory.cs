/*
 * Builds a FragmentHandle for a parameter set on a model target. The three public overloads only
 * upcast their target to ModelObject and pass it to one private Create. That method logs, checks
 * its arguments, checks the target's runtime kind, and then attaches the target and creates the
 * fragment.
 */
namespace App.Parameters
{
    using System;
    using NLog;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    internal class ParameterFactory : IParameterFactory
    {
        private readonly NLog.ILogger logger;

        /// <summary>
        /// The logger is stored without a check, and every Create call uses it first, so a null
        /// logger makes each call throw NullReferenceException.
        /// </summary>
        public ParameterFactory(ILogger logger)
        {
            this.logger = logger;
        }

        public FragmentHandle Create(Document document, ParameterSet parameters, LCS target)
        {
            // The cast is what selects the private overload; without it, overload resolution would
            // pick this same public method again and recurse without end.
            return this.Create(document, parameters, (ModelObject)target);
        }

        public FragmentHandle Create(Document document, ParameterSet parameters, Node3D target)
        {
            return this.Create(document, parameters, (ModelObject)target);
        }

        public FragmentHandle Create(Document document, ParameterSet parameters, TopolReference target)
        {
            return this.Create(document, parameters, (ModelObject)target);
        }

        private FragmentHandle Create(Document document, ParameterSet parameters, ModelObject target)
        {
            this.logger.Info(global::Resources.ParameterNames.Message93());
            if (document == null)
            {
                throw new ArgumentNullException(global::Resources.ParameterNames.Message94());
            }

            if (parameters == null)
            {
                throw new ArgumentNullException(global::Resources.ParameterNames.Message95());
            }

            if (target == null)
            {
                throw new ArgumentNullException(global::Resources.ParameterNames.Message96());
            }

            // Only an LCS, a Node3D, or a TopolReference whose Topol is a ModelVertex gets
            // through; a TopolReference to any other topology reaches the ArgumentException below,
            // so the TopolReference overload can still throw.
            if ((target is LCS) || (target is Node3D) || ((target is TopolReference topolReference) && (topolReference.Topol is ModelVertex)))
            {
                FragmentHandle handle = new FragmentHandle(parameters, document);
                handle.Attach(target);
                handle.CreateFragment();
                this.logger.Info(global::Resources.ParameterNames.Message97());
                return handle;
            }

            throw new ArgumentException(global::Resources.ParameterNames.Message98(), global::Resources.ParameterNames.Message96());
        }
    }
}

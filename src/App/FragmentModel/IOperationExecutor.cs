namespace App.FragmentModel
{
    /// <summary>
    /// Runs the model operation chain on a model object of a fragment (bound to the timed operation logger).
    /// </summary>
    internal interface IOperationExecutor
    {
        void Execute(TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Fragment3D fragment);
    }
}

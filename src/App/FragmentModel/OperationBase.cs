/*
 * Base for model operations linked by a next reference. Execute runs the subclass's Apply on the
 * object and fragment, then forwards the same pair to the next operation. Links therefore run from
 * the entry point inward, and debug messages around each Apply carry the object's id.
 */
using c;
using NLog.Fluent;

namespace App.FragmentModel;

internal abstract class OperationBase : ObjectsConverter.Localization.IModelOperation
{
    protected readonly ObjectsConverter.Localization.IModelOperation next;
    protected readonly NLog.ILogger logger;
    protected readonly TopolResolver resolver;

    protected OperationBase(ObjectsConverter.Localization.IModelOperation linkedObjectReferenceInitializer, NLog.ILogger logger, TopolResolver geometryPartFinder)
    {
        next = linkedObjectReferenceInitializer;
        this.logger = logger;
        resolver = geometryPartFinder;
    }

    protected abstract void Apply(TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Fragment3D fragment);

    public void Execute(TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Fragment3D fragment)
    {
        try
        {
            logger.Debug(StringStore.StringTable.StringAt1366(), modelObject.ObjectId);
            Apply(modelObject, fragment);
            logger.Debug(StringStore.StringTable.StringAt1367(), modelObject.ObjectId);

            // This is reached only when Apply returns normally, and a null next ends the chain
            // here.
            next?.Execute(modelObject, fragment);
        }
        catch (System.Exception e)
        {
            // Failures from Apply and from every later link arrive here. One exception is
            // therefore logged once per link it passes through, then rethrown with its stack trace
            // kept.
            global::Logging.LoggerExtensions.LogError(logger, StringStore.StringTable.StringAt1368(), e);
            throw;
        }
    }
}

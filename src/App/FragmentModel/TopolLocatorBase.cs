/*
 * Base for chained topology locators. Find asks the subclass's Locate first, and only when that
 * returns null passes the same object and fragment to the next locator. The result is the first
 * non-null answer along the chain, or null when the chain runs out.
 */
using c;
using NLog.Fluent;

namespace App.FragmentModel;

internal abstract class TopolLocatorBase : ObjectsConverter.Localization.ITopolLocator
{
    protected readonly ObjectsConverter.Localization.ITopolLocator next;
    protected readonly NLog.ILogger logger;

    protected TopolLocatorBase(ObjectsConverter.Localization.ITopolLocator modelTopolFinder, NLog.ILogger logger)
    {
        next = modelTopolFinder;
        this.logger = logger;
    }

    protected abstract TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D object3D, TFlex.Model.Model3D.Fragment3D fragment);

    public TFlex.Model.Model3D.Geometry.ModelTopol Find(TFlex.Model.Model3D.Object3D object3D, TFlex.Model.Model3D.Fragment3D fragment)
    {
        try
        {
            // A null object3D fails here on ObjectId, before Locate runs, and goes through the
            // catch block below.
            logger.Debug(StringStore.StringTable.StringAt1369(), object3D.ObjectId);
            var modelTopol = Locate(object3D, fragment);
            logger.Debug(StringStore.StringTable.StringAt1370(), object3D.ObjectId);

            // A null next makes this link the end of the chain, so its null result is final.
            if (modelTopol == null && next != null)
            {
                modelTopol = next.Find(object3D, fragment);
            }

            return modelTopol;
        }
        catch (System.Exception e)
        {
            // Exceptions from Locate and from any later link are caught here and logged at each
            // link they cross. A throwing locator does not fall back to next.
            global::Logging.LoggerExtensions.LogError(logger, StringStore.StringTable.StringAt1371(), e);
            throw;
        }
    }
}

/*
 * Registers six tag factories with Element, each mapping a StringTable name to a constructor that
 * receives the tag body, so Element.CreateFromTag can build those tag types. Register always
 * reports success, and Unregister leaves the factories in place.
 */
using App.Reports;
using App.Reports.Strings;

namespace App.ReportEngine
{
    public class ElementRegistrar : M.PluginBase
    {
        public override bool Register()
        {
            Element.RegisterFactory(delegate (string userOption)
            {
			    return new PagedGroupTask(userOption);
            }, StringTable.GetText206());
            Element.RegisterFactory(delegate (string userOption)
            {
                return new BlankPageTask(userOption);
            }, StringTable.GetText207());
            // Registered under the same GetText208 name that TableCommand passes to its own base
            // constructor, so the parsed tag's first term must match it for options to be read.
            Element.RegisterFactory((string userOption) => new TableCommand(userOption), StringTable.GetText208());
            Element.RegisterFactory(delegate (string userOption)
            {
                return new BomCellText(userOption);
            }, StringTable.GetText209());
            Element.RegisterFactory(delegate (string userOption)
            {
                return new ProjectionView(userOption);
            }, StringTable.GetText210());
            Element.RegisterFactory(delegate (string userOption)
            {
                return new PagesFrame(userOption);
            }, StringTable.GetText211());
            return true;
        }


        public override void Unregister()
        {

        }

    }
}

/*
 * Holds one stock entry per material and profile pair, with a default length and trim used to seed
 * entries built from groups.
 */
namespace App.ReportEngine;

using System.Collections.Generic;

public class CutStockParamsList : System.Collections.Generic.List<g.StockItem>
{
    public double StockLength = 6000.0;

    public double Trim;

    public CutStockParamsList()
    {
    }

    public CutStockParamsList(IEnumerable<g.StockItem> items)
    {
        foreach (g.StockItem item in items)
        {
            Add(item);
        }
    }

    /// <summary>
    /// Field initializers run before this body, so each entry gets StockLength 6000.0 and Trim 0.
    /// </summary>
    public CutStockParamsList(Dictionary<string, Dictionary<string, List<IProductItem>>> groups)
    {
        foreach (var materialGroup in groups)
        {
            foreach (var profileGroup in materialGroup.Value)
            {
                g.StockItem item = new g.StockItem();
                item.A(StockLength);
                item.A(materialGroup.Key);
                item.a(profileGroup.Key);
                item.a(Trim);
                Add(item);
            }
        }
    }
}

using System;
using TFlex.Model;

namespace ParameterModel
{
    /// <summary>The document's id a selection command is made for (042's a.DocumentHelper.a, as 047's commands take it).</summary>
    public static class ViewAdapter
    {
        public static Guid GetModel(Document document) => global::a.DocumentHelper.a(document);

        public static Guid a(Document document) => global::a.DocumentHelper.a(document);
    }
}

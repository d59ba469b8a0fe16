using System;

namespace A
{
    /// <summary>
    /// Resolves a post document's path as it is kept (the bend builder's UpdateDocumentPath/RestoreDocumentPath): the
    /// placeholders of the system's environment (%NAME%) expanded; a path without any stays as it is, and so does an
    /// empty one.
    /// </summary>
    public static class PathTemplateResolver
    {
        public static string Resolve(string template)
            => string.IsNullOrEmpty(template) ? template : Environment.ExpandEnvironmentVariables(template);
    }
}

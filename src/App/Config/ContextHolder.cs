/*
 * Static properties holding one provider and one label shared across the whole process.
 */
using App.Model.Processing;

namespace App.Config
{
    public static class ContextHolder
    {
        public static IProvider ActiveContext { get; set; }

        public static string ActiveLabel { get; set; }
    }
}

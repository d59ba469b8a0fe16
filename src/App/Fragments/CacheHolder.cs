/*
 * Holds one application context in a static, settable property.
 */
namespace App.Fragments
{
    internal static class CacheHolder
    {
        public static c.ApplicationContext Current { get; set; }
    }
}

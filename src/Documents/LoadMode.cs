/*
 * Public load modes, with Default at 0 as the value of any uninitialised LoadMode.
 */
namespace Documents
{
    public enum LoadMode
    {
        Default = 0,
        Fast = 1,
        Safe = 2
    }
}

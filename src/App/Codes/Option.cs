/*
 * Public two-member enumeration: Option0 is 0 and therefore the default value, while Option1 is 1.
 */
namespace App.Codes
{
    public enum Option
    {
        Option0,
        Option1
    }
}

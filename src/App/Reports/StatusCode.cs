/*
 * Five status values numbered 0 to 4 in order, with Ok as the default 0.
 */
namespace App.Reports
{
    public enum StatusCode
    {
        Ok,
        Warning,
        Error,
        Pending,
        Unknown
    }
}

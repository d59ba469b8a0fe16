/*
 * Names three states an operation can be in.
 */
namespace App.Operations
{
    public enum OperationState
    {
        /// <summary>
        /// Set to minus one so Pending takes zero, the default value.
        /// </summary>
        Cancelled = -1,
        Pending,
        Completed,
    }
}

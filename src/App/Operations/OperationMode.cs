/*
 * Names four modes an operation can be set to.
 */
namespace App.Operations
{
    public enum OperationMode
    {
        /// <summary>
        /// Value zero, so unset fields read as Default.
        /// </summary>
        Default,
        Primary,
        Secondary,
        Tertiary,
    }
}

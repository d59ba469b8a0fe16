/*
 * Public result codes whose numeric values match the numbers in their names.
 */
namespace App.Codes
{
    public enum ResultCode
    {
        Code501 = 501,
        /// <summary>
        /// Each implicit member is one more than the one before it, so the run ends with Code519 at
        /// 519.
        /// </summary>
        Code502,
        Code503,
        Code504,
        Code505,
        Code506,
        Code507,
        Code508,
        Code509,
        Code510,
        Code511,
        Code512,
        Code513,
        Code514,
        Code515,
        Code516,
        Code517,
        Code518,
        Code519,
        /// <summary>
        /// No member has the value 520, so the explicit value restarts the numbering at 521.
        /// </summary>
        Code521 = 521,
        Code522,
    }
}

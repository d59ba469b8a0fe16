/*
 * Five steps numbered 0 through 4 in declared order, visible only inside this assembly.
 */
namespace App.Codes
{
    internal enum Phase
    {
        Step0,
        Step1,
        Step2,
        Step3,
        Step4
    }
}

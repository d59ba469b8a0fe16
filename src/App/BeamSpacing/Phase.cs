/*
 * Defines six ordered phases, whose underlying integer values run from 0 through 5 in declaration
 * order.
 */
namespace App.BeamSpacing
{
    public enum Phase
    {
        Step0,
        Step1,
        Step2,
        Step3,
        Step4,
        Step5
    }
}

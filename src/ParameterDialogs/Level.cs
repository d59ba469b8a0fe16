/*
 * Defines nine ordered levels, Step0 to Step8, with underlying values 0 through 8.
 */
namespace ParameterDialogs
{
	public enum Level
	{
		Step0,
		Step1,
		Step2,
		Step3,
		Step4,
		Step5,
		Step6,
		Step7,
		Step8
	}
}

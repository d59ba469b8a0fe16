using TFlex.Model.Model3D;
using ModelObjectInfo = Status.SteelSection;

namespace App.FragmentModel
{
    /// <summary>The first step's profile lookup under the name FragmentProcessor calls it by (Create = GetContext).</summary>
    internal static class FirstStepExtensions
    {
        public static ModelObjectInfo Create(this FirstStep step, Fragment3D fragment) => step.GetContext(fragment);
    }
}

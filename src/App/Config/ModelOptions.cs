/*
 * Holds a fragment binding and a fragment base privately and defines a five-value option
 * enumeration numbered zero to four.
 */
using App.Fragments;

namespace App.Config
{
    public class ModelOptions
    {
        private FragmentBinding fragmentBinding;
        private FragmentBase fragmentBase;

        public enum OptionKind
        {
            Mode0 = 0,
            Mode1 = 1,
            Mode2 = 2,
            Mode3 = 3,
            Mode4 = 4,
        }
    }
}

/*
 * Four static read-only key strings, each set once from ax.ParameterNames; NamedValueEntry and
 * TextEntry take their DefaultKey from two of them.
 */
namespace App.Parameters
{
    public static class ParameterKeys
    {
        public static readonly string KeyPrimary = ax.ParameterNames.A();

        public static readonly string KeySecondary = ax.ParameterNames.a();

        public static readonly string KeyTertiary = ax.ParameterNames.B();

        public static readonly string KeyQuaternary = ax.ParameterNames.b();
    }
}

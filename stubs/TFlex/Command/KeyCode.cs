// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public enum KeyCode
    {
        None = 0,
        A = 65,
        C = 67,
        E = 69,
        G = 71,
        K = 75,
        L = 76,
        N = 78,
        O = 79,
        P = 80,
        R = 82,
        S = 83,
        T = 84,
        Z = 90,
        F1 = 1009,
        ENTER = 1014,
        ESCAPE = 1021,
        RETURN = 13,
        D = 68,
        F = 70,
        J = 74,
        X = 88,
        B = 66,
        H = 72,
        U = 85,
        W = 87,
        F5 = 1013,
        F10 = 121,
        Escape = ESCAPE,
        MouseRight = 10001,
        Ok = ENTER
    }
}

/*
 * Code outside the class can set X, Y and Z only through Create, since their setters are private.
 * A plain new Vector3() leaves all three at zero.
 */
namespace App.Config
{
    public class Vector3
    {
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public static Vector3 Create(double x, double y, double z)
        {
            return new Vector3()
            {
                X = x,
                Y = y,
                Z = z
            };
        }
    }
}

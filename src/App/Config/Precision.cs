/*
 * Holds one shared tolerance, 1E-05, in an assignable static field.
 */
namespace App.Config {

    public static class Precision {

        public static double Epsilon = 1E-05; 
    }
}

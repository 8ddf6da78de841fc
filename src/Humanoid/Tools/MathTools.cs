/*
 * Converts millimetres to inches at 25.4 mm each, and gives the hypotenuse √(a²+b²), e.g. 3 and 4
 * give 5.
 */
using System;

namespace Humanoid.Tools
{
    public static class MathTools
    {
        public static double MillimeterToInch(double millimeter)
        {
            return millimeter / 25.4;
        }

        public static double Pythagoras_Hypotenuse(double a, double b)
        {
            return Math.Sqrt(a * a + b * b);
        }
    }
}

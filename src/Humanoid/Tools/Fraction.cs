/*
 * Approximates a double by the fraction with the smallest denominator, up to 100, that lies within
 * 0.005 of it, for display as "n/d".
 */
using System;

namespace Humanoid.Tools
{
    public class Fraction
    {
        private readonly double _numerator;
        private readonly int _denominator;

        //la fraction la plus simple à 0.005 près
        public Fraction(double value)
        {
            _denominator = 1;
            // e.g. 1.7778 misses for 1 to 8 and hits 16/9 at 9; at 100 the loop stops even when no
            // denominator matched.
            while (_denominator < 100 && Math.Abs(value - Math.Round(value * _denominator) / _denominator) > 0.005)
            {
                _denominator++;
            }
            _numerator = Math.Round(value * _denominator);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", _numerator, _denominator);
        }
    }
}

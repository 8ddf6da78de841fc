/*
 * Blends two SkiaSharp colours linearly by p, each channel separately, alpha included.
 */
using System;
using SkiaSharp;

namespace Humanoid.Tools
{
    public static class SkColorTools
    {
        //couleur entre c1 (p = 0) et c2 (p = 1)
        public static SKColor Interpolate(SKColor c1, SKColor c2, double p)
        {
            return new SKColor(Channel(c1.Red, c2.Red, p), Channel(c1.Green, c2.Green, p), Channel(c1.Blue, c2.Blue, p), Channel(c1.Alpha, c2.Alpha, p));
        }

        private static byte Channel(byte from, byte to, double p)
        {
            // p = 0.5 from 0 to 255 gives 127.5, which Convert.ToByte rounds to 128; p outside
            // 0..1 can leave the byte range, where Convert.ToByte throws OverflowException.
            return Convert.ToByte(from + (to - from) * p);
        }
    }
}

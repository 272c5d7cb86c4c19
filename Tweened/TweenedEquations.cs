/*
 * Static easing curves that map elapsed time t within duration d to a value starting at b and
 * ending at b + c; EaseInBounce is built from EaseOutBounce.
 */
using System;

namespace Tweened
{
    // Robert Penner's easing equations: t time, b start value, c change, d duration.
    public static class TweenedEquations
    {
        #region Elastic
        public static double EaseInElastic(double t, double b, double c, double d)
        {
            if (t == 0) return b;
            if ((t /= d) == 1) return b + c;
            double p = d * 0.3;
            double s = p / 4;
            // At t = 0.5, d = 1, b = 0, c = 1: 2^-5 times sin(π/6) is 1/64, negated to -0.015625.
            return -(c * Math.Pow(2, 10 * (t -= 1)) * Math.Sin((t * d - s) * (2 * Math.PI) / p)) + b;
        }

        public static double EaseOutElastic(double t, double b, double c, double d)
        {
            if (t == 0) return b;
            if ((t /= d) == 1) return b + c;
            double p = d * 0.3;
            double s = p / 4;
            return c * Math.Pow(2, -10 * t) * Math.Sin((t * d - s) * (2 * Math.PI) / p) + c + b;
        }
        #endregion

        #region Bounce
        public static double EaseInBounce(double t, double b, double c, double d)
        {
            // Runs EaseOutBounce backwards in time and flips it: midpoint 1 − 0.765625 = 0.234375.
            return c - EaseOutBounce(d - t, 0, c, d) + b;
        }

        public static double EaseOutBounce(double t, double b, double c, double d)
        {
            // 7.5625 is 2.75²; t = 0.5 lands in the second arc: 7.5625 × (1/22)² + 0.75 =
            // 0.765625.
            if ((t /= d) < (1 / 2.75))
                return c * (7.5625 * t * t) + b;
            else if (t < (2 / 2.75))
                return c * (7.5625 * (t -= (1.5 / 2.75)) * t + 0.75) + b;
            else if (t < (2.5 / 2.75))
                return c * (7.5625 * (t -= (2.25 / 2.75)) * t + 0.9375) + b;
            else
                return c * (7.5625 * (t -= (2.625 / 2.75)) * t + 0.984375) + b;
        }
        #endregion
    }
}

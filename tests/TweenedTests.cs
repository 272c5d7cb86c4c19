using System;
using System.Windows;
using Tweened;
using Xunit;

// The tests share one clock and Application.Current: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class TweenedTests
    {
        [Theory]
        [InlineData("EaseInElastic", -0.015625)]
        [InlineData("EaseOutElastic", 1.015625)]
        [InlineData("EaseInBounce", 0.234375)]
        [InlineData("EaseOutBounce", 0.765625)]
        public void EquationsGoFromBToBPlusCAndPassTheirHalfwayValue(string name, double halfway)
        {
            Func<double, double, double, double, double> ease = (Func<double, double, double, double, double>)
                Delegate.CreateDelegate(typeof(Func<double, double, double, double, double>), typeof(TweenedEquations).GetMethod(name));
            Assert.Equal(10, ease(0, 10, 40, 2), 9);
            Assert.Equal(50, ease(2, 10, 40, 2), 9);
            Assert.Equal(halfway, ease(0.5, 0, 1, 1), 9);
        }
    }
}

/*
 * Checks Tween and its double and color descriptions against TweenedEquations by moving the shared
 * Storyboard clock by hand with Storyboard.Tick, and checks the four equations' ends and
 * midpoints. Each test builds a Rectangle, adds descriptions to a Tween through AddSequences,
 * calls Start, then ticks and reads the animated values. Reverse, Pause, AutoReverse,
 * TweenSpeedRatio, ContinueTo and the completion events are driven the same way. Ease and Left are
 * also used by ProgramTests.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Tweened;
using Xunit;

// The tests share one clock and Application.Current: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class TweenedTests
    {
        public TweenedTests()
        {
            // xUnit builds one instance per test, so this runs before every test; an Application
            // is made only while Application.Current is null.
            if (Application.Current == null) new Application();
        }

        internal static Func<double, double, double, double, double> Ease(string name)
        {
            // Binds the named static equation to a Func; an unknown name makes GetMethod return
            // null and CreateDelegate then throw ArgumentNullException.
            return (Func<double, double, double, double, double>)
                Delegate.CreateDelegate(typeof(Func<double, double, double, double, double>), typeof(TweenedEquations).GetMethod(name));
        }

        internal static double Left(UIElement element)
        {
            return (double)element.GetValue(Canvas.LeftProperty);
        }

        private static Tween LeftTween(UIElement element)
        {
            Tween tween = new Tween();
            // As the assertions below show, the numbers are duration 1 s, end 100 and start 0, so
            // Canvas.Left runs from 0 to 100.
            tween.AddSequences(new TweenDoubleDescription(element, TweenableProperties.Left, TweenedEquations.EaseOutBounce, 1, 100, 0));
            return tween;
        }

        [Fact]
        public void NumberTweenFollowsItsEquationToItsEndAndReverseBringsItBack()
        {
            Rectangle r = new Rectangle();
            Tween tween = LeftTween(r);
            tween.Start();
            Storyboard.Tick(0.5);
            // At half a second the value is 100 × 0.765625 = 76.5625.
            Assert.Equal(TweenedEquations.EaseOutBounce(0.5, 0, 100, 1), Left(r), 2);
            // Ticks add up: 0.5 + 0.6 = 1.1 s passes the one-second duration, so Left rests at its
            // end, 100.
            Storyboard.Tick(0.6);
            Assert.Equal(100, Left(r), 2);
            tween.Reverse();
            // Reverse plays back over the whole duration, so 1.1 s returns Left to its start.
            Storyboard.Tick(1.1);
            Assert.Equal(0, Left(r), 2);
        }

        [Fact]
        public void RenderTransformTweenMovesTheTransformThatTheDescriptionPutOnTheElement()
        {
            Rectangle r = new Rectangle();
            Tween tween = new Tween();
            tween.AddSequences(new TweenDoubleDescription(r, TweenableProperties.Angle, TweenedEquations.EaseOutBounce, 1, 90, 0));
            tween.Start();
            Storyboard.Tick(1.1);
            // The description has put a TransformGroup on the element, and the rotation is its
            // third child; the test depends on that index.
            Transform rotate = ((TransformGroup)r.RenderTransform).Children[2];
            Assert.Equal(90, (double)rotate.GetValue(RotateTransform.AngleProperty), 2);
        }

        [Fact]
        public void ColorTweenTakesTheFillAndStrokeFromTheShapesColorToItsEndAndBack()
        {
            // Both brushes start black, and the color descriptions take each brush's current color
            // as their starting point.
            Rectangle r = new Rectangle { Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), Stroke = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)) };
            Tween tween = new Tween();
            tween.AddSequences(new TweenColorDescription(r, TweenableProperties.Fill, 0.3, Color.FromArgb(255, 200, 100, 0)),
                new TweenColorDescription(r, TweenableProperties.Stroke, 0.3, Color.FromArgb(255, 0, 100, 200)));
            tween.Start();
            Storyboard.Tick(1.1);
            Assert.Equal(Color.FromArgb(255, 200, 100, 0), ((SolidColorBrush)r.Fill).Color);
            Assert.Equal(Color.FromArgb(255, 0, 100, 200), ((SolidColorBrush)r.Stroke).Color);
            tween.Reverse();
            // After Reverse, both brushes are back to the black they started from.
            Storyboard.Tick(1.1);
            Assert.Equal(Color.FromArgb(255, 0, 0, 0), ((SolidColorBrush)r.Fill).Color);
            Assert.Equal(Color.FromArgb(255, 0, 0, 0), ((SolidColorBrush)r.Stroke).Color);
        }

        [Fact]
        public void ContinueToStartsFromTheCurrentValueTowardsTheNewEnd()
        {
            Rectangle r = new Rectangle();
            Tween tween = new Tween();
            TweenDoubleDescription left = new TweenDoubleDescription(r, TweenableProperties.Left, TweenedEquations.EaseOutBounce, 1, 100, 0);
            tween.AddSequences(left);
            tween.Start();
            Storyboard.Tick(1.1);
            // ContinueTo gives back the old end, 100, and the next Start runs from the current
            // value toward 40.
            Assert.Equal(100.0, left.ContinueTo(40.0));
            tween.Start();
            Storyboard.Tick(0.5);
            // From 100 toward 40 the change is −60: at half a second, 100 − 60 × 0.765625 =
            // 54.0625.
            Assert.Equal(TweenedEquations.EaseOutBounce(0.5, 100, -60, 1), Left(r), 2);
            Storyboard.Tick(0.6);
            Assert.Equal(40, Left(r), 2);
        }

        [Fact]
        public void PauseFreezesTheTweenUntilASecondPauseAndReverseWhileTweeningPlaysBack()
        {
            Rectangle r = new Rectangle();
            Tween tween = LeftTween(r);
            tween.Start();
            Storyboard.Tick(0.5);
            // The first Pause freezes the tween, so the 0.3 s tick leaves Left at 76.5625.
            tween.Pause();
            Storyboard.Tick(0.3);
            Assert.Equal(Tween.TweenedState.Paused, tween.ActualState);
            Assert.Equal(TweenedEquations.EaseOutBounce(0.5, 0, 100, 1), Left(r), 2);
            // The second Pause resumes, and the paused time doesn't count: after 0.3 s more the
            // tween is at 0.8 s, EaseOutBounce giving 0.94, so Left is 94.
            tween.Pause();
            Storyboard.Tick(0.3);
            Assert.Equal(TweenedEquations.EaseOutBounce(0.8, 0, 100, 1), Left(r), 2);
            // Reverse in mid-tween switches the state to Reversing at once, and 1.1 s later Left
            // is 0 and the tween is Stopped.
            tween.Reverse();
            Assert.Equal(Tween.TweenedState.Reversing, tween.ActualState);
            Storyboard.Tick(1.1);
            Assert.Equal(0, Left(r), 2);
            Assert.Equal(Tween.TweenedState.Stopped, tween.ActualState);
        }

        [Fact]
        public void AutoReversePlaysInThenOutRaisingBothCompletedEventsAndSpeedRatioScalesTheDuration()
        {
            Rectangle r = new Rectangle();
            Tween tween = LeftTween(r);
            List<string> raised = new List<string>();
            // With AutoReverse the tween plays to its end and then back, taking one full duration
            // each way.
            tween.AutoReverse = true;
            tween.FreeReference = "menu";
            tween.TweenCompleted += (sender, reference) => raised.Add("in " + reference);
            tween.ReverseCompleted += (sender, reference) => raised.Add("out " + reference);
            tween.Start();
            Storyboard.Tick(1.1);
            Assert.Equal(100, Left(r), 2);
            Storyboard.Tick(1.1);
            Assert.Equal(0, Left(r), 2);
            // TweenCompleted fires after the forward run and ReverseCompleted after the backward
            // run, and both pass FreeReference along.
            Assert.Equal(new[] { "in menu", "out menu" }, raised);
            Assert.Equal(Tween.TweenedState.Stopped, tween.ActualState);

            tween.AutoReverse = false;
            // A speed ratio of 2 halves the one-second duration, so 0.5 s reaches 100.
            tween.TweenSpeedRatio = 2;
            tween.Start();
            Storyboard.Tick(0.5);
            Assert.Equal(100, Left(r), 2);
            // Without AutoReverse a finished tween rests in Completed rather than Stopped.
            Assert.Equal(Tween.TweenedState.Completed, tween.ActualState);
        }

        [Fact]
        public void SetTweenedPropertyWritesWhereGetTweenedPropertyReadsAndReturnsThePreviousValue()
        {
            TweenDoubleDescription scale = new TweenDoubleDescription(new Rectangle(), TweenableProperties.ScaleX, TweenedEquations.EaseOutBounce, 1, 2, 1);
            object previous = scale.GetTweenedProperty();
            // SetTweenedProperty returns the value the property held before the write, which is
            // the one GetTweenedProperty read.
            Assert.Equal(previous, scale.SetTweenedProperty(3.0));
            Assert.Equal(3.0, scale.GetTweenedProperty());
        }

        [Theory]
        [InlineData("EaseInElastic", -0.015625)]
        [InlineData("EaseOutElastic", 1.015625)]
        [InlineData("EaseInBounce", 0.234375)]
        [InlineData("EaseOutBounce", 0.765625)]
        public void EquationsGoFromBToBPlusCAndPassTheirHalfwayValue(string name, double halfway)
        {
            Func<double, double, double, double, double> ease = Ease(name);
            // With b = 10, c = 40 and d = 2, t = 0 must give 10 and t = 2 must give 50, checked to
            // nine places.
            Assert.Equal(10, ease(0, 10, 40, 2), 9);
            Assert.Equal(50, ease(2, 10, 40, 2), 9);
            // The midpoints: the bounce curves give 0.765625 and 1 − 0.765625, and the elastic
            // curves overshoot by 1/64 on either side.
            Assert.Equal(halfway, ease(0.5, 0, 1, 1), 9);
        }
    }
}

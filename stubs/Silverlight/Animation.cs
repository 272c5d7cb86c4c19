// Stand-in for Silverlight's System.Windows.Media.Animation: storyboards that run on one clock,
// which only the host (the plug-in's frame loop) and tests move on.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Media.Animation
{
    public abstract class Timeline : DependencyObject
    {
        internal DependencyObject Target;
        internal PropertyPath TargetProperty;
        internal object Remembered;

        public TimeSpan? BeginTime { get; set; } = TimeSpan.Zero;
        public double SpeedRatio { get; set; } = 1;

        /// <summary>
        /// A null BeginTime counts as zero in this stub, while in Silverlight a timeline whose
        /// BeginTime is null does not begin.
        /// </summary>
        internal double Delay { get { return BeginTime.GetValueOrDefault().TotalSeconds; } }
        internal virtual double Length { get { return 0; } }
        internal virtual object ValueAt(double time) { return null; }

        internal object Read()
        {
            DependencyProperty dp;
            return TargetProperty.Resolve(Target, out dp).GetValue(dp);
        }

        internal void Write(object value)
        {
            DependencyProperty dp;
            TargetProperty.Resolve(Target, out dp).SetValue(dp, value);
        }
    }

    public sealed class Storyboard : Timeline
    {
        // The running storyboards, in the order in which they were last begun.
        private static readonly List<Storyboard> running = new List<Storyboard>();
        private double clock;
        private bool active, paused;

        public List<Timeline> Children { get; } = new List<Timeline>();
        public event EventHandler Completed;

        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.Target = target; }
        public static void SetTargetProperty(Timeline timeline, PropertyPath path) { timeline.TargetProperty = path; }

        // Stands for the plug-in's frame loop: moves every running storyboard on by elapsed seconds.
        public static void Tick(double elapsed)
        {
            foreach (Storyboard s in running.ToList())
                if (!s.paused) s.Advance(elapsed);
        }

        public void Begin()
        {
            if (!active) foreach (Timeline c in Children) c.Remembered = c.Read();
            active = true;
            paused = false;
            clock = 0;
            running.Remove(this);
            running.Add(this);
        }

        public void Stop()
        {
            if (active) foreach (Timeline c in Children) c.Write(c.Remembered);
            active = false;
            running.Remove(this);
        }

        public void Pause() { paused = true; }
        public void Resume() { paused = false; }

        private void Advance(double elapsed)
        {
            clock += elapsed;
            double time = (clock - Delay) * SpeedRatio;
            if (time < 0) return;
            foreach (Timeline c in Children)
                if (time >= c.Delay) c.Write(c.ValueAt(time - c.Delay));
            if (time < Children.Select(c => c.Delay + c.Length).DefaultIfEmpty().Max()) return;
            running.Remove(this);
            if (Completed != null) Completed(this, EventArgs.Empty);
        }
    }

    public abstract class DoubleKeyFrame : DependencyObject
    {
        public double Value { get; set; }
        /// <summary>
        /// KeyTime is a TimeSpan in this stub, while Silverlight's property is of the KeyTime type.
        /// </summary>
        public TimeSpan KeyTime { get; set; }
    }

    public sealed class SplineDoubleKeyFrame : DoubleKeyFrame { }

    public sealed class DoubleAnimationUsingKeyFrames : Timeline
    {
        public List<DoubleKeyFrame> KeyFrames { get; } = new List<DoubleKeyFrame>();

        internal override double Length { get { return KeyFrames.Select(k => k.KeyTime.TotalSeconds).DefaultIfEmpty().Max(); } }

        // Linear from the remembered value to the first frame, then from frame to frame in KeyTime order.
        internal override object ValueAt(double time)
        {
            double t0 = 0, v0 = (double)Remembered;
            foreach (DoubleKeyFrame k in KeyFrames.OrderBy(k => k.KeyTime))
            {
                double t1 = k.KeyTime.TotalSeconds;
                if (time <= t1) return t1 == t0 ? k.Value : v0 + (k.Value - v0) * (time - t0) / (t1 - t0);
                t0 = t1;
                v0 = k.Value;
            }
            return v0;
        }
    }

    public sealed class ColorAnimation : Timeline
    {
        public Color? From { get; set; }
        public Color? To { get; set; }

        // The project leaves Duration Automatic, which is 1 s.
        internal override double Length { get { return 1; } }

        internal override object ValueAt(double time)
        {
            Color from = From ?? (Color)Remembered, to = To ?? (Color)Remembered;
            double p = Math.Min(1, time / Length);
            Func<byte, byte, byte> mix = (a, b) => (byte)Math.Round(a + (b - a) * p);
            return Color.FromArgb(mix(from.A, to.A), mix(from.R, to.R), mix(from.G, to.G), mix(from.B, to.B));
        }
    }
}

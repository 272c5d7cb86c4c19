/*
 * Turns an easing function into keyframe animations for one double property of an element. The
 * constructor prepares the element's RenderTransform, then samples the function Definition + 1
 * times to fill aIn with frames running from StartValue to EndValue and aOut with frames running
 * back. Get/SetTweenedProperty read and write the value on the element itself or, for transform
 * properties, on the shared transform object named by the TweenedProperty. ContinueTo reuses the
 * existing forward frames with a new start and end.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Tweened
{
    public class TweenDoubleDescription : TweenDescription
    {
        /// <summary>
        /// Called as (time, start, change, duration) and expected to return the property value at
        /// that time.
        /// </summary>
        internal Func<double, double, double, double, double> TweenEquation;
        internal DoubleAnimationUsingKeyFrames aIn = new DoubleAnimationUsingKeyFrames();
        internal DoubleAnimationUsingKeyFrames aOut = new DoubleAnimationUsingKeyFrames();
        
        internal double Duration { get; set; }
        internal double EndValue { get; set; }
        internal double StartValue { get; set; }

        internal string TweenedObjectName;
        internal System.Windows.UIElement XamlObj;
        /// <summary>
        /// Number of sampling steps, set to 50 per unit of Duration; with Duration 2 it is 100,
        /// giving 101 keyframes.
        /// </summary>
        public double Definition;
        public TimeSpan? BeginTime { get { return aIn.BeginTime; } set { aIn.BeginTime = value; } }
        public TweenedProperty TweenProperty { get; set; }

        #region Constructors
        public TweenDoubleDescription(UIElement XamlObject, TweenedProperty property, Func<double, double, double, double, double> tweenEquation, double duration, double endValue)
        {
            XamlObj = XamlObject;
            TweenProperty = property;
            TweenEquation = tweenEquation;
            EndValue = endValue;
            Duration = duration;
            Definition = 50 * Duration;
            // The start is the property's value at construction time.
            StartValue = (double)GetTweenedProperty();
            TweenedObjectName = XamlObj.GetValue(FrameworkElement.NameProperty).ToString();
            InitXaml();
            WriteSplineIn();
            WriteSplineOut();
        }

        public TweenDoubleDescription(UIElement XamlObject, TweenedProperty property, Func<double, double, double, double, double> tweenEquation, double duration, double endValue, double startValue)
        {
            this.XamlObj = XamlObject;
            this.TweenProperty = property;
            this.TweenEquation = tweenEquation;
            this.StartValue = startValue;
            this.EndValue = endValue;
            this.Duration = duration;
            this.Definition = 50 * Duration;
            this.InitXaml();
            this.WriteSplineIn();
            this.WriteSplineOut();
        }
        #endregion

        public TweenDescription Clear()
        {
            aIn = new DoubleAnimationUsingKeyFrames();
            aOut = new DoubleAnimationUsingKeyFrames();
            return this;
        }
        #region Init RenderTransform Object properties
        /// <summary>
        /// Gives the element a TransformGroup of scale, skew, rotate and translate in that order,
        /// matching the child indices in the TweenableProperties paths. An existing group is
        /// reused; if RenderTransform is not a TransformGroup, the cast yields null, the Count
        /// access throws, and the catch builds a new group centered on the element. The four slots
        /// are then filled with the shared PropertyType transforms, which RenderTransform tweens
        /// read and write.
        /// </summary>
        private void InitXaml()
        {
            PropertyType.SimpleType = XamlObj;
            TransformGroup tranf = new TransformGroup();

            try
            {
                int i = ((XamlObj.RenderTransform as TransformGroup).Children).Count;
                tranf = XamlObj.RenderTransform as TransformGroup;
            }

            catch (Exception)
            {
                XamlObj.RenderTransformOrigin = new Point(0.5, 0.5);
                tranf.Children.Add(new ScaleTransform());
                tranf.Children.Add(new SkewTransform());
                tranf.Children.Add(new RotateTransform());
                tranf.Children.Add(new TranslateTransform());
                XamlObj.RenderTransform = tranf;
            }

            tranf.Children[0] = PropertyType.ScaleType;
            tranf.Children[1] = PropertyType.SkewType;
            tranf.Children[2] = PropertyType.RotateType;
            tranf.Children[3] = PropertyType.TranslateType;
        }
        #endregion

        #region TweenProperty Access methods
        /// <summary>
        /// Simple properties live on the element; transform properties are read from the
        /// TweenedProperty's PropType object, which InitXaml placed in the element's group.
        /// </summary>
        public object GetTweenedProperty()
        {
            switch (TweenProperty.TType)
            {
                case TweenedType.Simple:
                    return XamlObj.GetValue(TweenProperty.AccessProp);
                case TweenedType.RenderTransform:
                    return TweenProperty.PropType.GetValue(TweenProperty.AccessProp);
                default:
                    return TweenProperty.PropType.GetValue(TweenProperty.AccessProp);
            }
        }

        public object SetTweenedProperty(object value)
        {
            object previous = this.GetTweenedProperty();
            switch (TweenProperty.TType)
            {
                case TweenedType.Simple:
                    XamlObj.SetValue(TweenProperty.AccessProp, value);
                    break;
                case TweenedType.RenderTransform:
                    TweenProperty.PropType.SetValue(TweenProperty.AccessProp, value);
                    break;
            }
            return previous;
        }
        #endregion

        #region ContinueTo method
        /// <summary>
        /// Returns the previous EndValue, takes the present property value as the new start and
        /// recomputes the forward frames; the reverse frames stay as built.
        /// </summary>
        public object ContinueTo(object value)
        {
            double old = this.EndValue;
            switch (TweenProperty.TType)
            {
                case TweenedType.Simple:
                    this.StartValue = (double)XamlObj.GetValue(TweenProperty.AccessProp);
                    this.EndValue = (double)value;
                    ReWriteSplineIn();
                    break;
                default:
                    this.StartValue = (double)TweenProperty.PropType.GetValue(TweenProperty.AccessProp);
                    this.EndValue = (double)value;
                    ReWriteSplineIn();
                    break;
            }
            return old;
        }
        #endregion

        #region Tween equation
        /// <summary>
        /// Overwrites the values of the existing aIn frames in place, so it relies on WriteSplineIn
        /// having created Definition + 1 frames.
        /// </summary>
        private void ReWriteSplineIn()
        {
            double Etendue = EndValue - StartValue;
            // Step length, rounded to three decimals: Duration 2 and Definition 100 give 0.02, so
            // frame i sits at 0.02 * i and the last at 2.
            double step = Math.Round(Duration / Definition, 3);
            for (int i = 0; i <= Definition; i++)
            {
                double time = step * i;
                aIn.KeyFrames[i].Value = ((Math.Round(TweenEquation(time, StartValue, Etendue, Duration) * 1000)) / 1000);
            }
        }
        /// <summary>
        /// Frame i gets KeyTime step * i converted to milliseconds, so time is taken as seconds,
        /// and a value rounded to three decimals; with start 10 and end 50 the change passed to the
        /// equation is 40.
        /// </summary>
        private void WriteSplineIn()
        {
            Storyboard.SetTarget(aIn, XamlObj);
            Storyboard.SetTargetProperty(aIn, new PropertyPath(TweenProperty.Prop));
            double Etendue = EndValue - StartValue; 
            double step = Math.Round(Duration / Definition, 3);
            for (int i = 0; i <= Definition; i++)
            {
                SplineDoubleKeyFrame sKey = new SplineDoubleKeyFrame();
                double time = step * i; TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)(time * 1000));
                sKey.Value = ((Math.Round(TweenEquation(time, StartValue, Etendue, Duration) * 1000)) / 1000);
                sKey.KeyTime = ts;
                aIn.KeyFrames.Add(sKey);
            }
        }
        /// <summary>
        /// Samples the same function from EndValue with the negated change, so values move from the
        /// end back to the start. Inserting each frame at the front leaves the collection in
        /// reverse time order, while each frame's KeyTime still sets when it plays.
        /// </summary>
        private void WriteSplineOut()
        {
            Storyboard.SetTarget(aOut, XamlObj);
            Storyboard.SetTargetProperty(aOut, TweenProperty.cheminProp);
            double Etendue = EndValue - StartValue;
            double step = Math.Round(Duration / Definition, 3);
            for (int i = 0; i <= Definition; i++)
            {
                SplineDoubleKeyFrame sKey = new SplineDoubleKeyFrame();
                double time = step * i; TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)(time * 1000));
                sKey.Value = ((Math.Round(TweenEquation(time, EndValue, -Etendue, Duration) * 1000)) / 1000);
                sKey.KeyTime = ts;
                aOut.KeyFrames.Insert(0, sKey);
            }
        } 
        #endregion
    }
}

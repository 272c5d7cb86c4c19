/*
 * Describes a color tween on a shape's fill or stroke as a pair of ColorAnimations: aIn from the
 * start color to the end color and aOut back again, both targeted at the shape through the
 * property's path string. The start color is either passed in or read from the shape's current
 * SolidColorBrush. ContinueTo retargets the forward animation from the shape's present color.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace Tweened
{
    public class TweenColorDescription : TweenDescription
    {
        internal ColorAnimation aIn = new ColorAnimation();
        internal ColorAnimation aOut = new ColorAnimation();
        internal Shape XamlObj;

        internal double Duration { get; set; }
        internal Color? EndColor { get; set; }
        internal Color? StartColor { get; set; }

        public TimeSpan? BeginTime { get { return aIn.BeginTime; } set { aIn.BeginTime = value; } }
        public TweenedProperty TweenProperty { get; set; }

        #region Constructors
        public TweenColorDescription(Shape XamlShape, TweenedProperty property, double duration, Color? endColor)
        {
            this.XamlObj = XamlShape;
            this.TweenProperty = property;
            // Reads the current brush color, so the shape's Fill or Stroke must already be a
            // SolidColorBrush or the cast throws.
            this.StartColor = (Color?)GetTweenedProperty();
            this.EndColor = endColor;
            this.Duration = duration;
            this.WriteLinearIn();
            this.WriteLinearOut();
        }

        public TweenColorDescription(Shape XamlShape, TweenedProperty property, double duration, Color? endColor, Color? startColor)
        {
            this.XamlObj = XamlShape;
            this.TweenProperty = property;
            this.StartColor = startColor;
            this.EndColor = endColor;
            this.Duration = duration;
            this.WriteLinearIn();
            this.WriteLinearOut();
        } 
        #endregion

        public TweenDescription Clear()
        {
            aIn = new ColorAnimation();
            aOut = new ColorAnimation();
            return this;
        }
        #region TweenProperty Access methods
        /// <summary>
        /// Reads the brush through the dependency property rather than the animated path, then
        /// returns its Color.
        /// </summary>
        public object GetTweenedProperty()
        {
            SolidColorBrush c = (SolidColorBrush)XamlObj.GetValue(TweenProperty.AccessProp);
            return c.Color;
        }

        public object SetTweenedProperty(object value)
        {
            object previous = this.GetTweenedProperty();
            XamlObj.SetValue(TweenProperty.AccessProp, value);
            return previous;
        }
        #endregion

        #region ContinueTo method
        /// <summary>
        /// Returns the previous target of aIn, then points aIn from the shape's current color to
        /// the new one; aOut keeps its earlier colors.
        /// </summary>
        public object ContinueTo(object value)
        {
            Color old = (Color)this.aIn.To;
            aIn.From = StartColor = (Color)GetTweenedProperty();
            aIn.To = EndColor = (Color)value;
            return old; 
        }
        #endregion
        #region Tween equation
        private void WriteLinearIn()
        {
            Storyboard.SetTarget(aIn, XamlObj);
            Storyboard.SetTargetProperty(aIn, new PropertyPath(TweenProperty.Prop));
            aIn.To = EndColor;
            aIn.From = StartColor;
        }

        /// <summary>
        /// Same target and path as the forward animation, with From and To swapped.
        /// </summary>
        private void WriteLinearOut()
        {
            Storyboard.SetTarget(aOut, XamlObj);
            Storyboard.SetTargetProperty(aOut, new PropertyPath(TweenProperty.Prop));
            aOut.To = StartColor;
            aOut.From = EndColor;
        } 
        #endregion
    }
}

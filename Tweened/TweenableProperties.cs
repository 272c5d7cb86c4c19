/*
 * Predefines the properties a tween can target, each pairing a storyboard path string with the
 * dependency property used for direct reads and writes. Simple entries animate properties of the
 * element itself. RenderTransform entries reach into the TransformGroup that
 * TweenDoubleDescription builds, and Color entries reach the Color of a SolidColorBrush set as a
 * shape's Fill or Stroke. PropertyType holds the shared objects those entries read from.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Tweened
{
    public static class TweenableProperties
    {
        /// <summary>
        /// PropertyType.SimpleType is read when this class is initialized, so these entries keep
        /// whatever value it held then.
        /// </summary>
        public static TweenedProperty Left = new TweenedProperty(TweenedType.Simple, "(Canvas.Left)", Canvas.LeftProperty, PropertyType.SimpleType, "Double");
        public static TweenedProperty Top = new TweenedProperty(TweenedType.Simple, "(Canvas.Top)", Canvas.TopProperty, PropertyType.SimpleType, "Double");
        public static TweenedProperty Width = new TweenedProperty(TweenedType.Simple, "Width", FrameworkElement.WidthProperty, PropertyType.SimpleType, "Double");
        public static TweenedProperty Height = new TweenedProperty(TweenedType.Simple, "Height", FrameworkElement.HeightProperty, PropertyType.SimpleType, "Double");
        public static TweenedProperty Opacity = new TweenedProperty(TweenedType.Simple, "Opacity", UIElement.OpacityProperty, PropertyType.SimpleType, "Double");
        /// <summary>
        /// The child index in each transform path must match the order in which InitXaml fills the
        /// group: 0 scale, 1 skew, 2 rotate, 3 translate.
        /// </summary>
        public static TweenedProperty X = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.X)", TranslateTransform.XProperty, PropertyType.TranslateType, "Double");
        public static TweenedProperty Y = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.Y)", TranslateTransform.YProperty, PropertyType.TranslateType, "Double");
        public static TweenedProperty ScaleX = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", ScaleTransform.ScaleXProperty, PropertyType.ScaleType, "Double");
        public static TweenedProperty ScaleY = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", ScaleTransform.ScaleYProperty, PropertyType.ScaleType, "Double");
        public static TweenedProperty AngleX = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[1].(SkewTransform.AngleX)", SkewTransform.AngleXProperty, PropertyType.SkewType, "Double");
        public static TweenedProperty AngleY = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[1].(SkewTransform.AngleY)", SkewTransform.AngleYProperty, PropertyType.SkewType, "Double");
        public static TweenedProperty Angle = new TweenedProperty(TweenedType.RenderTransform, "(UIElement.RenderTransform).(TransformGroup.Children)[2].(RotateTransform.Angle)", RotateTransform.AngleProperty, PropertyType.RotateType, "Double");
        /// <summary>
        /// The path steps through the brush, so it resolves only when Fill holds a SolidColorBrush;
        /// AccessProp is the brush property itself, which TweenColorDescription reads to get the
        /// current color.
        /// </summary>
        public static TweenedProperty Fill = new TweenedProperty(TweenedType.Color, "(Shape.Fill).(SolidColorBrush.Color)", Shape.FillProperty, PropertyType.ColorType, "Color");
        public static TweenedProperty Stroke = new TweenedProperty(TweenedType.Color, "(Shape.Stroke).(SolidColorBrush.Color)", Shape.StrokeProperty, PropertyType.ColorType, "Color");
    }
    /// <summary>
    /// One instance of each transform is shared: InitXaml puts these same objects into every
    /// tweened element's group, and transform tweens read their current value from them.
    /// </summary>
    internal static class PropertyType
    {
        /// <summary>
        /// Overwritten with each element a TweenDoubleDescription initializes.
        /// </summary>
        internal static UIElement SimpleType;
        internal static TranslateTransform TranslateType = new TranslateTransform();
        internal static RotateTransform RotateType = new RotateTransform();
        internal static ScaleTransform ScaleType = new ScaleTransform();
        internal static SkewTransform SkewType = new SkewTransform();
        internal static SolidColorBrush ColorType = new SolidColorBrush();
    }
}

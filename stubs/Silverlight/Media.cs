// Stand-in for Silverlight's System.Windows.Media: colours, brushes, transforms and geometry as values.
using System.Collections.Generic;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public abstract class Brush : DependencyObject { }

    public sealed class SolidColorBrush : Brush
    {
        public static readonly DependencyProperty ColorProperty = new DependencyProperty("Color", typeof(Color), new Color());

        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }

        public override string ToString() { return Color.ToString(); }
    }

    public abstract class Transform : DependencyObject { }

    public sealed class TransformGroup : Transform
    {
        public List<Transform> Children { get; } = new List<Transform>();
    }

    /// <summary>
    /// Like the other transforms here, this declares only its dependency properties, while
    /// Silverlight also exposes them as CLR properties such as ScaleX and ScaleY.
    /// </summary>
    public sealed class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty = new DependencyProperty("ScaleX", typeof(double), 1.0);
        public static readonly DependencyProperty ScaleYProperty = new DependencyProperty("ScaleY", typeof(double), 1.0);
    }

    public sealed class SkewTransform : Transform
    {
        public static readonly DependencyProperty AngleXProperty = new DependencyProperty("AngleX", typeof(double), 0.0);
        public static readonly DependencyProperty AngleYProperty = new DependencyProperty("AngleY", typeof(double), 0.0);
    }

    public sealed class RotateTransform : Transform
    {
        public static readonly DependencyProperty AngleProperty = new DependencyProperty("Angle", typeof(double), 0.0);
    }

    public sealed class TranslateTransform : Transform
    {
        public static readonly DependencyProperty XProperty = new DependencyProperty("X", typeof(double), 0.0);
        public static readonly DependencyProperty YProperty = new DependencyProperty("Y", typeof(double), 0.0);
    }

    public abstract class Geometry : DependencyObject { }

    public sealed class RectangleGeometry : Geometry
    {
        /// <summary>
        /// Rect is a plain property here, where Silverlight backs it with
        /// RectangleGeometry.RectProperty.
        /// </summary>
        public Rect Rect { get; set; }
    }
}

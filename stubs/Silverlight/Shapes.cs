// Stand-in for Silverlight's System.Windows.Shapes: shapes that keep their brushes, with no drawing.
using System.Windows.Media;

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public static readonly DependencyProperty FillProperty = new DependencyProperty("Fill", typeof(Brush), null);
        public static readonly DependencyProperty StrokeProperty = new DependencyProperty("Stroke", typeof(Brush), null);

        public Brush Fill { get { return (Brush)GetValue(FillProperty); } set { SetValue(FillProperty, value); } }
        public Brush Stroke { get { return (Brush)GetValue(StrokeProperty); } set { SetValue(StrokeProperty, value); } }
    }

    public sealed class Rectangle : Shape
    {
        /// <summary>
        /// RadiusX and RadiusY are plain properties here, where Silverlight backs them with
        /// dependency properties.
        /// </summary>
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public sealed class Ellipse : Shape { }
    public sealed class Path : Shape { }
}

/*
 * Shows one easing equation as a dotted curve labelled with its method name, and plays it as an
 * animation on click. The constructor keeps the equation and its values and builds a single-step
 * Tween that moves animPath's Left with the same equation. The Loaded handler draws the curve and
 * only then lets a left click start the tween, which stops itself when it completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Tweened;

namespace TweenEquationSlideShow
{
	public partial class TweenedEquationThumb : UserControl
	{
        public Func<double, double, double, double, double> TweenEquation;
        double EndValue;
        double StartValue;
        double BaseValue;
        Tween showTween = new Tween();

		public TweenedEquationThumb(Func<double, double, double, double, double> tweenEquation, double endValue, double startValue, double baseValue)
		{
			
			// Required to initialize variables
			InitializeComponent();
            TweenEquation = tweenEquation;
            StartValue = startValue;
            EndValue = endValue;
            BaseValue = baseValue;
            TweenDoubleDescription tdd = new TweenDoubleDescription(animPath,TweenableProperties.Left,TweenEquation,2,180,20);
            tdd.Definition = 200;
            showTween.AddSequences(new TweenDescription[]{tdd});
            showTween.TweenCompleted += new Tween.StoryboardComplete(showTween_TweenCompleted);
            this.Loaded+=new RoutedEventHandler(TweenedEquationThumb_Loaded);
		}
        void showTween_TweenCompleted(Tween sender, object freeReference)
        {
            sender.Stop();
        }
        void TweenedEquationThumb_Loaded(object sender, RoutedEventArgs e)
        {
            MouseLeftButtonDown += new MouseButtonEventHandler(TweenedEquationThumb_MouseLeftButtonDown);
            DrawCurve();
        }
        void TweenedEquationThumb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            showTween.Start();
        }
        void DrawCurve()
        {
            double ecart = Math.Round(0.005, 3);
            System.Diagnostics.Debug.WriteLine("ecart :: " + ecart);
            // 200 samples with a step of 0.005 give nb from 0 to 0.995 and x from 0 to 179.1,
            // drawn 20 pixels in from the left edge.
            for (int ii = 0; ii < 200; ii++)
            {
                double nb = ecart * ii;
                double xv = nb * 180;
                // The equation gets nb, StartValue, EndValue and 1, and its result, rounded to
                // thousandths, is added to BaseValue; with base 65, a result of -27.50049 becomes
                // -27.5 and the dot sits at top 37.5.
                double yv = BaseValue + (Math.Round(1000 * TweenEquation(nb, StartValue, EndValue, 1)) / 1000);
                Ellipse e = new Ellipse();
                e.Width = 1.2;
                e.Height = 1.2;
                e.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                Curve.Children.Add(e);
                Canvas.SetLeft(e, 20 + xv);
                Canvas.SetTop(e, yv);
                EquationName.Text = TweenEquation.Method.Name;

            }
        }
	}
}

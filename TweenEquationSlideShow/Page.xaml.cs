/*
 * Fills two panels with easing-curve thumbnails once the page loads. Page_Loaded walks the public
 * methods of TweenedEquations, keeps those whose name contains "Ease", and builds a
 * TweenedEquationThumb for each with end -55, start 0 and base 65, alternating between CurveIn and
 * CurveOut starting with CurveIn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Tweened;
namespace TweenEquationSlideShow
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Page_Loaded);
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Type eqType = typeof(TweenedEquations);
            bool sensIn = true;
            foreach (var method in eqType.GetMethods())
            {
                if (method.Name.IndexOf("Ease")!=-1)
                {
                    // Every method kept by the name filter must be static and take four doubles
                    // returning a double, or CreateDelegate throws and the remaining methods get
                    // no thumbnail.
                    var myMethod = Delegate.CreateDelegate(typeof(Func<double,double, double, double, double>), method);
                    TweenedEquationThumb thumb = new TweenedEquationThumb((Func<double, double, double, double, double>)myMethod,-55,0,65);
                    if (sensIn)
                    {
                        CurveIn.Children.Add(thumb);
                        sensIn = false;
                    }
                    else
                    {
                        CurveOut.Children.Add(thumb);
                        sensIn = true;
                    }
                }
            }
        }
    }
}

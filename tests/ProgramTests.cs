/*
 * Starts the menus program and the equation slide show through Host, drives them with text
 * commands such as enter, leave, click and wait, and checks the element tree they leave behind.
 * Start has to run first, because every lookup goes through FindName on the root visual it
 * returns. The checks cover the menu entries' names, heights and colours, the sections container's
 * Canvas.Top, each thumbnail's dotted curve and marker, and an exception reported to the hosting
 * page as script.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using SilverlightHost;
using Tweened;
using Xunit;

namespace Tests
{
    // Each program is started through the host, as the README's command starts it.
    public class ProgramTests
    {
        private static FrameworkElement Start(Type page)
        {
            // The test fails unless Host.Start reports success; the root visual is then read back
            // from the current application.
            Assert.True(Host.Start(page.Assembly));
            return (FrameworkElement)Application.Current.RootVisual;
        }

        private static string EquationName(UIElement thumb)
        {
            return ((TextBlock)((FrameworkElement)thumb).FindName("EquationName")).Text;
        }

        private static double Top(object element)
        {
            return (double)((UIElement)element).GetValue(Canvas.TopProperty);
        }

        private static bool Run(params string[] commands)
        {
            // All stops at the first command that returns false, so later commands are skipped and
            // the result is false.
            return commands.All(Host.Run);
        }

        [Fact]
        public void MenusShowsFiveEntriesBesideTheSectionsAtTopZero()
        {
            FrameworkElement page = Start(typeof(menus.Page));
            string[] titles = { "Accueil", "Catalogue", "Contact", "Aide", "A propos" };
            FrameworkElement[] entries = ((Panel)page.FindName("myStack")).Children.Cast<FrameworkElement>().ToArray();
            // Each entry is named after its title plus "_btn", such as "Aide_btn", which is the
            // name the other tests send their commands to.
            Assert.Equal(titles.Select(t => t + "_btn"), entries.Select(e => e.Name));
            Assert.Equal(titles, entries.Select(e => ((TextBlock)e.FindName("titre")).Text));
            // Before any click, every entry is 22 high and the container sits at top 0.
            Assert.All(entries, e => Assert.Equal(22, e.Height));
            Assert.Equal(0, Top(page.FindName("container")));
        }

        [Fact]
        public void HoveringAnEntryDarkensItAndLeavingBringsItBack()
        {
            FrameworkElement page = Start(typeof(menus.Page));
            Shape fond = (Shape)((FrameworkElement)page.FindName("Aide_btn")).FindName("fond");
            // One second after the pointer enters, the entry's fond shape has its dark fill; one
            // second after it leaves, the original fill is back.
            Assert.True(Run("enter Aide_btn", "wait 1"));
            Assert.Equal("#FF1F2E39", fond.Fill.ToString());
            Assert.True(Run("leave Aide_btn", "wait 1"));
            Assert.Equal("#FF628BA9", fond.Fill.ToString());
        }

        [Fact]
        public void ClickingAnEntryGrowsItShrinksTheOtherAndSlidesTheSectionsToIt()
        {
            FrameworkElement page = Start(typeof(menus.Page));
            FrameworkElement contact = (FrameworkElement)page.FindName("Contact_btn"), aide = (FrameworkElement)page.FindName("Aide_btn");
            Assert.True(Run("click Contact_btn", "wait 2"));
            // Each selected entry slides the container up by 215 per place: Contact is third,
            // index 2, giving −430, and Aide, index 3, gives −645.
            Assert.Equal(60, contact.Height, 2);
            Assert.Equal(-430, Top(page.FindName("container")), 2);
            Assert.True(Run("click Aide_btn", "wait 2"));
            // Selecting another entry shrinks the previous one back to 22 while the new one grows
            // to 60.
            Assert.Equal(22, contact.Height, 2);
            Assert.Equal(60, aide.Height, 2);
            Assert.Equal(-645, Top(page.FindName("container")), 2);
        }

        [Fact]
        public void SlideShowShowsOneThumbnailPerEquationWithItsCurve()
        {
            FrameworkElement page = Start(typeof(TweenEquationSlideShow.Page));
            UIElementCollection curveIn = ((Panel)page.FindName("CurveIn")).Children, curveOut = ((Panel)page.FindName("CurveOut")).Children;
            // Reflection takes every public method of TweenedEquations whose name contains "Ease",
            // so there are four thumbnails, split between CurveIn and CurveOut by prefix.
            string[] equations = typeof(TweenedEquations).GetMethods().Select(m => m.Name).Where(n => n.Contains("Ease")).ToArray();
            Assert.Equal(equations.OrderBy(n => n), curveIn.Concat(curveOut).Select(EquationName).OrderBy(n => n));
            Assert.All(curveIn, thumb => Assert.StartsWith("EaseIn", EquationName(thumb)));
            Assert.All(curveOut, thumb => Assert.StartsWith("EaseOut", EquationName(thumb)));
            foreach (FrameworkElement thumb in curveIn.Concat(curveOut))
            {
                Ellipse[] dots = ((Panel)thumb.FindName("Curve")).Children.OfType<Ellipse>().ToArray();
                Assert.Equal(200, dots.Length);
                // The last of the 200 dots stands for time 0.995, so its left is 20 + 180 × 0.995
                // = 199.1.
                Assert.Equal(20 + 180 * 0.995, TweenedTests.Left(dots[199]), 6);
                // Its top is drawn upward from 65 by up to 55; for EaseOutBounce, 65 − 55 ×
                // 0.99675 ≈ 10.179, checked to three places.
                Assert.Equal(65 + TweenedTests.Ease(EquationName(thumb))(0.995, 0, -55, 1), (double)dots[199].GetValue(Canvas.TopProperty), 3);
            }
        }

        [Fact]
        public void ClickingAThumbnailRunsItsMarkerAlongItsEquationThenPutsItBack()
        {
            FrameworkElement page = Start(typeof(TweenEquationSlideShow.Page));
            // Single throws unless exactly one thumbnail in CurveOut carries that name.
            UIElement thumb = ((Panel)page.FindName("CurveOut")).Children.Single(t => EquationName(t) == "EaseOutBounce");
            UIElement marker = (UIElement)((FrameworkElement)thumb).FindName("animPath");
            double before = TweenedTests.Left(marker);
            Assert.True(Run("click EaseOutBounce", "wait 1"));
            // One second into a two-second run, the marker is at EaseOutBounce(1, 20, 160, 2) = 20
            // + 160 × 0.765625 = 142.5.
            Assert.Equal(TweenedEquations.EaseOutBounce(1, 20, 160, 2), TweenedTests.Left(marker), 2);
            Assert.True(Run("wait 1.5"));
            // After 2.5 seconds in all, the marker is back at exactly its starting left.
            Assert.Equal(before, TweenedTests.Left(marker));
        }

        [Fact]
        public void AnExceptionInAHandlerReachesAppWhichReportsItToThePage()
        {
            FrameworkElement page = Start(typeof(TweenEquationSlideShow.Page));
            // The handler throws on the page itself, so the click on a thumbnail inside it reaches
            // the exception.
            page.MouseLeftButtonDown += (sender, e) => { throw new InvalidOperationException("boom"); };
            StringWriter script = new StringWriter();
            TextWriter error = Console.Error;
            // HtmlWindow.Eval writes its script to Console.Error, so swapping in a StringWriter
            // captures what the page is sent; finally restores the writer even when the assertion
            // fails.
            Console.SetError(script);
            try
            {
                Assert.True(Host.Run("click EaseInBounce"));
            }
            finally
            {
                Console.SetError(error);
            }
            // The script throws a JavaScript Error whose text ends in the exception message
            // followed by an escaped newline.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application boom\\n", script.ToString());
        }
    }
}

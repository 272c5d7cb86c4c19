/*
 * Builds a vertical stack of Menu entries from a fixed list of titles. A click on an entry slides
 * a container to a position chosen by that entry's index. The bounce tween and its description are
 * created once on Loaded and retargeted on every click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Tweened;
using System.Collections.Generic;
using System.Diagnostics;

namespace menus {
	public partial class Page : UserControl {
		/// <summary>
		/// The order here sets each entry's num, and so where the container moves when that entry
		/// is clicked.
		/// </summary>
		private List<string> myMenus = new List<string> { "Accueil", "Catalogue", "Contact", "Aide", "A propos" };
		private Tween rubTween = new Tween();
		private TweenDoubleDescription rubTo;


		public Page() {
			InitializeComponent();
			Loaded += new RoutedEventHandler(Page_Loaded);
		}

		private void Page_Loaded(object sender, RoutedEventArgs e) {
			rubTo = new TweenDoubleDescription(container, TweenableProperties.Top, TweenedEquations.EaseOutBounce, 2, 200);
			rubTween.TweenSpeedRatio = 2;
			rubTween.AddSequences(rubTo);
			CreateMenu();
		}

		private void CreateMenu() {
			int i = 0;
			foreach (string name in myMenus) {
				Debug.WriteLine(name);
				Menu monMenu = new Menu();
				monMenu.Name = name + "_btn";
				monMenu.Titre = name;
				monMenu.num = i;
				monMenu.Height = 22;
				monMenu.Margin = new Thickness(0, 10, 0, 0);
				i++;
				myStack.Children.Add(monMenu);
				// Subscribed separately from the entry's own click handler, so one click drives
				// both the entry's height tween and the page's slide.
				monMenu.MouseLeftButtonUp += new MouseButtonEventHandler(monMenu_MouseLeftButtonUp);
			}
		}

		void monMenu_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			Debug.WriteLine("le nom :: "+(sender as FrameworkElement).Name);
			int num = (sender as Menu).num;
			// The target Top is the index times -215: the first entry (num 0) gives 0, and the
			// third (num 2) gives -430.
			rubTo.ContinueTo((double)(num * -215));
			rubTween.Start();
		}
	}
}

/*
 * Implements one clickable menu entry whose background colour animates on mouse hover and whose
 * height animates on click. The tweens are built in the Loaded handler, and only after that are
 * the mouse handlers attached. Each entry adds its click tween to a list shared by every instance.
 * A click reverses any click tween in that list that is not stopped, then starts its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Tweened;

using System.Collections.Generic;
namespace menus {
	public partial class Menu : UserControl {
		/// <summary>
		/// Shared by all Menu instances. It gains one tween each time an instance's Loaded fires,
		/// and entries are never removed.
		/// </summary>
		private static List<Tween> listT = new List<Tween> { };
		/// <summary>
		/// Index set by the creating page; the page reads it back on click to pick a scroll offset.
		/// </summary>
		public int num = 0;
		private Tween myTweenOver = new Tween();
		private Tween myTweenClick = new Tween();
	
		// titre
		private string m_titre = "";
		public string Titre {
			get { return m_titre; }
			// Writes the value both to the backing field and to the text block in the XAML.
			set { titre.Text = m_titre = value; }
		}

		public Menu() {
			InitializeComponent();
			Loaded += new RoutedEventHandler(Menu_Loaded);
		}

		private void Menu_Loaded(object sender, RoutedEventArgs e) {
			Cursor = Cursors.Hand;

			listT.Add(myTweenClick);
			myTweenOver.AddSequences(new TweenColorDescription(fond, TweenableProperties.Fill, 0.3, Color.FromArgb(255, 31, 46, 57), Color.FromArgb(255, 98, 139, 169))); 
			myTweenOver.TweenSpeedRatio = 4;
			myTweenOver.ReverseSpeedRatio = 2;
		
			// Animates this control's own Height, since sender here is the control whose Loaded
			// event fired.
			myTweenClick.AddSequences(new TweenDoubleDescription(sender as UIElement, TweenableProperties.Height, TweenedEquations.EaseOutElastic, 1, 60, 22));
			myTweenClick.ReverseSpeedRatio = 2;

			MouseEnter += new MouseEventHandler(Menu_MouseEnter);
			MouseLeave += new MouseEventHandler(Menu_MouseLeave);
			MouseLeftButtonUp += new MouseButtonEventHandler(Menu_MouseLeftButtonUp);
		}

		void Menu_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			checkOtherTweens();
			myTweenClick.Start();
		}
		private void checkOtherTweens() {
			// This includes this entry's own click tween if it is still running, so a repeated
			// click reverses it before restarting.
			foreach (Tween x in listT) {
				if (x.ActualState != Tween.TweenedState.Stopped)
					x.Reverse();
			}
		}
		private void Menu_MouseLeave(object sender, MouseEventArgs e) {
			myTweenOver.Reverse();
		}

		private void Menu_MouseEnter(object sender, MouseEventArgs e) {
			myTweenOver.Start();
		}
	}
}

/*
 * Makes a new Page the root visual once the application's Startup event fires.
 */
using System.Windows;

namespace menus {
	public partial class App : Application {
		public App() {
			Startup += App_Startup;
			InitializeComponent();
		}

		private void App_Startup(object sender, StartupEventArgs e) {
			RootVisual = new Page();
		}
	}
}

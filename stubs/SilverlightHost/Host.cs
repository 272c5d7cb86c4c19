// Stand-in for the Silverlight browser plug-in and its page: loads a program's assembly, starts its
// Application, raises Loaded, and feeds it commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverlightHost
{
    public static class Host
    {
        public static int Main(string[] args)
        {
            if (!Start(Assembly.LoadFrom(args[0]))) return 1;
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                if (!Run(line)) return 1;
            return Guard(Application.Current.RaiseExit) ? 0 : 1;
        }

        // Creates the program's one Application class, raises Startup, then Loaded through RootVisual's tree.
        public static bool Start(Assembly program)
        {
            // The Application subclass is found by searching the program's types, and there must
            // be exactly one, while the plug-in takes it from the manifest's entry point.
            Application app = (Application)Activator.CreateInstance(program.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
            return Guard(() => { app.RaiseStartup(); ((FrameworkElement)app.RootVisual).RaiseLoaded(); });
        }

        // Runs one command; false when the program failed with an exception that nothing handled.
        public static bool Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            double seconds;
            if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                // Time moves in fixed sixtieth-of-a-second frames rather than real time: wait 0.5
                // runs 30 ticks, and a wait of 1/120 s or less runs none.
                for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--)
                    if (!Guard(() => Storyboard.Tick(1.0 / 60))) return false;
                return true;
            }
            FrameworkElement root = (FrameworkElement)Application.Current.RootVisual;
            FrameworkElement element = words.Length == 1 ? root
                : (FrameworkElement)root.FindName(words[1]) ?? root.Find(e => e is TextBlock && ((TextBlock)e).Text == words[1]);
            if (element == null)
            {
                Console.WriteLine("no element named " + words[1]);
                return true;
            }
            switch (words[0])
            {
                case "show":
                    Show(element, "");
                    return true;
                case "enter":
                case "leave":
                    return Guard(() => element.RaiseMouse(words[0]));
                case "click":
                    return Guard(() => Bubble(element, "down")) && Guard(() => Bubble(element, "up"));
                default:
                    Console.WriteLine("commands: enter NAME, leave NAME, click NAME, wait SECONDS, show [NAME], quit");
                    return true;
            }
        }

        private static void Bubble(FrameworkElement element, string input)
        {
            for (FrameworkElement e = element; e != null; e = e.Parent)
                e.RaiseMouse(input);
        }

        // Runs the action, then what it left to the dispatcher; an exception goes to the Application.
        private static bool Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (!Application.Current.RaiseUnhandledException(e))
                {
                    Console.WriteLine(e);
                    return false;
                }
            }
            Action next = Deployment.Current.Dispatcher.Next();
            return next == null || Guard(next);
        }

        private static void Show(FrameworkElement element, string indent)
        {
            string values = string.Concat(element.Values.Where(v => v.Key != FrameworkElement.NameProperty)
                .Select(v => " " + v.Key.Name + "=" + (v.Value is double ? ((double)v.Value).ToString("0.##", CultureInfo.InvariantCulture) : v.Value)));
            Console.WriteLine(indent + element.GetType().Name + " " + element.Name + values);
            foreach (FrameworkElement k in element.Kids)
                Show(k, indent + "  ");
        }
    }
}

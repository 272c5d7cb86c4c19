// Stand-in for Silverlight's System.Windows.Input and System.Windows.Browser, and for the namespaces
// that the project only names by `using`.
namespace System.Windows.Input
{
    public sealed class Cursor { }

    public static class Cursors
    {
        public static Cursor Hand { get; } = new Cursor();
    }

    public class MouseEventArgs : RoutedEventArgs { }
    public class MouseButtonEventArgs : MouseEventArgs { }
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public sealed class HtmlWindow
    {
        // The hosting page receives the script: here it is written to standard error.
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Documents
{
    // Only here so that the namespace which the project names by `using` exists.
    public sealed class LineBreak { }
}

namespace System.Windows.Ink
{
    // Only here so that the namespace which the project names by `using` exists.
    public sealed class StrokeCollection { }
}

namespace System.Windows.Controls.Primitives
{
    // Only here so that the namespace which the project names by `using` exists.
    public sealed class Popup { }
}

// Stand-in for Silverlight's Application, with LoadComponent reading a component's embedded XAML.
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseStartup()
        {
            if (Startup != null) Startup(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            if (Exit != null) Exit(this, EventArgs.Empty);
        }

        // True when a handler marked the exception handled.
        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            if (UnhandledException != null) UnhandledException(this, e);
            return e.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // Only the locator's file name is used, as a manifest resource name, while Silverlight
            // resolves the whole component URI.
            string file = Path.GetFileName(resourceLocator.OriginalString);
            using (Stream xaml = component.GetType().Assembly.GetManifestResourceStream(file))
                Fill(component, XElement.Load(xaml));
        }

        // Sets the element's attributes on obj, then its property elements and children.
        private static object Fill(object obj, XElement element)
        {
            foreach (XAttribute a in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
            {
                string[] name = a.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    DependencyProperty dp = DependencyProperty.Find(name[0], name[1], obj);
                    ((DependencyObject)obj).SetValue(dp, Parse(a.Value, dp.Type));
                }
                else
                {
                    PropertyInfo p = obj.GetType().GetProperty(name[0]);
                    p.SetValue(obj, Parse(a.Value, p.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] tag = child.Name.LocalName.Split('.');
                if (tag.Length == 2)
                {
                    PropertyInfo p = obj.GetType().GetProperty(tag[1]);
                    foreach (XElement value in child.Elements())
                    {
                        if (p.GetValue(obj) is IList) ((IList)p.GetValue(obj)).Add(Create(value));
                        else p.SetValue(obj, Create(value));
                    }
                }
                else if (obj is Panel) ((Panel)obj).Children.Add((UIElement)Create(child));
                else ((UserControl)obj).Content = (UIElement)Create(child);
            }
            return obj;
        }

        private static object Create(XElement element)
        {
            Type type = typeof(Application).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName);
            return Fill(Activator.CreateInstance(type), element);
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Brush))
            {
                // Only White and the eight-digit #AARRGGBB form are read as colours; a six-digit
                // #RRGGBB gets alpha 0 here, where Silverlight makes it opaque.
                uint argb = text == "White" ? 0xFFFFFFFF : uint.Parse(text.Substring(1), NumberStyles.HexNumber);
                return new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            }
            double[] n = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            // A Thickness needs four numbers here, while Silverlight also accepts one or two.
            if (type == typeof(Thickness)) return new Thickness(n[0], n[1], n[2], n[3]);
            if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
            return Convert.ChangeType(n[0], type, CultureInfo.InvariantCulture);
        }
    }
}

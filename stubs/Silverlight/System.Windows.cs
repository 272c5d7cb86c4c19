// Stand-in for Silverlight's System.Windows: dependency properties, the element tree and its
// events, kept in memory with no drawing. Only what the project's code and XAML use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal readonly string Name;
        internal readonly Type Type;
        internal readonly object Default;

        internal DependencyProperty(string name, Type type, object defaultValue)
        {
            Name = name;
            Type = type;
            Default = defaultValue;
        }

        // The class Owner, else obj's class.
        internal static Type OwnerType(string owner, object obj)
        {
            return typeof(DependencyProperty).Assembly.GetTypes().FirstOrDefault(t => t.Name == owner) ?? obj.GetType();
        }

        // The property Name of the class Owner (its static field NameProperty), else of obj's class.
        internal static DependencyProperty Find(string owner, string name, object obj)
        {
            return (DependencyProperty)OwnerType(owner, obj).GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null);
        }
    }

    public class DependencyObject
    {
        internal readonly Dictionary<DependencyProperty, object> Values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return Values.TryGetValue(dp, out value) ? value : dp.Default;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            // Stores any value with no type check and no change notice in this stub, whereas
            // Silverlight rejects a value of the wrong type and runs the property's change
            // callbacks.
            Values[dp] = value;
        }
    }

    public sealed class PropertyPath
    {
        private readonly string Path;

        public PropertyPath(string path)
        {
            Path = path;
        }

        // Walks the steps `Name`, `(Owner.Name)` and `[n]` from target to the object that holds the last one.
        // As in Silverlight, a step that its Owner does not declare can't be resolved.
        internal DependencyObject Resolve(DependencyObject target, out DependencyProperty property)
        {
            object obj = target;
            property = null;
            MatchCollection steps = Regex.Matches(Path, @"\((\w+)\.(\w+)\)|(\w+)|\[(\d+)\]");
            for (int i = 0; i < steps.Count; i++)
            {
                Match step = steps[i];
                string name = step.Groups[2].Success ? step.Groups[2].Value : step.Groups[3].Value;
                if (step.Groups[4].Success)
                    obj = ((IList)obj)[int.Parse(step.Groups[4].Value)];
                else if (i == steps.Count - 1)
                    property = DependencyProperty.Find(step.Groups[1].Value, name, obj);
                else
                    obj = DependencyProperty.OwnerType(step.Groups[1].Value, obj).GetProperty(name)?.GetValue(obj);
                if (obj == null || (i == steps.Count - 1 && property == null))
                    throw new InvalidOperationException("Cannot resolve TargetProperty " + Path + " on specified object.");
            }
            return (DependencyObject)obj;
        }
    }

    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty OpacityProperty = new DependencyProperty("Opacity", typeof(double), 1.0);

        public Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }
        public Geometry Clip { get; set; }

        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;

        // The plug-in's mouse input: "enter", "leave", "down" or "up".
        internal void RaiseMouse(string input)
        {
            MouseButtonEventArgs e = new MouseButtonEventArgs();
            MouseEventHandler move = input == "enter" ? MouseEnter : input == "leave" ? MouseLeave : null;
            MouseButtonEventHandler button = input == "down" ? MouseLeftButtonDown : input == "up" ? MouseLeftButtonUp : null;
            if (move != null) move(this, e);
            // Only this element's own handlers run here; in Silverlight the left-button events
            // bubble on to the parent elements.
            if (button != null) button(this, e);
        }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty NameProperty = new DependencyProperty("Name", typeof(string), "");
        public static readonly DependencyProperty WidthProperty = new DependencyProperty("Width", typeof(double), double.NaN);
        public static readonly DependencyProperty HeightProperty = new DependencyProperty("Height", typeof(double), double.NaN);

        internal FrameworkElement Parent;
        internal bool IsLoaded;

        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
        public double Height { get { return (double)GetValue(HeightProperty); } set { SetValue(HeightProperty, value); } }
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public Cursor Cursor { get; set; }

        public event RoutedEventHandler Loaded;

        internal virtual IEnumerable<FrameworkElement> Kids { get { return new FrameworkElement[0]; } }

        public object FindName(string name)
        {
            return Find(e => e.Name == name);
        }

        // The first element of this tree, in depth-first order, that matches.
        internal FrameworkElement Find(Predicate<FrameworkElement> match)
        {
            if (match(this)) return this;
            return Kids.Select(k => k.Find(match)).FirstOrDefault(e => e != null);
        }

        internal void Adopt(UIElement child)
        {
            // The cast throws for a child that is not a FrameworkElement, which Silverlight panels
            // accept.
            FrameworkElement element = (FrameworkElement)child;
            element.Parent = this;
            if (IsLoaded) element.RaiseLoaded();
        }

        internal void RaiseLoaded()
        {
            // Loaded fires at most once per element in this stub; Silverlight raises it again when
            // an element rejoins the tree.
            if (IsLoaded) return;
            IsLoaded = true;
            if (Loaded != null) Loaded(this, new RoutedEventArgs());
            foreach (FrameworkElement k in Kids.ToList()) k.RaiseLoaded();
        }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        internal ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object> { }
    /// <summary>
    /// Only Left exists, so every element's alignment defaults to Left, while Silverlight also
    /// defines Center, Right and Stretch and defaults FrameworkElement to Stretch.
    /// </summary>
    public enum HorizontalAlignment { Left }
    public enum VerticalAlignment { Top, Stretch }

    public struct Point
    {
        public double X, Y;
        public Point(double x, double y) { X = x; Y = y; }
    }

    public struct Thickness
    {
        public double Left, Top, Right, Bottom;
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public struct Rect
    {
        public double X, Y, Width, Height;
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
    }

    public sealed class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> pending = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            // Actions only wait in the queue until taken through Next; Silverlight's dispatcher
            // runs them itself on the UI thread and returns a DispatcherOperation.
            pending.Enqueue(a);
        }

        // The next action to run once the current input is handled, or null.
        internal Action Next()
        {
            return pending.Count > 0 ? pending.Dequeue() : null;
        }
    }
}

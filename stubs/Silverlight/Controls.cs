// Stand-in for Silverlight's System.Windows.Controls: panels, user controls and text, with no layout.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public sealed class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }
        /// <summary>
        /// Background is a plain property here, where Silverlight backs it with
        /// Panel.BackgroundProperty.
        /// </summary>
        public Brush Background { get; set; }

        internal override IEnumerable<FrameworkElement> Kids { get { return Children.Cast<FrameworkElement>(); } }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty("Canvas.Left", typeof(double), 0.0);
        public static readonly DependencyProperty TopProperty = new DependencyProperty("Canvas.Top", typeof(double), 0.0);

        public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty ColumnProperty = new DependencyProperty("Grid.Column", typeof(int), 0);

        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class ColumnDefinition : DependencyObject { }
    public class StackPanel : Panel { }

    public class UserControl : FrameworkElement
    {
        private UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { content = value; Adopt(value); }
        }

        internal override IEnumerable<FrameworkElement> Kids { get { return new[] { (FrameworkElement)content }.Where(k => k != null); } }
    }

    public class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = new DependencyProperty("Text", typeof(string), "");

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        /// <summary>
        /// Foreground is a plain property here, where Silverlight backs it with
        /// TextBlock.ForegroundProperty.
        /// </summary>
        public Brush Foreground { get; set; }
    }
}

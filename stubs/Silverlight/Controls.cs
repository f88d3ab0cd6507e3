// Stand-in for Silverlight 2's controls and shapes: only what SpaceRocks calls or its XAML sets;
// no drawing, no layout, no sound.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows.Controls
{
    /// <summary>
    /// Keeps the parent of each child, which VisualTreeHelper.GetParent reads.
    /// </summary>
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement owner;

        internal UIElementCollection(UIElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            item.Parent = this.owner;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (UIElement item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            this.Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }

        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return this.Children; }
        }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double), 0.0);

        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double), 0.0);

        public static readonly DependencyProperty ZIndexProperty = new DependencyProperty(typeof(int), 0);
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = new DependencyProperty(typeof(int), 0);

        public Collection<RowDefinition> RowDefinitions { get; } = new Collection<RowDefinition>();
    }

    /// <summary>
    /// Height is "Auto" (NaN) or pixels; no layout uses it.
    /// </summary>
    public class RowDefinition
    {
        public double Height { get; set; }
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public Brush Foreground { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        private object content;

        public object Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
                if (value is UIElement)
                {
                    ((UIElement)value).Parent = this;
                }
            }
        }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return this.content is UIElement child ? new[] { child } : new UIElement[0]; }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// Plays no sound: Play raises MediaEnded once the clip has run from Position to its end. The
    /// length is read from the file that Source names beside the game's assembly; a clip whose file
    /// is missing never ends.
    /// </summary>
    public class MediaElement : FrameworkElement
    {
        public Uri Source { get; set; }

        public bool AutoPlay { get; set; }

        public TimeSpan Position { get; set; }

        public event RoutedEventHandler MediaEnded;

        public void Play()
        {
            string folder = Path.GetDirectoryName(Application.Current.GetType().Assembly.Location);
            string file = Path.Combine(folder, this.Source.OriginalString.TrimStart('/'));
            if (File.Exists(file))
            {
                Dispatcher.Current.Playing[this] = DateTime.Now + TagLib.File.Create(file).Properties.Duration - this.Position;
            }
        }

        public void Stop()
        {
            Dispatcher.Current.Playing.Remove(this);
        }

        internal void OnMediaEnded()
        {
            this.MediaEnded?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }

        /// <summary>
        /// The box that hit tests find the shape in, in its own coordinates.
        /// </summary>
        internal virtual Rect Box
        {
            get { return new Rect(0, 0, this.Width, this.Height); }
        }
    }

    public class Ellipse : Shape
    {
    }

    public class Path : Shape
    {
        public Geometry Data { get; set; }

        internal override Rect Box
        {
            get { return this.Data == null ? Rect.Empty : this.Data.Bounds; }
        }
    }
}

// Stand-in for the Silverlight 2 runtime (System.Windows, .Input, .Threading, .Browser): only what
// SpaceRocks calls; no drawing, no layout, no sound.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal DependencyProperty(Type propertyType, object defaultValue)
        {
            this.PropertyType = propertyType;
            this.DefaultValue = defaultValue;
        }

        internal Type PropertyType { get; private set; }

        internal object DefaultValue { get; private set; }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return this.values.TryGetValue(dp, out value) ? value : dp.DefaultValue;
        }

        /// <summary>
        /// Any object is stored with no type check, unlike Silverlight, which throws when the value
        /// does not suit the property's type.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            this.values[dp] = value;
        }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class UIElement : DependencyObject
    {
        internal UIElement Parent;

        public Visibility Visibility { get; set; }

        public double Opacity { get; set; } = 1;

        public Transform RenderTransform { get; set; }

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        internal virtual IEnumerable<UIElement> VisualChildren
        {
            get { return new UIElement[0]; }
        }

        /// <summary>
        /// The event is raised on this element alone, unlike Silverlight, where key events bubble
        /// up from the focused element; the host calls this only on RootVisual.
        /// </summary>
        internal void OnKey(Key key, bool down)
        {
            (down ? this.KeyDown : this.KeyUp)?.Invoke(this, new KeyEventArgs(key));
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        public string Name { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            object found;
            return this.Names.TryGetValue(name, out found) ? found : null;
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            this.ExceptionObject = ex;
            this.Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Applies the embedded XAML that "/Assembly;component/Name.xaml" names to the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // The text after ";component/" is taken as the manifest resource name, so the XAML
            // must be embedded under that name, unlike Silverlight, which reads it from the
            // assembly's generated resources.
            string name = resourceLocator.OriginalString.Split(";component/")[1];
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                XamlReader.Fill(component, XElement.Load(stream), component as FrameworkElement);
            }
        }

        internal void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher
        {
            get { return Dispatcher.Current; }
        }
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public struct Rect
    {
        /// <summary>
        /// Negative width or height is not checked, unlike Silverlight, which throws
        /// ArgumentException for them.
        /// </summary>
        public Rect(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public Rect(Point point1, Point point2)
            : this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y), Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
        {
        }

        public static Rect Empty
        {
            get { return new Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity); }
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool Contains(Point point)
        {
            return point.X >= this.X && point.X - this.X <= this.Width && point.Y >= this.Y && point.Y - this.Y <= this.Height;
        }

        /// <summary>
        /// Becomes the overlap of both rects, or Empty where they do not overlap.
        /// </summary>
        public void Intersect(Rect rect)
        {
            double left = Math.Max(this.X, rect.X);
            double top = Math.Max(this.Y, rect.Y);
            double right = Math.Min(this.X + this.Width, rect.X + rect.Width);
            double bottom = Math.Min(this.Y + this.Height, rect.Y + rect.Height);
            this = right < left || bottom < top ? Empty : new Rect(left, top, right - left, bottom - top);
        }

        public static bool operator ==(Rect rect1, Rect rect2)
        {
            return rect1.X == rect2.X && rect1.Y == rect2.Y && rect1.Width == rect2.Width && rect1.Height == rect2.Height;
        }

        public static bool operator !=(Rect rect1, Rect rect2)
        {
            return !(rect1 == rect2);
        }

        public override bool Equals(object o)
        {
            return o is Rect && this == (Rect)o;
        }

        public override int GetHashCode()
        {
            return (this.X, this.Y, this.Width, this.Height).GetHashCode();
        }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Only the keys the game uses are defined, unlike Silverlight's full Key enum, so Enum.Parse
    /// of any other key name throws.
    /// </summary>
    public enum Key
    {
        Space,
        Left,
        Up,
        Right,
        S,
        U,
        F9
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key)
        {
            this.Key = key;
        }

        public Key Key { get; private set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The frame clock: each frame runs what BeginInvoke queued, ticks the timers that are due and
    /// ends the clips that have played out. Game code that throws goes to
    /// Application.UnhandledException and is rethrown unless that marks it handled.
    /// </summary>
    public class Dispatcher
    {
        internal static Dispatcher Current = new Dispatcher();

        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();

        internal readonly Dictionary<Controls.MediaElement, DateTime> Playing = new Dictionary<Controls.MediaElement, DateTime>();

        private readonly Queue<Action> queued = new Queue<Action>();

        /// <summary>
        /// Takes only an Action and returns nothing, unlike Silverlight, which returns a
        /// DispatcherOperation; the action runs at the start of the next RunFrame.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            this.queued.Enqueue(a);
        }

        internal void RunFrame()
        {
            for (int n = this.queued.Count; n > 0; n--)
            {
                Guard(this.queued.Dequeue());
            }
            DateTime now = DateTime.Now;
            foreach (DispatcherTimer timer in this.Timers.ToArray())
            {
                if (timer.IsEnabled && now - timer.LastTick >= timer.Interval)
                {
                    timer.LastTick = now;
                    Guard(timer.OnTick);
                }
            }
            foreach (KeyValuePair<Controls.MediaElement, DateTime> clip in this.Playing.Where(p => p.Value <= now).ToList())
            {
                this.Playing.Remove(clip.Key);
                Guard(clip.Key.OnMediaEnded);
            }
        }

        internal static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(e, false);
                Application.Current?.OnUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class DispatcherTimer
    {
        internal DateTime LastTick;

        public TimeSpan Interval { get; set; }

        public bool IsEnabled { get; private set; }

        public event EventHandler Tick;

        public void Start()
        {
            this.IsEnabled = true;
            this.LastTick = DateTime.Now;
            if (!Dispatcher.Current.Timers.Contains(this))
            {
                Dispatcher.Current.Timers.Add(this);
            }
        }

        public void Stop()
        {
            this.IsEnabled = false;
            Dispatcher.Current.Timers.Remove(this);
        }

        internal void OnTick()
        {
            this.Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Runs no script: writes it to standard error, the stand-in's page console.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

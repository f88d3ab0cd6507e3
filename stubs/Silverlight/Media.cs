// Stand-in for Silverlight 2's System.Windows.Media (.Imaging, .Animation): only what SpaceRocks
// calls or its XAML sets; nothing is drawn or animated.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }

        public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }

        public static Color Green { get { return Color.FromArgb(255, 0, 128, 0); } }

        public static Color Orange { get { return Color.FromArgb(255, 255, 165, 0); } }

        public static Color Purple { get { return Color.FromArgb(255, 128, 0, 128); } }

        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }

        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }

        public static Color Yellow { get { return Color.FromArgb(255, 255, 255, 0); } }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        /// <summary>
        /// The color is dropped, unlike Silverlight's SolidColorBrush, which keeps it in its Color
        /// property.
        /// </summary>
        public SolidColorBrush(Color color)
        {
        }
    }

    public class ImageSource
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }

    /// <summary>
    /// Only the box of its points is kept.
    /// </summary>
    public class Geometry
    {
        public Rect Bounds { get; internal set; }
    }

    public class Transform
    {
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;

        public double ScaleY { get; set; } = 1;
    }

    public static class VisualTreeHelper
    {
        public static DependencyObject GetParent(DependencyObject reference)
        {
            return ((UIElement)reference).Parent;
        }

        /// <summary>
        /// The elements of the subtree whose shapes hold the point: a shape by the box of its
        /// geometry, an element by any descendant. Canvas.Left/Top place them, transforms are
        /// ignored and collapsed elements are never hit.
        /// </summary>
        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
        {
            Point origin = new Point();
            for (UIElement e = subtree.Parent; e != null; e = e.Parent)
            {
                origin = Offset(e, origin);
            }
            List<UIElement> hits = new List<UIElement>();
            Hit(subtree, origin, intersectingPoint, hits);
            return hits;
        }

        internal static Point Offset(UIElement element, Point origin)
        {
            return new Point(origin.X + Convert.ToDouble(element.GetValue(Canvas.LeftProperty)), origin.Y + Convert.ToDouble(element.GetValue(Canvas.TopProperty)));
        }

        private static bool Hit(UIElement element, Point origin, Point point, List<UIElement> hits)
        {
            if (element.Visibility == Visibility.Collapsed)
            {
                return false;
            }
            origin = Offset(element, origin);
            bool hit = false;
            if (element is Shape)
            {
                Rect box = ((Shape)element).Box;
                hit = new Rect(box.X + origin.X, box.Y + origin.Y, box.Width, box.Height).Contains(point);
            }
            foreach (UIElement child in element.VisualChildren)
            {
                hit |= Hit(child, origin, point, hits);
            }
            if (hit)
            {
                hits.Add(element);
            }
            return hit;
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        /// <summary>
        /// The URI is dropped and nothing is loaded, unlike Silverlight's BitmapImage, which keeps
        /// it as UriSource and downloads the image.
        /// </summary>
        public BitmapImage(Uri uriSource)
        {
        }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
        /// <summary>
        /// Starts nothing, unlike Silverlight, where Begin runs the storyboard's animations on
        /// their target properties.
        /// </summary>
        public void Begin()
        {
        }
    }
}

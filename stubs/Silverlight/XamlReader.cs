// Stand-in for Silverlight 2's XAML parser (System.Windows.Markup): builds the stand-in's elements
// and the game's (xmlns "clr-namespace:...") from markup.
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static object Load(string xaml)
        {
            return Create(XElement.Parse(xaml), null);
        }

        /// <summary>
        /// Sets the element's attributes and content on target. Each x:Name is found by FindName
        /// on scope, the root of the markup.
        /// </summary>
        internal static void Fill(object target, XElement element, FrameworkElement scope)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                {
                    scope.Names[attribute.Value] = target;
                    target.GetType().GetProperty("Name")?.SetValue(target, attribute.Value);
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    // The attribute text is converted as a literal, so a markup extension such as
                    // {StaticResource ...} is not resolved, unlike Silverlight's parser.
                    Set(target, attribute.Name.LocalName, attribute.Value);
                }
            }
            // Child content goes to Panel.Children or else to ContentControl.Content, not to
            // whatever property a ContentProperty attribute names as in Silverlight, so any other
            // element with child content throws on the cast.
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    PropertyInfo property = target.GetType().GetProperty(parts[1]);
                    foreach (XElement item in child.Elements())
                    {
                        object value = Create(item, scope);
                        object current = property.GetValue(target);
                        if (current is IDictionary)
                        {
                            ((IDictionary)current).Add((string)item.Attribute(X + "Key") ?? (string)item.Attribute(X + "Name"), value);
                        }
                        else if (current is IList)
                        {
                            ((IList)current).Add(value);
                        }
                        else
                        {
                            property.SetValue(target, value);
                        }
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Create(child, scope));
                }
                else
                {
                    ((ContentControl)target).Content = Create(child, scope);
                }
            }
        }

        private static object Create(XElement element, FrameworkElement scope)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name));
            Fill(created, element, scope ?? created as FrameworkElement);
            return created;
        }

        private static void Set(object target, string name, string text)
        {
            string[] parts = name.Split('.');
            if (parts.Length == 2)
            {
                DependencyProperty dp = (DependencyProperty)StandInType(parts[0]).GetField(parts[1] + "Property").GetValue(null);
                ((DependencyObject)target).SetValue(dp, Convert(text, dp.PropertyType));
            }
            else
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                property.SetValue(target, Convert(text, property.PropertyType));
            }
        }

        private static Type TypeOf(XName name)
        {
            if (!name.NamespaceName.StartsWith("clr-namespace:"))
            {
                return StandInType(name.LocalName);
            }
            string fullName = name.NamespaceName.Substring(14).Split(';')[0] + "." + name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).First(t => t != null);
        }

        private static Type StandInType(string name)
        {
            return typeof(XamlReader).Assembly.GetExportedTypes().First(t => t.Name == name);
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(double) && text == "Auto")
            {
                return double.NaN;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(Brush))
            {
                return new SolidColorBrush(ColorOf(text));
            }
            if (type == typeof(Geometry))
            {
                return GeometryOf(text);
            }
            if (type == typeof(Uri))
            {
                return new Uri(text, UriKind.RelativeOrAbsolute);
            }
            if (type == typeof(ImageSource))
            {
                return new BitmapImage(new Uri(text, UriKind.RelativeOrAbsolute));
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static Color ColorOf(string text)
        {
            if (!text.StartsWith("#"))
            {
                return (Color)typeof(Colors).GetProperty(text).GetValue(null);
            }
            uint argb = System.Convert.ToUInt32(text.Substring(1), 16) | (text.Length == 7 ? 0xFF000000 : 0);
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        /// <summary>
        /// Path markup of M, L and Z commands: the box of all its points.
        /// </summary>
        private static Geometry GeometryOf(string data)
        {
            // Every number is taken as a coordinate in x,y order, so lowercase relative commands
            // are read as absolute and curve or arc arguments join the box, unlike Silverlight,
            // which parses the full path syntax.
            double[] numbers = Regex.Matches(data, @"-?[\d.]+").Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
            double[] xs = numbers.Where((n, i) => i % 2 == 0).ToArray();
            double[] ys = numbers.Where((n, i) => i % 2 == 1).ToArray();
            return new Geometry { Bounds = new Rect(new Point(xs.Min(), ys.Min()), new Point(xs.Max(), ys.Max())) };
        }
    }
}

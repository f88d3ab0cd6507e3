/*
 * Star drawn from XAML whose path is filled with the color given to the constructor.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace SpaceRocks
{
    public partial class Star : UserControl
    {
        public Star(Color color)
        {
            InitializeComponent();
            path.Fill = new SolidColorBrush(color);
        }

    }
}

/*
 * Control whose whole look comes from its XAML markup.
 */
using System.Windows.Controls;

namespace SpaceRocks
{
    public partial class Skull : UserControl
    {
        public Skull()
        {
            InitializeComponent();
        }
    }
}

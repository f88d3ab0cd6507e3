/*
 * Shows the final score passed in; its start button calls App.ShowGame, which builds a new game
 * page and replaces this one.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpaceRocks
{

    public partial class GameOverPage : UserControl
    {
        public GameOverPage(int finalScore)
        {
            InitializeComponent();

            btnStart.Click += new RoutedEventHandler(btnStart_Click);
            txtScore.Text = string.Format("Final Score: {0}", finalScore);
        }


        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            App.ShowGame();
        }


        
    }
}

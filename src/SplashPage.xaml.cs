/*
 * Start screen whose button hands control to App.ShowGame.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SpaceRocks
{
    public class SplashPage : UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Button btnStart;
        internal System.Windows.Controls.StackPanel spnlButtonContent;
        internal System.Windows.Controls.Image imgSls;
        private bool _contentLoaded;

        public SplashPage()
        {
            InitializeComponent();
            // Attached after InitializeComponent, because btnStart is null until FindName fills
            // it.
            this.btnStart.Click += new RoutedEventHandler(btnStart_Click);
        }

        void btnStart_Click(object sender, RoutedEventArgs e)
        {
            App.ShowGame();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SpaceRocks;component/SplashPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.btnStart = ((System.Windows.Controls.Button)(this.FindName("btnStart")));
            this.spnlButtonContent = ((System.Windows.Controls.StackPanel)(this.FindName("spnlButtonContent")));
            this.imgSls = ((System.Windows.Controls.Image)(this.FindName("imgSls")));
        }
    }
}

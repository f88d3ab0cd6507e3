using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;


namespace SpaceRocks
{
    public partial class App : Application
    {
        /// <summary>
        /// Set in the constructor. The static page-switch methods reach root through it.
        /// </summary>
        public static App myApp;

        public Canvas root = new Canvas();
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
            myApp = this;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Fixed 800x600. The random-placement helpers read the canvas Width.
            root.Width = 800;
            root.Height = 600;
            
            this.RootVisual = root;
            // Keys are hooked on root, which stays in place while pages are swapped beneath it.
            KeyState.HookEvents(root);


            root.Children.Add(new SplashPage());

            
         }

        public static void ShowGame()
        {
            SpaceRocks.Page p = new SpaceRocks.Page();

            // The handler goes on root rather than on the page, because root keeps the key events.
            myApp.root.KeyDown += new KeyEventHandler(p.Page_KeyDown);

            SwitchPage(p);
        }
        public static void ShowGameOver(int finalScore)
        {
            GameOverPage g = new GameOverPage(finalScore);
            SwitchPage(g);
        }

        private static void SwitchPage(UIElement page)
        {
            // Every earlier child is removed, so only one page is shown at a time.
            // A game page that leaves stops taking the key events of root.
            foreach (UIElement shown in myApp.root.Children)
            {
                if (shown is SpaceRocks.Page)
                    myApp.root.KeyDown -= new KeyEventHandler(((SpaceRocks.Page)shown).Page_KeyDown);
            }
            myApp.root.Children.Clear();
            myApp.root.Children.Add(page);
        }
      
        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception to the browser.
            if (!Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // Marked handled so the app keeps running. The report to the page is deferred to
                // the dispatcher.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes and CRLF are rewritten so the text fits inside the double-quoted
                // JavaScript string below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}

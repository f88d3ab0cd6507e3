// Stand-in for the Silverlight 2 browser plug-in: the host's part. It starts an Application, runs
// its frames in real time, hands it keys and clicks, and shows the screen as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Silverlight
{
    public static class Host
    {
        private static Application app;

        /// <summary>
        /// Starts the application on a fresh frame clock and raises its Startup.
        /// </summary>
        public static void Start(Application application)
        {
            app = application;
            Dispatcher.Current = new Dispatcher();
            Dispatcher.Guard(app.OnStartup);
        }

        public static void Press(Key key)
        {
            Dispatcher.Guard(() => app.RootVisual.OnKey(key, true));
        }

        public static void Release(Key key)
        {
            Dispatcher.Guard(() => app.RootVisual.OnKey(key, false));
        }

        /// <summary>
        /// Clicks the visible Button of that x:Name.
        /// </summary>
        public static void Click(string name)
        {
            Button button = Shown(app.RootVisual, new Point()).Select(s => s.Element).OfType<Button>().First(b => b.Name == name);
            Dispatcher.Guard(button.OnClick);
        }

        /// <summary>
        /// Runs frames, 60 a second in real time, for that many milliseconds: the frames that start
        /// within them, the first at once.
        /// </summary>
        public static void Run(int milliseconds)
        {
            long frames = (milliseconds * 60L + 999) / 1000;
            Frames(() => --frames > 0);
        }

        public static void End()
        {
            Dispatcher.Guard(app.OnExit);
        }

        /// <summary>
        /// A line per visible text and button (its name), then a line per kind of the game's own
        /// elements shown: how many, and where in whole pixels.
        /// </summary>
        public static string Screen()
        {
            List<(UIElement Element, Point At)> shown = Shown(app.RootVisual, new Point()).ToList();
            List<string> lines = shown.Select(s => s.Element is TextBlock ? ((TextBlock)s.Element).Text : (s.Element as Button)?.Name).Where(l => !string.IsNullOrEmpty(l)).ToList();
            foreach (var kind in shown.Where(s => s.Element.GetType().Assembly == app.GetType().Assembly).GroupBy(s => s.Element.GetType().Name))
            {
                lines.Add(kind.Key + ": " + kind.Count() + " at " + string.Join(" ", kind.Select(s => (int)Math.Round(s.At.X) + "," + (int)Math.Round(s.At.Y))));
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Starts the application and reads lines from input while its frames run: click NAME,
        /// down KEY, up KEY, wait MS (holds the next line that long) and show (writes the screen to
        /// output). The end of input ends the application.
        /// </summary>
        public static void Loop(Application application, TextReader input, TextWriter output)
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                for (string line = input.ReadLine(); line != null; line = input.ReadLine())
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            Start(application);
            DateTime hold = DateTime.MinValue;
            Frames(() =>
            {
                string line;
                while (DateTime.Now >= hold && lines.TryTake(out line))
                {
                    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    switch (words.FirstOrDefault())
                    {
                        case "click":
                            Click(words[1]);
                            break;
                        case "down":
                            Press(Enum.Parse<Key>(words[1], true));
                            break;
                        case "up":
                            Release(Enum.Parse<Key>(words[1], true));
                            break;
                        case "wait":
                            hold = DateTime.Now.AddMilliseconds(int.Parse(words[1]));
                            break;
                        case "show":
                            output.WriteLine(Screen());
                            output.WriteLine();
                            break;
                    }
                }
                return DateTime.Now < hold || !lines.IsCompleted;
            });
            End();
        }

        private static void Frames(Func<bool> more)
        {
            Stopwatch clock = Stopwatch.StartNew();
            long frame = 0;
            do
            {
                Dispatcher.Current.RunFrame();
                long wait = ++frame * 1000 / 60 - clock.ElapsedMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
            }
            while (more());
        }

        private static IEnumerable<(UIElement Element, Point At)> Shown(UIElement element, Point origin)
        {
            if (element.Visibility == Visibility.Collapsed)
            {
                yield break;
            }
            origin = VisualTreeHelper.Offset(element, origin);
            yield return (element, origin);
            foreach (UIElement child in element.VisualChildren)
            {
                foreach ((UIElement Element, Point At) shown in Shown(child, origin))
                {
                    yield return shown;
                }
            }
        }
    }
}

/*
 * Debris graphic from XAML plus an explosion sound; the constructor puts the sound element on the
 * given parent canvas, and PlaySound rewinds it before playing so each call starts over.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;


namespace SpaceRocks
{
    public partial class ExplosionDebris : UserControl
    {
        private Canvas _canvas;

        public ExplosionDebris(Canvas parent)
        {
            InitializeComponent();
            _canvas = parent;

            _sound = new MediaElement();
            _sound.Source = new Uri("/media/explosion1.wma", UriKind.Relative);
            _sound.AutoPlay = false;

            _canvas.Children.Add(_sound);
        }

        private MediaElement _sound = new MediaElement();
        public void PlaySound()
        {
            _sound.Position = TimeSpan.Zero;
            _sound.Play();
        }
    }
}

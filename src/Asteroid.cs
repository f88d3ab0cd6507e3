/*
 * Each asteroid is a Canvas placed by its Canvas.Left and Canvas.Top, holding a randomly jagged
 * polygon filled with a rock image and carrying its own bang sound. The constructor adds both the
 * sound element and the asteroid itself to the parent canvas, so creating one is enough to show
 * it. MoveForward steps it along Angle, and Split makes two smaller asteroids on the same parent;
 * the AsteroidSize number scales radius and points alike.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows;

namespace SpaceRocks
{
    public class Asteroid : Canvas
    {
        private const double SPEED = 1.5;
        private const int BASE_RADIUS = 15;
        private const int BASE_POINT_VALUE = 25;
        private static Random rand = new Random();

        /// <summary>
        /// Heading in degrees where 0 moves up and 90 moves right, so a new asteroid drifts right
        /// until Angle is set.
        /// </summary>
        private double _angle = 90;
        
        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public double X
        {
            get{ return (double) GetValue(Canvas.LeftProperty); }
            set{ SetValue(Canvas.LeftProperty, value);}
        }

        public double Y
        {
            get { return (double) GetValue(Canvas.TopProperty); }
            set { SetValue(Canvas.TopProperty, value); }
        }

        public int PointValue
        {
            get
            {
                // Points grow with size: Small 25, Medium 50, Large 75.
                return (int) _size * BASE_POINT_VALUE;
            }
        }

        public void MoveForward()
        {
            // Sine drives X and cosine is subtracted from Y because screen Y grows downward; at 90
            // degrees X gains 1.5 and Y stays put.
            double angleInRadians = Math.PI * _angle / 180.0;
            X += Math.Sin(angleInRadians) * SPEED;
            Y -= Math.Cos(angleInRadians) * SPEED;
        }
        
        
        public Path path;

        private AsteroidSize _size;
        public AsteroidSize Size
        {
            get { return _size; }
        }

        private Canvas _canvas;

        private MediaElement _sound = new MediaElement();
        public void PlaySound()
        {
            // Rewinding first lets a repeated hit replay the bang from the start.
            _sound.Position = TimeSpan.Zero;
            _sound.Play();
        }

        public Asteroid(AsteroidSize size, Canvas parent)
        {
            _size = size;
            _canvas = parent;
            
            _sound = new MediaElement();
            if (size == AsteroidSize.Medium)
                _sound.Source = new Uri("/media/bangMedium.mp3", UriKind.Relative);
            else if (size == AsteroidSize.Large)
                _sound.Source = new Uri("/media/bangLarge.mp3", UriKind.Relative);
            else if (size == AsteroidSize.Small)
                _sound.Source = new Uri("/media/bangSmall.mp3", UriKind.Relative);
            _sound.AutoPlay = false;

            _canvas.Children.Add(_sound);

            // Radius is 15, 30 or 45 for Small, Medium or Large, giving a square box twice that
            // wide.
            int radius = (int) size * BASE_RADIUS;
            Height = radius * 2;
            Width = radius * 2;

            path = (Path) XamlReader.Load(GetPathData());
            path.Name = "path";
            path.Height = this.Height;
            path.Width = this.Width;

            ImageBrush myImageBrush = new ImageBrush();
            myImageBrush.ImageSource = 
                new BitmapImage(new Uri("/media/realrock.jpg",UriKind.Relative));
            path.Fill = myImageBrush;

            Children.Add(path);
            _canvas.Children.Add(this);
        }

        public string GetPathData()
        {
           
            int radius = (int) _size * BASE_RADIUS;


            string pathData = string.Empty;

            for (int i = 0; i < 18; i++)
            {
                float angle = i * 20;
                // Eighteen vertices every 20 degrees, each at 70 to 98 percent of the radius and
                // offset by the radius to centre the shape; a Small rock with factor 0.8 puts the
                // first vertex at (15, 3).
                Point p = CreatePointFromAngle(angle, (radius) * (rand.Next(70,99)*.01));

                // The first vertex opens the figure with a move and starts the line run; the
                // trailing z closes it.
                if (angle == 0)
                {
                    pathData += string.Format("M{0},{1} L",
                                              (int) p.X + radius, (int) p.Y + radius);
                }
                else
                {
                    pathData += string.Format("{0},{1} ",
                                              (int) p.X + radius, (int) p.Y + radius);
                }
            }
            pathData += "z";

            string xaml =
                string.Format(
                    "<Path xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Data='{0}'/>",
                    pathData);
            return xaml;
        }

 
        public List<Asteroid> Split()
        {
            List<Asteroid> list = new List<Asteroid>();
            // Small rocks break into nothing, so callers get an empty list.
            if (_size == AsteroidSize.Small)
                return list;

            AsteroidSize newSize = (AsteroidSize) (((int) _size) - 1);
            Asteroid s = new Asteroid(newSize, this._canvas);

            // The first child turns 29 to 89 degrees clockwise from the parent and the second
            // turns back from the first by the same range; from 90, shifts of 40 and 60 give 130
            // and 70.
            s.Angle = Utils.ShiftNDegrees(this.Angle, rand.Next(29, 90));
            s.X = X;
            s.Y = Y;

            Asteroid s2 = new Asteroid(newSize, this._canvas);
            s2.Angle = Utils.ShiftNDegrees(s.Angle, rand.Next(29, 90) * -1);
            s2.X = X;
            s2.Y = Y;
            list.Add(s);
            list.Add(s2);
            return list;
        }


        private Point CreatePointFromAngle(double angleInDegrees, double length)
        {
            // Using 180 minus the angle puts 0 degrees at the top, (0, -length), and 90 degrees at
            // the right, so vertices run clockwise on screen.
            double xPos = Math.Sin(DegreesToRadians(180 - angleInDegrees)) * length;
            double yPos = Math.Cos(DegreesToRadians(180 - angleInDegrees)) * length;
            return new Point(xPos, yPos);
        }

        private double DegreesToRadians(double degrees)
        {
            // Degrees -> Radians formula: TwoPi / 360 * angleInDegrees
            double radians = ((degrees / 360) * 2) * Math.PI;
            return radians;
        }

    }

    public enum AsteroidSize
    {
        Small = 1,
        Medium = 2,
        Large = 3
    }

}

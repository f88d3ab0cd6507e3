/*
 * A bullet drawn by its XAML path, placed by Canvas.Left and Canvas.Top and stepped along Angle by
 * MoveForward.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace SpaceRocks
{
    public partial class Bullet : UserControl
    {
        private const int BULLET_SPEED = 5;

        public double _angle = 0;

        public Bullet()
        {
            InitializeComponent();
        }

        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Write-only; paints both outline and interior of the path with the same brush.
        /// </summary>
        public Brush Stroke
        {
        	set {
                path.Stroke = value;
                path.Fill = value;
            } 
        }

        public double X
        {
            get{ return (double) GetValue(Canvas.LeftProperty); }
            set{ SetValue(Canvas.LeftProperty, value);}
        }

        public double Y
        {
            get { return (double)GetValue(Canvas.TopProperty); }
            set { SetValue(Canvas.TopProperty, value); }
        }

        public void MoveForward()
        {
            // Same heading rule as Asteroid: 0 is up, 90 is right, moving 5 units per call.
            double angleInRadians = Math.PI * _angle / 180.0;
            X += Math.Sin(angleInRadians) * BULLET_SPEED;
            Y -= Math.Cos(angleInRadians) * BULLET_SPEED;
        }
    }
}

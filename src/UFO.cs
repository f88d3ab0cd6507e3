/*
 * Flying-saucer sprite whose X and Y are its Canvas.Left and Canvas.Top. The constructor picks
 * LeftToRight at random, and Page uses it to choose the start edge. On each Move call there is a 1
 * in 8 chance that the two lights swap fills and a new heading is drawn from bands set by that
 * flag. Every call then steps SPEED units along the heading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace SpaceRocks
{
    public class UFO : UserControl
    {
        private bool _leftToRight = false;
        private const Double SPEED = 1.5;
        private const int BASE_POINT_VALUE = 100;
        internal System.Windows.Controls.Canvas path;
        internal System.Windows.Controls.Canvas path6832;
        internal System.Windows.Shapes.Path path6834;
        internal System.Windows.Shapes.Path path6836;
        internal System.Windows.Shapes.Path path6838;
        internal System.Windows.Controls.Canvas path6840;
        internal System.Windows.Shapes.Path light1;
        internal System.Windows.Controls.Canvas path6842;
        internal System.Windows.Shapes.Path light2;
        internal System.Windows.Shapes.Path path6844;
        internal System.Windows.Shapes.Path path6846;
        internal System.Windows.Shapes.Path path6848;
        private bool _contentLoaded;
        private Random r = new Random();
        /// <summary>
        /// Heading in degrees, where 0 points up the screen and angles grow clockwise. It starts at
        /// 0, so the saucer rises until its first new heading.
        /// </summary>
        private double _angle;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SpaceRocks;component/UFO.xaml", System.UriKind.Relative));
            this.path = ((System.Windows.Controls.Canvas)(this.FindName("path")));
            this.path6832 = ((System.Windows.Controls.Canvas)(this.FindName("path6832")));
            this.path6834 = ((System.Windows.Shapes.Path)(this.FindName("path6834")));
            this.path6836 = ((System.Windows.Shapes.Path)(this.FindName("path6836")));
            this.path6838 = ((System.Windows.Shapes.Path)(this.FindName("path6838")));
            this.path6840 = ((System.Windows.Controls.Canvas)(this.FindName("path6840")));
            this.light1 = ((System.Windows.Shapes.Path)(this.FindName("light1")));
            this.path6842 = ((System.Windows.Controls.Canvas)(this.FindName("path6842")));
            this.light2 = ((System.Windows.Shapes.Path)(this.FindName("light2")));
            this.path6844 = ((System.Windows.Shapes.Path)(this.FindName("path6844")));
            this.path6846 = ((System.Windows.Shapes.Path)(this.FindName("path6846")));
            this.path6848 = ((System.Windows.Shapes.Path)(this.FindName("path6848")));
        }

        public UFO()
        {
            InitializeComponent();
            _leftToRight = r.Next(0, 2) % 2 == 0;
        }

        public bool LeftToRight
        {
            get
            {
                return _leftToRight;
            }
        }

        public double X
        {
            get
            {
                return (double)GetValue(Canvas.LeftProperty);
            }
            set
            {
                SetValue(Canvas.LeftProperty, value);
            }
        }

        public int PointValue
        {
            get
            {
                return BASE_POINT_VALUE;
            }
        }

        public double Y
        {
            get
            {                
                return (double)GetValue(Canvas.TopProperty);
            }
            set
            {                
                SetValue(Canvas.TopProperty, value);
            }
        }

        public void Move()
        {
            // Of the 40 values, 0, 8, 16, 24 and 32 pass, so the chance is 1 in 8. Left-to-right
            // picks 45 to 59 (up-right) or 135 to 149 (down-right). Right-to-left picks 225 to 239
            // (down-left) or 315 to 329 (up-left).
            if (r.Next(0, 40) % 8 == 0)
            {
                Brush b = this.light2.Fill;
                this.light2.Fill = this.light1.Fill;
                this.light1.Fill = b;
                if (r.Next(0, 2) % 2 == 0)
                {
                    if (_leftToRight)
                        _angle = r.Next(45, 60);
                    else
                        _angle = r.Next(225, 240);
                }
                else
                {
                    if(_leftToRight)
                        _angle = r.Next(135, 150);
                    else
                        _angle = r.Next(315, 330);
                }
            }
            double radianAngle = (Math.PI * _angle) / 180;
            // Y is subtracted because screen Y grows downward. At 45 degrees each call moves about
            // 1.06 right and 1.06 up.
            this.X += Math.Sin(radianAngle) * SPEED;
            this.Y -= Math.Cos(radianAngle) * SPEED;
        }
    }
}

/*
 * Static helpers for the game: random spawn positions near the edges, heading and degree
 * arithmetic matching the MoveForward rule where 0 is up, and collision tests. CheckCollision
 * first intersects the canvas boxes from UserControlBounds, then hit-tests pixels of the overlap
 * against two inner elements. One shared Random serves all methods.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace SpaceRocks
{
    public static class Utils
    {
        private static Random rand = new Random();

        public static int GetRandomXCoord(Canvas canvas, FrameworkElement control1)
        {
            double min, max;

            // A coin flip picks the left or right quarter; with an 800 wide canvas and a 90 wide
            // control the result is 89 to 199 or 599 to 709. Random.Next throws if a band's upper
            // bound falls below its lower one.
            if (rand.Next(0, 2)%2 == 0)
            {
                min = control1.Width;
                max = (canvas.Width*.25);
            }
            else
            {
                min = (canvas.Width*.75);
                max = canvas.Width - control1.Width;
            }

            
            return rand.Next((int) (min-1), (int) max);
        }

        public static DependencyObject GetAncestorByType(DependencyObject element, Type type)
        {
            if (element == null) return null;
            // Matches the exact type only, not subclasses, and returns null once past the top of
            // the visual tree.
            if (element.GetType() == type) return element;
            return GetAncestorByType(VisualTreeHelper.GetParent(element), type);
        }

        public static int GetRandomYCoord(double maxHeight, FrameworkElement control1, double pctFromBorder)
        {
            double min, max;
            // Picks a band near the top or bottom; for height 600, control 90 and 0.2, the top
            // band is 89 to 119, while the bottom has min 510 and max 480, so the bounds are
            // swapped to give 479 to 509.
            if (rand.Next(0, 2)%2 == 0)
            {
                min = control1.Height;
                max = maxHeight*pctFromBorder;
            }
            else
            {
                min = maxHeight - control1.Height;
                max = maxHeight*(1 - pctFromBorder);
            }
            if (min < max)
                return rand.Next((int) min - 1, (int) max);
            else
                return rand.Next((int) max - 1, (int) min);

        }

        public static double GetAngle(double px1, double py1, double px2, double py2)
        {
            // Angles are first measured from the +X axis with Y growing downward, giving 0 to 360
            // degrees; identical points give 0.
            double dx = px2 - px1;
            double dy = py2 - py1;

            // Calculate the angle
            double answer = 0;

            // If the points are all the same, then no angle can be calculated.
            if (dx == 0)
            {
                if (dy == 0)
                    answer = 0;
                else if (dy > 0)
                    answer = Math.PI / 2;
                else
                    answer = ((Math.PI * 3) / 2);
            }
            else if (dy == 0)
            {
                if (dx > 0)
                    answer = 0;
                else
                    answer = Math.PI;
            }
            else
            {
                // Both values are non-zero
                if (dx < 0)
                    answer = Math.Atan(dy / dx) + Math.PI;
                else if (dy < 0)
                    answer = Math.Atan(dy / dx) + (2 * Math.PI);
                else
                    answer = Math.Atan(dy / dx);
            }

            // Convert to degrees
            answer = answer * 180 / Math.PI;

            // Adding 90 gives the MoveForward heading: a target straight right yields 90, one
            // straight below yields 180. Nothing is wrapped, so up and to the right lands between
            // 360 and 450.
            return answer + 90;
        }

        public static double ShiftNDegrees(double angleInDegrees, double offset)
        {
            double result = angleInDegrees + offset;
            // C# remainder keeps the sign, so negatives are folded up: 10 shifted by -40 gives
            // 330, and an exact multiple of 360 gives 360 rather than 0.
            double answer = result%360;
            if (answer <= 0) return 360 + answer;
            return answer;

        }

        public static double DegreesToRadian(double degrees)
        {
            return (Math.PI*degrees)/180;
        }

        public static bool CheckCollision
            (FrameworkElement control1, FrameworkElement controlElem1,
             FrameworkElement control2,
             FrameworkElement controlElem2)
        {
            // Bounds come from canvas position and the declared Width and Height, so both controls
            // need those set.
            Rect control1Bounds = UserControlBounds(control1);
            Rect control2Bounds = UserControlBounds(control2);

            control1Bounds.Intersect(control2Bounds);

            // Disjoint boxes leave the intersection empty and skip the pixel scan.
            if (control1Bounds == Rect.Empty)
                return false;
            else
            {
                bool collide = false;
                System.Windows.Point pointInCommonBounds = new Point();


                for (int x = (Convert.ToInt32(control1Bounds.X)); x < (Convert.ToInt32(control1Bounds.X + control1Bounds.Width)); x++)
                {
                    for (int y = (Convert.ToInt32(control1Bounds.Y)); y < (Convert.ToInt32(control1Bounds.Y + control1Bounds.Height)); y++)
                    {
                        pointInCommonBounds.X = x;
                        pointInCommonBounds.Y = y;
                        // Each whole pixel of the overlap is hit-tested in control1's subtree and,
                        // only on a hit, in control2's; the first pixel holding both inner
                        // elements ends both loops.
                        List<UIElement> elementsAtPointInControl1 = (List<UIElement>) VisualTreeHelper.FindElementsInHostCoordinates(pointInCommonBounds, control1);
                        if (elementsAtPointInControl1.Contains(controlElem1))
                        {
                            // Element on top of each other
                            List<UIElement> elementsAtPointInControl2 = (List<UIElement>)VisualTreeHelper.FindElementsInHostCoordinates(pointInCommonBounds, control2);
                            if(elementsAtPointInControl2.Contains(controlElem2))
                            {
                                collide = true;
                                break;
                                
                            }
                        }
                    }
                    if (collide)
                    {
                        break;
                    }
                }
                return collide;
            }
        }

        public static Rect UserControlBounds(FrameworkElement control)
        {
            Point topLeft = new Point(
                Convert.ToDouble(control.GetValue(Canvas.LeftProperty)),
                Convert.ToDouble(control.GetValue(Canvas.TopProperty)));
            Point bottomRight = new Point(
                Convert.ToDouble(control.GetValue(Canvas.LeftProperty)) + control.Width,
                Convert.ToDouble(control.GetValue(Canvas.TopProperty)) + control.Height);
            return new Rect(topLeft, bottomRight);
        }
    }
}

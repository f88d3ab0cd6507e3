using System;
using System.Windows;
using System.Windows.Controls;

namespace SpaceRocks
{
	public partial class SpaceShip : UserControl
	{
		#region Constants

		/// <summary>
		///     Amount to add to X and Y coordinates when thrusting
		/// </summary>
		private const double THRUST_SPEED = 3;

		/// <summary>
		///     Constant to affect how fast the "ship" comes to a stop after not using the thrust
		/// </summary>
		private const double DECELERATION_BASE_RATE = .015;

		#endregion

		#region Private variables

		/// <summary>
		///     The canvas the ship and its sounds are added to
		/// </summary>
		private Canvas _canvas;

		/// <summary>
		///     The "direction" the ship is facing
		/// </summary>
		private double _thrustAngle = 0;

		/// <summary>
		///     The current speed of the ship
		/// </summary>
		private double _speed = 0;

		/// <summary>
		///     Boolean flag to determine if the thrust sound is already playing
		/// </summary>
		private Boolean _isSoundPlaying = false;

		/// <summary>
		///     MediaElement to play thrust sound
		/// </summary>
		private MediaElement _thrustSound = new MediaElement();

		/// <summary>
		///     MediaElement to play laser sound
		/// </summary>
		private MediaElement _laserSound = new MediaElement();

		/// <summary>
		///     Last time the ship thrust was set. We calculate drift a different amount depending on how long it's been
		///     since thrust was something set in the game loop. That way, when the user thrusts continuously, we don't calculate
		///     "drift" (used to "slow the ship" down after thrust ends), or it's not as noticeable.
		/// </summary>
		private DateTime _lastThrust = DateTime.Now.AddSeconds(-10);

		#endregion

		/// <summary>
		///     Constructor - set the sound sources and default them to "off" states, set our "angles" and positions
		/// </summary>
		/// <param name="parent">The canvas created in Page.xaml.cs</param>
		public SpaceShip(Canvas parent)
		{
			InitializeComponent();

			// Hold the parent so we can add ourselves
			_canvas = parent;

			//We use the MedieElements rather than just embedding the clip in the XAML, because this way...
			// (1) We say AutoPlay = false, so they won't start automatically when the page loads
			// (2) We also need to catch the event once the sound ends so we'll turn off any flags
			_thrustSound.Source = new System.Uri("/media/thrustShip.wma", System.UriKind.Relative);
			_thrustSound.AutoPlay = false;
			_thrustSound.MediaEnded += new RoutedEventHandler(Sound_MediaEnded);
			_canvas.Children.Add(_thrustSound);

			_laserSound.Source = new System.Uri("/media/laserFire.wma", System.UriKind.Relative);
			_laserSound.AutoPlay = false;
			_laserSound.MediaEnded += new RoutedEventHandler(Sound_MediaEnded);
			_canvas.Children.Add(_laserSound);

			// Add ourselves to the canvas
			_canvas.Children.Add(this);

		}

		/// <summary>
		/// This handler is shared by both sounds; only the thrust clip ending clears the flag.
		/// </summary>
		void Sound_MediaEnded(object sender, RoutedEventArgs e)
		{
			if (sender == _thrustSound)
				_isSoundPlaying = false;
		}
		/// <summary>
		///     Play the thrust sound from the beginning, but not if it's already playing
		/// </summary>
		public void PlayThrustSound()
		{
			if (_isSoundPlaying == true) return;
			_isSoundPlaying = true;

			// The clip is rewound so each play starts at the beginning rather than where it last
			// stopped.
			_thrustSound.Position = TimeSpan.Zero;
			_thrustSound.Play();
		}

		/// <summary>
		///     Play our "lazer" sound from the beginning - this implies a weapons fired event
		/// </summary>
		public void PlayLaserSound()
		{
			_laserSound.Position = TimeSpan.Zero;
			_laserSound.Play();
		}

		#region Properties

		/// <summary>
		///     X coordinate
		/// </summary>
		public double X
		{
			get { return (double)GetValue(Canvas.LeftProperty); }
			set { SetValue(Canvas.LeftProperty, value); }
		}

		/// <summary>
		///     Y coordinate
		/// </summary>
		public double Y
		{
			get { return (double)GetValue(Canvas.TopProperty); }
			set { SetValue(Canvas.TopProperty, value); }
		}

		/// <summary>
		///     Rotation angle (the user can spin the ship to change direction)
		/// </summary>
		public double RotationAngle
		{
			// RotateShip has no center set, so it turns around the local origin that the ship path
			// is drawn around.
			get { return RotateShip.Angle; }
			set { RotateShip.Angle = value; }
		}
		#endregion

		#region Updates to physics

		/// <summary>
		///     Set the speed to the constant, and increment X and Y as desired
		/// </summary>
		public void Thrust()
		{
			//Set the angle for future updates to "drift" seamlessly
			_thrustAngle = RotateShip.Angle;

			// An equation we barely remember from geometry class to update X and Y coordinates
			double angle = Math.PI * RotationAngle / 180;
			// Angle 0 points up, matching the ship's nose at (0,-12). Screen Y grows downward,
			// hence the minus. For example, 90 degrees gives X +3 and Y unchanged, so the ship
			// moves right.
			X += Math.Sin(angle) * THRUST_SPEED;
			Y -= Math.Cos(angle) * THRUST_SPEED;

			//Show some thrust sound and store this as the last thrust
			PlayThrustSound();
			// This restarts the drift timer that Drift measures from.
			_lastThrust = DateTime.Now;

			//Set the speed for future updates to "drift" seamlessly
			_speed = THRUST_SPEED;
		}

		/// <summary>
		///     In the game loop, this method is transversed even when the user is not currently thrusting.
		///     Using a dynamic amount and a gradual reduction of speed, we "drift" to a stop after the user stops
		///     trying to thrust continuously.
		/// </summary>
		public void Drift()
		{
			// No more drifting or everything is "stopped", so exit here
			if (_speed <= 0) return;

			// We want a smoothly changing amount of speed to deduct, not an overly dramatic event
			TimeSpan span = DateTime.Now - _lastThrust;
			// Milliseconds is only the 0–999 millisecond part of the time since the last thrust,
			// not the total, so the deduction repeats each second instead of growing. For example,
			// 500 ms gives .015 * (500 * .002) = .015 off the speed. Near 999 ms it is about .03,
			// so a speed of 3 takes a hundred or more frames to reach zero.
			_speed -= DECELERATION_BASE_RATE * (span.Milliseconds * .002);

			// THE APPROACH
			// 
			// Track the base angle at the exact time of thrust, indepedent of actual rotation
			// as far as movement is concerned. For instance, when we thrust we have an angle of 90 degrees, but if we are quickly pivoting
			// to the angle of 270 degrees while thrusting, we don't want to let that change the "direction" of the movement. Sure we rotate with
			// that pivot (RotateShip...) but our X and Y position verctors should still move us further eastward at a slower speed.
			// 
			// It would be helpful or more intuitive to plot timestamps along with angles each time the game loop sends a thrust, and it should recalculate
			// an average delta of what angles were reported when a thrust event was sent, and I think that would performance-wise be heavier on CPU and memory than this.

			double angle = Math.PI * _thrustAngle / 180;
			// This moves along _thrustAngle, the facing at the last thrust, so rotating while
			// drifting turns the ship without steering it.
			X += Math.Sin(angle) * _speed;
			Y -= Math.Cos(angle) * _speed;

		}

		#endregion

	}
}

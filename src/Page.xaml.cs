/*
 * Runs one round on the gameSurface canvas. A zero-interval DispatcherTimer calls Update as often
 * as the dispatcher allows. A second timer stops itself on its first tick to bring in the saucer,
 * and DestroyUfo rearms it with a new 15 to 59 second delay. Each Update fires, refills rocks,
 * moves bullets, rocks, ship, saucer and stars, tests hits, and clears the field once the game is
 * over. Setting Score or Lives refreshes its label, may grant a life, and ends the game at zero
 * lives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Threading;

namespace SpaceRocks
{
    public class Page : UserControl
    {
        internal System.Windows.Controls.Canvas gameSurface;
        internal System.Windows.Controls.TextBlock txtScore;
        internal System.Windows.Controls.TextBlock txtLives;
        internal System.Windows.Controls.MediaElement sndFire;
        internal System.Windows.Controls.MediaElement sndUFO;
        internal Skull skull;
        internal System.Windows.Controls.TextBlock txtMsg;

        private DispatcherTimer _mainLoop = new DispatcherTimer();
        /// <summary>
        /// One-shot saucer timer: its tick stops it before calling CreateUFO, and DestroyUfo
        /// restarts it unless the game is over.
        /// </summary>
        private DispatcherTimer _ufoLoop = new DispatcherTimer();
        private SpaceShip ship;
        private UFO ufo;
        private List<Bullet> _shipBullets = new List<Bullet>();
        private List<Bullet> _ufoBullets = new List<Bullet>();
        private List<Asteroid> _asteroids = new List<Asteroid>();
        private List<Star> _stars = new List<Star>();
        /// <summary>
        /// Starts true, so CreateShip and CreateUFO do nothing until StartGame clears it.
        /// </summary>
        private bool _gameOver = true;
        private ExplosionDebris _explosionDebris;
        private Random _randomizer = new Random();
        private DateTime lastUpdate = DateTime.Now.AddSeconds(-10);
        /// <summary>
        /// These three start ten seconds back, so the first ship shot, saucer shot and star flicker
        /// pass their time checks at once.
        /// </summary>
        private DateTime shipLastFired = DateTime.Now.AddSeconds(-10);
        private DateTime ufoLastFired = DateTime.Now.AddSeconds(-10);
        private DateTime lastStarFlicker = DateTime.Now.AddSeconds(-10);
        private int _score = 0;
        /// <summary>
        /// Score at the last extra life; the Score setter grants another once the score is 2000
        /// past this mark.
        /// </summary>
        private int _lifeRewardedScore = 0;
        private int _lives = DEFAULT_LIVES;
        private const int DEFAULT_LIVES = 3;
        private const int STAR_COUNT = 80;
        private bool _contentLoaded;

        public Page()
        {
            InitializeComponent();

            this._mainLoop.Stop();
            this._mainLoop.Interval = TimeSpan.Zero;
            // Random.Next excludes its upper bound, so the first saucer is due 15 to 59 whole
            // seconds after the start.
            this._ufoLoop.Interval = TimeSpan.FromSeconds(_randomizer.Next(15, 60));
          

            _mainLoop.Tick += new EventHandler(mainLoop_Tick);
            _ufoLoop.Tick += new EventHandler(ufoLoop_Tick);

            this.StartGame();
        }

        public void Page_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 goes back through App.ShowGame to restart. S respawns the ship after a death, and
            // CreateShip ignores it while a ship exists or the game is over. U summons the saucer
            // at once while the game runs.
            if (e.Key == Key.F9)
                App.ShowGame();
            if (e.Key == Key.S)
                CreateShip();
            if (e.Key == Key.U)
                CreateUFO();
        }

        /// <summary>
        /// _gameOver is cleared first because CreateShip returns at once while it is set. Lives and
        /// Score go through their properties so the labels show 3 and 0.
        /// </summary>
        private void StartGame()
        {
            this._gameOver = false;
            _lifeRewardedScore = 0;
            this.Lives = DEFAULT_LIVES;
            this.Score = 0;
            this.CreateStars();
            this.CreateShip();
            this._mainLoop.Start();
            this._ufoLoop.Start();
            this.txtMsg.Visibility = Visibility.Collapsed;
            this.skull.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Stopping first makes this a single shot. If a saucer already exists, for example one
        /// summoned with U, CreateUFO returns and the timer stays off until DestroyUfo rearms it.
        /// </summary>
        private void ufoLoop_Tick(object sender, EventArgs e)
        {
            this._ufoLoop.Stop();
            this.CreateUFO();
        }

        private void mainLoop_Tick(object sender, EventArgs e)
        {
            this.Update();
        }

        /// <summary>
        /// Allows at most one ship shot per 300 ms while Space is held. The bullet starts at the
        /// ship's top-left offset by 21 and 17 and takes the ship's heading.
        /// </summary>
        private void CreateBullet()
        {
            if (shipLastFired > DateTime.Now.AddMilliseconds(-300))
            {                
                return;    
            }
            if (this.ship == null)
                return;
            Bullet bullet = new Bullet();
            bullet.Stroke = new SolidColorBrush(Colors.Blue);
            bullet.SetValue(Canvas.LeftProperty, Convert.ToDouble(ship.GetValue(Canvas.LeftProperty)) + 21);
            bullet.SetValue(Canvas.TopProperty, Convert.ToDouble(ship.GetValue(Canvas.TopProperty)) + 17);
            bullet.SetValue(Canvas.ZIndexProperty, 1);                        
            // Drops whole turns but keeps the sign, since decimal % follows the dividend. 725
            // gives 2.0138... turns, so about 5 degrees; -450 gives -1.25 turns, remainder -0.25,
            // so -90 degrees.
            decimal turns = decimal.Divide((decimal)ship.RotationAngle, 360);
            decimal partTurn = turns % 1.0m;
            bullet.Angle = (double)(360 * partTurn);
            this._shipBullets.Add(bullet);
            this.gameSurface.Children.Add(bullet);
            shipLastFired = System.DateTime.Now;
            ship.PlayLaserSound();
        }

        /// <summary>
        /// Allows one saucer shot per 750 ms, and only while both saucer and ship exist. Its caller
        /// here is sndUFO_MediaEnded, so the saucer shoots as its sound loop ends.
        /// </summary>
        private void UFOFireBullet()
        {
            if (ufoLastFired > DateTime.Now.AddMilliseconds(-750))
                return;
            if (this.ufo == null || ship == null)
                return;
            Bullet bullet = new Bullet();
            bullet.Stroke = new SolidColorBrush(Colors.Green);
            bullet.SetValue(Canvas.ZIndexProperty, 1);
            double angle = Utils.GetAngle(this.ufo.X, this.ufo.Y, this.ship.X, this.ship.Y);
            // The aim at the ship is spoiled by 0 to 39 degrees, turned either way with equal
            // chance.
            int rand = this._randomizer.Next(0, 40);
            if (this._randomizer.Next(0, 2) % 2 == 0)
                rand *= -1;
            bullet.X = ufo.X;
            bullet.Y = ufo.Y;
            bullet.Angle = Utils.ShiftNDegrees(angle, rand);
            ufoLastFired = System.DateTime.Now;
            this._ufoBullets.Add(bullet);
            this.gameSurface.Children.Add(bullet);
            this.PlayMedia(this.sndFire);
        }

        /// <summary>
        /// The bound is redrawn on every pass. Passes 0 to 3 always run because the draw is at
        /// least 3, and no pass past 7 can run, so each wave has four to eight rocks.
        /// </summary>
        private void CreateAsteroids()
        {
            for (int x = 0; x <= this._randomizer.Next(3, 8); x++)
            {
                this.CreateAsteriod();
            }           
        }

        /// <summary>
        /// Positions are whole pixels from 1 up to Width and Height, so the page size must be known
        /// before this runs.
        /// </summary>
        private void CreateStars()
        {
            for (int x = 0; x < STAR_COUNT; x++)
            {
                Star Star;
                int star_color = this._randomizer.Next(0, 4);
                if (star_color == 1)
                    Star = new Star(Colors.Blue);
                else if(star_color == 2)
                    Star = new Star(Colors.Purple);
                else if(star_color == 3)
                    Star = new Star(Colors.Yellow);
                else
                    Star = new Star(Colors.White);

                Star.Opacity = _randomizer.Next(30, 90) * .01;
                double x_pos = this._randomizer.Next(1, (int)this.Width);                
                double y_pos = this._randomizer.Next(1, (int)this.Height);
                Star.SetValue(Canvas.TopProperty, y_pos);
                Star.SetValue(Canvas.LeftProperty, x_pos);
                double size = this._randomizer.Next(1, 10) * .1;                
                Star.scale.ScaleX = size;
                Star.scale.ScaleY = size;

                this._stars.Add(Star);
                this.gameSurface.Children.Add(Star);
            }
        }
        /// <summary>
        /// Size index 1 to 3 is cast to AsteroidSize. The rock starts at the left edge (X = 1) or
        /// the right edge (X = Width), at a height that keeps its body on screen. This method only
        /// adds it to _asteroids.
        /// </summary>
        private void CreateAsteriod()
        {
            int size = this._randomizer.Next(1, 4);
            Asteroid asteriod = new Asteroid((AsteroidSize)size, this.gameSurface);
            if (this._randomizer.Next(0, 2) % 2 == 0)
                asteriod.X = 1;
            else
                asteriod.X = this.Width;

            asteriod.Y = this._randomizer.Next((int)asteriod.Height, (int)(this.Height - asteriod.Height));
            // A start inside the middle 30 to 70 percent box, where CreateShip puts the ship,
            // moves to the 15 or 85 percent point on the diagonal.
            if (asteriod.X >= (this.Width * .3) && asteriod.X <= (this.Width * .7) && asteriod.Y >= (this.Height * .3) && asteriod.Y <= (this.Height * .7))
            {
                if (this._randomizer.Next(0, 2) % 2 == 0)
                {
                    asteriod.X = this.Width * .15;
                    asteriod.Y = this.Height * .15;
                }
                else
                {
                    asteriod.X = this.Width * .85;
                    asteriod.Y = this.Height * .85;
                }
            }
            asteriod.Angle = this._randomizer.Next(0, 360);
            this._asteroids.Add(asteriod);
        }

        private void CreateUFO()
        {
            // Only one saucer can exist at a time, and none after game over.
            if (this.ufo != null || this._gameOver)
                return;
            this.ufo = new UFO();
            this.ufo.Y = _randomizer.Next(Convert.ToInt32(ufo.Height), Convert.ToInt32(this.Height - ufo.Height));
            // X starts at least one body width inside the edges DrawUFO tests, so the saucer is
            // not removed on its first frame. A right-to-left start at Width - 2w leaves its right
            // side w short of the edge.
            if (ufo.LeftToRight)
                this.ufo.X = ufo.Width+1;
            else
                this.ufo.X = this.Width - ufo.Width * 2;

            this.gameSurface.Children.Add(this.ufo);
            // Each time the saucer sound ends it restarts and the saucer shoots, so the clip
            // length paces the shots.
            this.sndUFO.MediaEnded += new RoutedEventHandler(sndUFO_MediaEnded);
            this.PlayMedia(this.sndUFO);
        }

        private void PlayMedia(MediaElement media)
        {
            media.Position = new TimeSpan(0);
            media.Play();
        }

        private void sndUFO_MediaEnded(object sender, RoutedEventArgs e)
        {
            this.PlayMedia(this.sndUFO);
            this.UFOFireBullet();
        }

        /// <summary>
        /// A fresh explosion sprite is added hidden with each ship, ready for DestroyShip. The ship
        /// is centred: on an 800-wide page with a 40-wide ship, X = 400 - 20 = 380.
        /// </summary>
        private void CreateShip()
        {
            if (this._gameOver)
                return;
            if (this.ship != null)
                return;

            this._explosionDebris = new ExplosionDebris(this.gameSurface);
            this._explosionDebris.Visibility = Visibility.Collapsed;
            this.gameSurface.Children.Add(this._explosionDebris);

            this.ship = new SpaceShip(this.gameSurface);
            this.ship.X = this.Width * .5 - this.ship.Width * .5;
            this.ship.Y = this.Height * .5 - this.ship.Height * .5;
            this.txtMsg.Visibility = Visibility.Collapsed;
        }

        private void DrawStars()
        {
            if (System.DateTime.Now < this.lastStarFlicker.AddSeconds(1))
                return;
                        
            double opacity = _randomizer.Next(10, 101) * .01;
            // About once a second, 26 randomly chosen stars (repeats allowed) take one shared
            // opacity from 0.10 to 1.00. The index bound assumes the list holds at least
            // STAR_COUNT stars.
            for (int z = 0; z < 26; z++)
            {
                int index = this._randomizer.Next(0, STAR_COUNT);
                Star star = this._stars[index];
                star.Opacity = opacity;
            }
            lastStarFlicker = System.DateTime.Now;                      
        }

        /// <summary>
        /// The loops run backwards so removing a bullet does not shift the ones still to visit.
        /// Bullets touching an edge are deleted rather than wrapped.
        /// </summary>
        private void DrawBullets()
        {
            for (int x = this._shipBullets.Count - 1; x >= 0; x--)
            {                
                Bullet bullet = _shipBullets[x];               
                if (bullet.X + bullet.Width >= Width || bullet.X <= 0 ||
                    bullet.Y + bullet.Height >= Height || bullet.Y <= 0)
                {
                    this.gameSurface.Children.Remove(bullet);
                    this._shipBullets.Remove(bullet);
                }
                else
                {
                    bullet.MoveForward();
                }
            }

            for (int x = this._ufoBullets.Count - 1; x >= 0; x--)
            {
                Bullet bullet = this._ufoBullets[x];
                if (bullet.X + bullet.Width >= this.Width || bullet.X <= 0 ||
                    bullet.Y + bullet.Height >= this.Height || bullet.Y <= 0)
                {
                    this.gameSurface.Children.Remove(bullet);
                    this._ufoBullets.Remove(bullet);
                }
                else
                {
                    bullet.MoveForward();
                }
            }
        }

        /// <summary>
        /// The saucer is removed at either side edge, whichever way it travels. At the bottom it is
        /// nudged up 3 units, and at the top down 10.
        /// </summary>
        private void DrawUFO()
        {
            if (this.ufo != null)
            {
                this.ufo.Move();
                if (this.ufo.X >= this.Width || ufo.X + ufo.Width >= this.Width)
                    this.DestroyUfo();
                else if (ufo.X <= 0)
                    this.DestroyUfo();
                else if (ufo.Y >= this.Height || ufo.Y + ufo.Height >= this.Height)
                    ufo.Y = ufo.Y - 3;
                else if (ufo.Y <= 0)
                    ufo.Y = ufo.Y + 10;
            }
        }

        /// <summary>
        /// Rocks wrap: reaching the right or bottom limit, the page size minus the rock's size,
        /// sends them to 1, and reaching 0 sends them to that limit.
        /// </summary>
        private void DrawAsteriods()
        {
            for (int x = this._asteroids.Count - 1; x >= 0; x--)
            {
                Asteroid asteroid = this._asteroids[x];                               
                asteroid.MoveForward(); 

                if (asteroid.X >= (this.Width - asteroid.Width))
                    asteroid.X = 1;
                else if (asteroid.X <= 0)
                    asteroid.X = Width - asteroid.Width;

                if (asteroid.Y >= (this.Height - asteroid.Height))
                    asteroid.Y = 1;
                else if (asteroid.Y <= 0)
                    asteroid.Y = Height - asteroid.Height;                
            }
        }

        /// <summary>
        /// Thrust or Drift runs every frame, and the flame shows only while Up is held. Turning is
        /// 250 degrees per second times the gap since the last Update, so a 20 ms frame turns 5
        /// degrees.
        /// </summary>
        private void DrawShip()
        {
            if (this.ship == null)
                return;
            DateTime newTime = DateTime.Now;
            TimeSpan ts = newTime - this.lastUpdate;
            if (KeyState.GetKeyState(Key.Up))
            {
                ship.Thrust();            
            }
            else
            {
                ship.Drift();
            }

            if (KeyState.GetKeyState(Key.Up))
                ship.ShipThrust.Visibility = System.Windows.Visibility.Visible;
            else
                ship.ShipThrust.Visibility = System.Windows.Visibility.Collapsed;

            if (KeyState.GetKeyState(Key.Left))
                ship.RotationAngle -= (250 * ts.TotalSeconds);
            if (KeyState.GetKeyState(Key.Right))
                ship.RotationAngle += (250 * ts.TotalSeconds);
            // Touching the right or bottom edge wraps the ship to 1, and reaching 0 wraps it to
            // the page size minus its own size.
            if (ship.X >= Width || ship.X + ship.Width >= Width)
                ship.X = 1;
            else if (ship.X <= 0)
                ship.X = Width - ship.Width;

            if (ship.Y >= Height || ship.Y + ship.Height >= Height)
                ship.Y = 1;
            else if (ship.Y <= 0)
                ship.Y = Height - ship.Height;
        }

        /// <summary>
        /// The handler must be unhooked because CreateUFO hooks it again for every saucer;
        /// otherwise handlers would pile up. The next saucer is scheduled 15 to 59 seconds out, and
        /// the timer runs only if the game is still on.
        /// </summary>
        private void DestroyUfo()
        {
            this.gameSurface.Children.Remove(this.ufo);
            this.sndUFO.MediaEnded -= new RoutedEventHandler(sndUFO_MediaEnded);
            this.sndUFO.Stop();
            this.ufo = null;
            this._ufoLoop.Interval = TimeSpan.FromSeconds(this._randomizer.Next(15, 60));
            if(!this._gameOver)
                _ufoLoop.Start();            
        }

        /// <summary>
        /// Callers must first check that ship is not null. If Lives drops to 0, the setter runs
        /// GameOver before the message is set. Otherwise the player is told to press S, which
        /// CreateShip now accepts because ship is null.
        /// </summary>
        private void DestroyShip()
        {
            this._explosionDebris.SetValue(Canvas.LeftProperty, this.ship.X);
            this._explosionDebris.SetValue(Canvas.TopProperty, this.ship.Y);
            this._explosionDebris.Visibility = Visibility.Visible;
            this._explosionDebris.ShipExplode.Begin();
            this._explosionDebris.PlaySound();    
            this.gameSurface.Children.Remove(this.ship);
            this.ship = null;
            this.Lives -= 1;
            if (Lives == 0)
            {
                this.txtMsg.Text = "Game Over! Hit 'F9' to play again...";
                this.txtMsg.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtMsg.Text = "Hit 'S' to continue...";
                this.txtMsg.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Takes IList so one method empties the rock list and both bullet lists, taking each
        /// element off the canvas first.
        /// </summary>
        private void DestroyObjects(IList list)
        {
            foreach (UIElement t in list)
            {
                this.gameSurface.Children.Remove(t);                
            }
            list.Clear();            
        }

        /// <summary>
        /// Every set rewrites the label, and a value of exactly 0 ends the game.
        /// </summary>
        private int Lives
        {
            get
            {
                return this._lives;
            }
            set
            {
                this._lives = value;
                this.txtLives.Text = string.Format("Lives: {0}", value);
                if (this._lives == 0)
                {
                    this.GameOver();
                }
            }
        }

        /// <summary>
        /// Stops both timers. The Update already running still finishes and clears the field.
        /// </summary>
        private void GameOver()
        {
            this._gameOver = true;
            this._mainLoop.Stop();
            this._ufoLoop.Stop();
            this.skull.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The new mark is the current score, not a multiple of 2000: going from 1950 to 2050
        /// grants a life, and the next one comes at 4050.
        /// </summary>
        private int Score
        {
            get
            {
                return this._score;
            }
            set
            {
                this._score = value;
                this.txtScore.Text = string.Format("Score: {0}", value);
                if (this._score - this._lifeRewardedScore >= 2000)
                {
                    this._lifeRewardedScore = this._score;
                    this.Lives += 1;
                }
            }
        }

        /// <summary>
        /// Rocks are walked backwards, so RemoveAt(i) and the fragments Split appends only touch
        /// indices already visited. New pieces are first tested next frame.
        /// </summary>
        private void DetectCollisions()
        {
            List<Asteroid> newAsteroids = new List<Asteroid>();
            
            for (int i = this._asteroids.Count - 1; i >= 0; i--)
            {
                Asteroid asteroid = this._asteroids[i];
                bool collision = false;

                // A rock that hits the ship destroys the ship but stays whole. Each ship bullet
                // touching the rock scores on its own.
                if (this.ship != null)
                    if (Utils.CheckCollision(asteroid, asteroid.path, this.ship, this.ship.ShipShell))
                    {
                        this.DestroyShip();
                    }
                //Check for collision with bullets
                for (int j = this._shipBullets.Count - 1; j >= 0; j--)
                {
                    Bullet bullet = this._shipBullets[j];                    
                    if (Utils.CheckCollision(asteroid, asteroid.path, bullet, bullet.path))
                    {                        
                        this.gameSurface.Children.Remove(bullet);
                        this._shipBullets.Remove(bullet);
                        this.Score += asteroid.PointValue;
                        collision = true;
                    }                    
                }
                // Saucer bullets are tested only against rocks not already hit. They vanish on
                // contact, with no split and no score.
                if (!collision)
                {
                    for (int j = this._ufoBullets.Count - 1; j >= 0; j--)
                    {
                        Bullet bullet = this._ufoBullets[j];
                        if (Utils.CheckCollision(asteroid, asteroid.path, bullet, bullet.path))
                        {
                            this.gameSurface.Children.Remove(bullet);
                            this._ufoBullets.Remove(bullet);
                        }
                    }
                }

                if (collision)
                {
                    //split
                    this._asteroids.AddRange(asteroid.Split());
                    this.gameSurface.Children.Remove(asteroid);
                    this._asteroids.RemoveAt(i);
                    asteroid.PlaySound();
                }

            }

            for (int j = this._shipBullets.Count - 1; j >= 0; j--)
            {
                Bullet bullet = this._shipBullets[j];
                if (this.ufo != null)
                {
                    if (Utils.CheckCollision(ufo, ufo.path, bullet, bullet.path))
                    {                        
                        // The score is read before DestroyUfo sets ufo to null, and the null check
                        // then skips the remaining bullets.
                        this.Score += ufo.PointValue;
                        this.DestroyUfo();
                        this.gameSurface.Children.Remove(bullet);
                        this._shipBullets.Remove(bullet);
                    }
                }    
            }

            if (this.ufo != null && this.ship != null)
            {
                if (Utils.CheckCollision(ufo, ufo.path, ship, ship.ShipShell))
                {
                    this.DestroyUfo();
                    this.DestroyShip();
                }
            }

            for (int j = this._ufoBullets.Count - 1; j >= 0; j--)
            {
                Bullet bullet = this._ufoBullets[j];
                if (this.ship != null)
                {
                    if (Utils.CheckCollision(ship, ship.ShipShell, bullet, bullet))
                    {
                        this.DestroyShip();
                        this.gameSurface.Children.Remove(bullet);
                        this._ufoBullets.Remove(bullet);
                    }
                }          
            }
        }

        /// <summary>
        /// Movement runs before hit tests, so hits use this frame's positions. If the game has just
        /// ended, the clearing happens in this same call, because the stopped timer will not call
        /// Update again.
        /// </summary>
        private void Update()
        {
            if (KeyState.GetKeyState(Key.Space))           
                CreateBullet();

            // A new wave comes when at most one rock is left; any remaining rock stays alongside
            // it.
            if (_asteroids.Count <= 1)
                CreateAsteroids();

            DrawBullets();
            DrawAsteriods();
            DrawShip();
            DrawUFO();
            DrawStars();
            DetectCollisions();

            if (this._gameOver)
            {
                DestroyObjects(this._asteroids);
                DestroyObjects(this._shipBullets);
                DestroyObjects(this._ufoBullets);
                DestroyUfo();
            }

            lastUpdate = System.DateTime.Now;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SpaceRocks;component/Page.xaml", System.UriKind.Relative));
            this.gameSurface = ((System.Windows.Controls.Canvas)(this.FindName("gameSurface")));
            this.txtScore = ((System.Windows.Controls.TextBlock)(this.FindName("txtScore")));
            this.txtLives = ((System.Windows.Controls.TextBlock)(this.FindName("txtLives")));
            this.sndFire = ((System.Windows.Controls.MediaElement)(this.FindName("sndFire")));
            this.sndUFO = ((System.Windows.Controls.MediaElement)(this.FindName("sndUFO")));
            this.skull = ((SpaceRocks.Skull)(this.FindName("skull")));
            this.txtMsg = ((System.Windows.Controls.TextBlock)(this.FindName("txtMsg")));
        }
    }
}

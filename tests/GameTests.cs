/*
 * Plays the game through Host: most tests start a fresh App, click the start button, press and
 * release keys, then advance time with Host.Run and read the game surface's children and the
 * page's named text blocks. App.myApp and Host are static and shared, so the assembly turns off
 * parallel test runs. xUnit builds a new GameTests for each test and disposes it afterwards, which
 * keeps one test's held keys out of the next. The helpers place rocks at fixed spots next to the
 * ship so that a hit or a crash lands on a known tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Silverlight;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpaceRocks.Tests
{
    /// <summary>
    /// One test for each thing the game offers, played through the plug-in stand-in's host calls.
    /// </summary>
    public class GameTests : IDisposable
    {
        /// <summary>
        /// Releases every Key value, pressed or not, so no key stays down in Host after a test that
        /// failed partway through.
        /// </summary>
        public void Dispose()
        {
            foreach (Key key in Enum.GetValues<Key>())
            {
                Host.Release(key);
            }
        }

        /// <summary>
        /// Clicking btnStart replaces the splash page, and Run(50) lets the first game ticks
        /// happen. Single() throws unless root holds exactly one child, and the cast throws if that
        /// child is not a Page.
        /// </summary>
        private static Page StartGame()
        {
            Host.Start(new App());
            Host.Click("btnStart");
            Host.Run(50);
            return (Page)App.myApp.root.Children.Single();
        }

        /// <summary>
        /// ToList takes a snapshot, so later changes to the canvas don't show in it. Tests rely on
        /// this to compare rocks before and after a hit.
        /// </summary>
        private static List<T> Shown<T>(Page page)
        {
            return ((Canvas)page.FindName("gameSurface")).Children.OfType<T>().ToList();
        }

        /// <summary>
        /// A missing name makes FindName return null, so the caller's .Text throws a
        /// NullReferenceException.
        /// </summary>
        private static TextBlock Text(Page page, string name)
        {
            return (TextBlock)page.FindName(name);
        }

        /// <summary>
        /// Holds the key down for a single Run(1) step, so a key that is read on each tick causes
        /// one action and not a stream of them.
        /// </summary>
        private static void Tap(Key key)
        {
            Host.Press(key);
            Host.Run(1);
            Host.Release(key);
        }

        /// <summary>
        /// Puts the rock straight above the ship's nose and fires one shot at it.
        /// </summary>
        private static void ShootRock(Asteroid rock)
        {
            // For a 90-wide Large rock this gives X 355 and a bottom edge at Y 270, so the bullet
            // meets it soon after leaving the ship; Run(300) gives it time to arrive.
            rock.X = 400 - rock.Width / 2;
            rock.Y = 270 - rock.Height;
            Tap(Key.Space);
            Host.Run(300);
        }

        /// <summary>
        /// Centres the rock on (400, 300), on top of the ship whose top-left is (379, 283), so the
        /// next single tick sees the overlap. A 90-wide rock lands at (355, 255).
        /// </summary>
        private static void RamShip(Asteroid rock)
        {
            rock.X = 400 - rock.Width / 2;
            rock.Y = 300 - rock.Height / 2;
            Host.Run(1);
        }

        [Fact]
        public void StartShowsTheSplashPageWithItsStartButton()
        {
            Host.Start(new App());

            Assert.IsType<SplashPage>(App.myApp.root.Children.Single());
            // Compares the whole text dump exactly, so any extra control on the splash page fails
            // this test.
            Assert.Equal("btnStart" + Environment.NewLine + "Start" + Environment.NewLine + "SplashPage: 1 at 0,0", Host.Screen());
        }

        [Fact]
        public void NewGameShowsScoreLivesStarsShipAndAWaveOfRocks()
        {
            Page page = StartGame();
            Asteroid rock = Shown<Asteroid>(page).First();
            // The first rock's position is saved before Run(100), so the last assert shows that
            // rocks move without any input.
            Point start = new Point(rock.X, rock.Y);
            Host.Run(100);

            Assert.Equal("Score: 0", Text(page, "txtScore").Text);
            Assert.Equal("Lives: 3", Text(page, "txtLives").Text);
            Assert.Equal(80, Shown<Star>(page).Count);
            SpaceShip ship = Shown<SpaceShip>(page).Single();
            Assert.Equal(new Point(379, 283), new Point(ship.X, ship.Y));
            // The size of the wave varies from game to game, so only a range is checked.
            Assert.InRange(Shown<Asteroid>(page).Count, 4, 8);
            Assert.NotEqual(start, new Point(rock.X, rock.Y));
        }

        [Fact]
        public void ShipThrustsTurnsDriftsAndWraps()
        {
            Page page = StartGame();
            SpaceShip ship = Shown<SpaceShip>(page).Single();

            Host.Press(Key.Up);
            Host.Run(200);
            // While Up is held the flame shows, and the ship moves straight up: X stays at 379 and
            // Y falls from 283 into 200..260.
            Assert.Equal(Visibility.Visible, ((UIElement)ship.FindName("ShipThrust")).Visibility);
            Assert.Equal(379, ship.X);
            Assert.InRange(ship.Y, 200, 260);

            Host.Release(Key.Up);
            // Moving the ship low gives it room to coast without wrapping. earlyDrift is how far
            // it coasts in the first 300 after thrust ends.
            ship.Y = 550;
            Host.Run(300);
            double earlyDrift = 550 - ship.Y;
            Host.Press(Key.Right);
            Host.Run(1000);
            Host.Release(Key.Right);
            double y = ship.Y;
            Host.Run(300);
            Assert.Equal(Visibility.Collapsed, ((UIElement)ship.FindName("ShipThrust")).Visibility);
            Assert.InRange(ship.RotationAngle, 220, 290);
            Assert.Equal(379, ship.X);
            // The later 300-long window must show less drift than earlyDrift but still at least 1,
            // so the ship slows while coasting without stopping. The unchanged X shows that
            // turning does not change its motion.
            Assert.InRange(y - ship.Y, 1, earlyDrift - 1);

            // One tick after moving just below the top edge, the ship wraps to near the bottom.
            ship.Y = 0.5;
            Host.Run(1);
            Assert.InRange(ship.Y, 560, 566);
        }

        [Fact]
        public void SpaceFiresFromTheShipsCentreAtMostEvery300Milliseconds()
        {
            Page page = StartGame();

            Host.Press(Key.Space);
            Host.Run(1);
            Bullet bullet = Shown<Bullet>(page).Single();
            double y = bullet.Y;
            // Holding Space for about 700 leaves only two or three bullets on the surface, which
            // keeps to the 300 limit. The first bullet's climb must be a whole multiple of 5.
            Host.Run(700);
            Host.Release(Key.Space);

            Assert.Equal(400, bullet.X);
            Assert.True(y > bullet.Y);
            Assert.Equal(0, (y - bullet.Y) % 5);
            Assert.InRange(Shown<Bullet>(page).Count, 2, 3);
            Host.Run(1200);
            // Bullets don't last: none are left after a further 1200.
            Assert.Empty(Shown<Bullet>(page));
        }

        [Fact]
        public void RocksDriftOnTheirHeadingsAndWrap()
        {
            Page page = StartGame();
            List<Asteroid> rocks = Shown<Asteroid>(page);
            // Lays the rocks in a row 80 apart at Y 100, away from the edges, so none of them
            // wraps during the next 200.
            for (int i = 0; i < rocks.Count; i++)
            {
                rocks[i].X = 100 + 80 * i;
                rocks[i].Y = 100;
            }

            Host.Run(200);
            // The first rock's distance travelled divided by 1.5 gives the number of moves it
            // made. Every other rock must have made that same number of moves along its own Angle.
            double steps = Math.Round(Math.Sqrt(Math.Pow(rocks[0].X - 100, 2) + Math.Pow(rocks[0].Y - 100, 2)) / 1.5);
            Assert.True(steps > 0);
            for (int i = 0; i < rocks.Count; i++)
            {
                double heading = rocks[i].Angle * Math.PI / 180;
                // Heading 0 means up and 90 means right: at Angle 90, X grows by 1.5 per move and
                // Y does not change. The values are checked to 6 decimal places.
                Assert.Equal(100 + 80 * i + Math.Sin(heading) * 1.5 * steps, rocks[i].X, 6);
                Assert.Equal(100 - Math.Cos(heading) * 1.5 * steps, rocks[i].Y, 6);
            }

            rocks[0].X = -10;
            Host.Run(1);
            // Past the left edge, a rock is placed flush with the right edge; past the right edge,
            // it is placed at X 1. The exact match means the wrapped position is set outright,
            // without that tick's drift.
            Assert.Equal(800 - rocks[0].Width, rocks[0].X);
            rocks[0].X = 800;
            Host.Run(1);
            Assert.Equal(1, rocks[0].X);
        }

        [Fact]
        public void HitRockScoresAndSplitsIntoTheNextSize()
        {
            Page page = StartGame();
            List<Asteroid> rocks = Shown<Asteroid>(page);
            Asteroid rock = rocks.First();

            ShootRock(rock);

            Assert.Equal("Score: " + rock.PointValue, Text(page, "txtScore").Text);
            Assert.Empty(Shown<Bullet>(page));
            Assert.DoesNotContain(rock, Shown<Asteroid>(page));
            // Except against the earlier snapshot leaves only the pieces made by the hit. A Small
            // rock leaves none, and any other size leaves two of the next smaller size.
            List<Asteroid> pieces = Shown<Asteroid>(page).Except(rocks).ToList();
            Assert.Equal(rock.Size == AsteroidSize.Small ? 0 : 2, pieces.Count);
            Assert.All(pieces, piece => Assert.Equal(rock.Size - 1, piece.Size));
        }

        [Fact]
        public void SaucerShootsAtTheShipScoresAHundredAndLeavesAtASide()
        {
            Page page = StartGame();
            // Tapping U brings on a saucer. Moving every rock down to Y 450 keeps them clear of
            // the saucer, its shots and the ship.
            Tap(Key.U);
            UFO ufo = Shown<UFO>(page).Single();
            ufo.X = 300;
            ufo.Y = 100;
            Shown<Asteroid>(page).ForEach(rock => rock.Y = 450);

            Host.Run(1300);
            Assert.NotEmpty(Shown<Bullet>(page));

            // At (370, 200) the saucer sits over the ship's nose at X 400, so the single shot hits
            // it and scores 100.
            ufo.X = 370;
            ufo.Y = 200;
            Tap(Key.Space);
            Host.Run(500);
            Assert.Equal("Score: 100", Text(page, "txtScore").Text);
            Assert.Empty(Shown<UFO>(page));

            Tap(Key.U);
            // At X 745, one tick is enough for the saucer to be removed at the right side.
            Shown<UFO>(page).Single().X = 745;
            Host.Run(1);
            Assert.Empty(Shown<UFO>(page));
        }

        [Fact]
        public void RockDestroysTheShipAndSBringsANewOne()
        {
            Page page = StartGame();
            SpaceShip ship = Shown<SpaceShip>(page).Single();
            Asteroid rock = Shown<Asteroid>(page).First();

            RamShip(rock);

            Assert.DoesNotContain(ship, Shown<SpaceShip>(page));
            ExplosionDebris debris = Shown<ExplosionDebris>(page).Single();
            Assert.Equal(Visibility.Visible, debris.Visibility);
            // The debris appears at the ship's former top-left corner, (379, 283).
            Assert.Equal(new Point(379, 283), new Point((double)debris.GetValue(Canvas.LeftProperty), (double)debris.GetValue(Canvas.TopProperty)));
            Assert.Equal("Lives: 2", Text(page, "txtLives").Text);
            Assert.Equal("Hit 'S' to continue...", Text(page, "txtMsg").Text);
            Assert.Equal(Visibility.Visible, Text(page, "txtMsg").Visibility);

            // The rock is moved to a corner first, so the new ship at the centre is not hit again
            // straight away.
            rock.X = 10;
            rock.Y = 10;
            Tap(Key.S);
            ship = Shown<SpaceShip>(page).Single();
            Assert.Equal(new Point(379, 283), new Point(ship.X, ship.Y));
            Assert.Equal(Visibility.Collapsed, Text(page, "txtMsg").Visibility);
        }

        [Fact]
        public void SaucerAndItsShotDestroyTheShipAndComeOneAtATime()
        {
            Page page = StartGame();
            // Tapping S while the ship is alive and U while a saucer is out adds neither a second
            // ship nor a second saucer.
            Tap(Key.S);
            Tap(Key.U);
            Tap(Key.U);
            Assert.Single(Shown<SpaceShip>(page));
            UFO ufo = Shown<UFO>(page).Single();
            ufo.X = 300;
            ufo.Y = 100;
            Shown<Asteroid>(page).ForEach(rock => rock.Y = 450);

            // After 1100 the saucer has exactly one shot out. The saucer is moved away and the
            // ship is moved onto the shot, so the next tick counts only the shot's hit.
            Host.Run(1100);
            Bullet shot = Shown<Bullet>(page).Single();
            ufo.X = 650;
            ufo.Y = 500;
            SpaceShip ship = Shown<SpaceShip>(page).Single();
            ship.X = shot.X - 19;
            ship.Y = shot.Y - 14;
            Host.Run(1);
            Assert.Equal("Lives: 2", Text(page, "txtLives").Text);
            Assert.Empty(Shown<Bullet>(page));
            // The shot is removed, but the saucer that fired it stays.
            Assert.Single(Shown<UFO>(page));

            Tap(Key.S);
            // The ufo reference still points at the surviving saucer. Putting it on the new ship's
            // spot costs a life and removes the saucer as well.
            ufo.X = 379;
            ufo.Y = 283;
            Host.Run(1);
            Assert.Equal("Lives: 1", Text(page, "txtLives").Text);
            Assert.Empty(Shown<UFO>(page));
        }

        [Fact]
        public void TwoThousandPointsGiveAnExtraLife()
        {
            Page page = StartGame();
            // Sets the private score by reflection, so a renamed field makes GetField return null
            // and this line throw. Any hit is worth at least 25, so the first shot brings the
            // score to 2000 or more.
            typeof(Page).GetField("_score", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, 1975);

            ShootRock(Shown<Asteroid>(page).First());
            Assert.Equal("Lives: 4", Text(page, "txtLives").Text);

            // The second hit adds at most 75 more, which is far short of any later threshold, so
            // the lives must stay at 4. Moving the rocks and pieces down keeps them off the ship
            // first.
            Shown<Asteroid>(page).ForEach(rock => rock.Y = 450);
            ShootRock(Shown<Asteroid>(page).First());
            Assert.Equal("Lives: 4", Text(page, "txtLives").Text);
        }

        [Fact]
        public void LastLifeLostEndsTheGameAndF9StartsANewOne()
        {
            Page page = StartGame();
            List<Star> stars = Shown<Star>(page);
            Asteroid rock = Shown<Asteroid>(page).First();
            // Three rounds of S then a ram with the same rock use up all three lives. The first S
            // does nothing, because the ship is still alive.
            for (int life = 0; life < 3; life++)
            {
                Tap(Key.S);
                RamShip(rock);
            }
            // Opacities are saved after the last crash. Unlike a running game, where 1100 changes
            // some stars, game over must leave them unchanged.
            double[] opacities = stars.Select(star => star.Opacity).ToArray();
            Host.Run(1100);

            Assert.Equal("Lives: 0", Text(page, "txtLives").Text);
            Assert.Equal("Game Over! Hit 'F9' to play again...", Text(page, "txtMsg").Text);
            Assert.Equal(Visibility.Visible, ((Skull)page.FindName("skull")).Visibility);
            Assert.Empty(Shown<Asteroid>(page));
            Assert.Equal(opacities, stars.Select(star => star.Opacity));

            Tap(Key.F9);
            Page next = (Page)App.myApp.root.Children.Single();
            Assert.NotSame(page, next);
            Assert.Equal("Lives: 3", Text(next, "txtLives").Text);
            Assert.Single(Shown<SpaceShip>(next));

            // F9 restarts even during a game: the saucer called with U appears on the newest page,
            // not on next.
            Tap(Key.F9);
            Tap(Key.U);
            Assert.Empty(Shown<UFO>(next));
            Assert.Single(Shown<UFO>((Page)App.myApp.root.Children.Single()));
        }

        [Fact]
        public void AboutOnceASecondUpTo26StarsShareANewOpacity()
        {
            Page page = StartGame();
            List<Star> stars = Shown<Star>(page);
            double[] opacities = stars.Select(star => star.Opacity).ToArray();

            Host.Run(1100);

            // The Where overload passes each star's index, which matches the saved array because
            // both come from the same stars list.
            List<double> changed = stars.Where((star, i) => star.Opacity != opacities[i]).Select(star => star.Opacity).ToList();
            Assert.InRange(changed.Count, 1, 26);
            Assert.Single(changed.Distinct());
        }

        [Fact]
        public void FinalScorePageShowsTheScoreAndStartsANewGame()
        {
            Host.Start(new App());

            App.ShowGameOver(1234);
            // ShowGameOver swaps in a page whose dump begins with the score and then btnStart.
            // Clicking it starts a game at once, without a Run.
            Assert.StartsWith("Final Score: 1234" + Environment.NewLine + "btnStart", Host.Screen());

            Host.Click("btnStart");
            Assert.Equal("Score: 0", Text((Page)App.myApp.root.Children.Single(), "txtScore").Text);
        }

        [Fact]
        public void ErrorIsHandledReportedToThePageAndTheGameGoesOn()
        {
            Page page = StartGame();
            // The timer stops itself before throwing, so the error happens only once.
            // Console.Error is redirected to capture the report and restored before the asserts.
            DispatcherTimer failing = new DispatcherTimer();
            failing.Tick += delegate
            {
                failing.Stop();
                throw new InvalidOperationException("Broken \"rock\"");
            };
            failing.Start();
            TextWriter console = Console.Error;
            StringWriter report = new StringWriter();
            Console.SetError(report);

            Host.Run(100);
            Console.SetError(console);
            SpaceShip ship = Shown<SpaceShip>(page).Single();
            Tap(Key.Up);

            // The report is a throw statement in which the message's double quotes have become
            // single quotes. The ship still moving up after an Up tap shows that the game keeps
            // running.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application Broken 'rock'", report.ToString());
            Assert.True(ship.Y < 283);
        }

        [Fact]
        public void UtilsPickSpotsNearTheEdgesAndFindAncestors()
        {
            // Uses a bare 800x600 canvas and a 90x90 Large rock, without any App or Host.
            Canvas canvas = new Canvas { Width = 800, Height = 600 };
            Asteroid rock = new Asteroid(AsteroidSize.Large, canvas) { X = 30, Y = 40 };

            int x = Utils.GetRandomXCoord(canvas, rock);
            int y = Utils.GetRandomYCoord(600, rock, .25);

            // Both coordinates must keep away from the middle. The bounds 200 and 150 are a
            // quarter of 800 and of 600, and 710 and 510 are each canvas size less the rock's 90
            // pixels.
            Assert.True(x >= 89 && x < 200 || x >= 599 && x < 710);
            Assert.True(y >= 89 && y < 150 || y >= 449 && y < 510);
            // The rock's constructor places it on canvas, so walking up from its path finds that
            // Canvas. When no ancestor has the asked-for type, the result is null.
            Assert.Same(canvas, Utils.GetAncestorByType(rock.path, typeof(Canvas)));
            Assert.Null(Utils.GetAncestorByType(rock.path, typeof(Button)));
            Assert.Equal(Math.PI, Utils.DegreesToRadian(180));
            Assert.Equal(new Rect(30, 40, 90, 90), Utils.UserControlBounds(rock));
        }
    }
}

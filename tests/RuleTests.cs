/*
 * Checks the game's rules without starting a game: the heading arithmetic in Utils, collisions
 * between rocks, and the points and split for each rock size. Rocks are built on a bare Canvas.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Xunit;

namespace SpaceRocks.Tests
{
    /// <summary>
    /// The rules that the game rests on: headings, hits and splits.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void HeadingsFollowTheMoveForwardConvention()
        {
            // 0 degrees is up and angles grow clockwise. Straight up gives 360, not 0, and
            // identical points give 90. Up-right gives 405, so results are not brought into
            // 0..360.
            Assert.Equal(90, Utils.GetAngle(5, 5, 5, 5));
            Assert.Equal(90, Utils.GetAngle(0, 0, 10, 0));
            Assert.Equal(180, Utils.GetAngle(0, 0, 0, 10));
            Assert.Equal(270, Utils.GetAngle(0, 0, -10, 0));
            Assert.Equal(360, Utils.GetAngle(0, 0, 0, -10));
            Assert.Equal(135, Utils.GetAngle(0, 0, 10, 10), 6);
            Assert.Equal(225, Utils.GetAngle(0, 0, -10, 10), 6);
            Assert.Equal(405, Utils.GetAngle(0, 0, 10, -10), 6);

            // ShiftNDegrees wraps into 1..360: 350+20 gives 10, 0-30 gives 330, and a sum of
            // exactly 0 or 360 gives 360.
            Assert.Equal(10, Utils.ShiftNDegrees(350, 20));
            Assert.Equal(330, Utils.ShiftNDegrees(0, -30));
            Assert.Equal(360, Utils.ShiftNDegrees(0, 0));
            Assert.Equal(360, Utils.ShiftNDegrees(400, -40));
        }

        [Fact]
        public void RocksCollideOnlyWhereTheyOverlap()
        {
            Canvas canvas = new Canvas();
            Asteroid large = new Asteroid(AsteroidSize.Large, canvas) { X = 100, Y = 100 };
            Asteroid small = new Asteroid(AsteroidSize.Small, canvas) { X = 130, Y = 130 };

            // The 90-wide Large rock at (100, 100) covers the Small one at (130, 130). Moving the
            // small one to X 300 puts it clear.
            Assert.True(Utils.CheckCollision(large, large.path, small, small.path));
            small.X = 300;
            Assert.False(Utils.CheckCollision(large, large.path, small, small.path));
        }

        [Theory]
        [InlineData(AsteroidSize.Small, 25, 0)]
        [InlineData(AsteroidSize.Medium, 50, 2)]
        [InlineData(AsteroidSize.Large, 75, 2)]
        public void RockScoresBySizeAndSplitsIntoTwoOfTheNextSize(AsteroidSize size, int points, int pieces)
        {
            Canvas canvas = new Canvas();
            Asteroid rock = new Asteroid(size, canvas) { X = 120, Y = 80 };

            // Small gives 25 and no pieces. Medium and Large give 50 and 75, each splitting into
            // two rocks one size down. Each piece starts at the parent's X and Y and is placed on
            // the parent's canvas.
            List<Asteroid> split = rock.Split();

            Assert.Equal(points, rock.PointValue);
            Assert.Equal(pieces, split.Count);
            Assert.All(split, piece =>
            {
                Assert.Equal(size - 1, piece.Size);
                Assert.Equal(120, piece.X);
                Assert.Equal(80, piece.Y);
                Assert.Contains(piece, canvas.Children);
            });
        }
    }
}

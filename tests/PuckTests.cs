/*
 * Tests Puck directly on an 800 by 600 room, stepping Update by hand and logging each OnCollision
 * report.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace EllaVel
{
    public class PuckTests
    {
        const int Width = 800;
        const int Height = 600;

        static Puck NewPuck(List<PuckEventArg> hits)
        {
            Puck puck = new Puck(Width / 2, Height / 2, 40, Width, Height);
            // Every report is appended, so a test can count them and read edge and speed.
            puck.OnCollision += hits.Add;
            return puck;
        }

        [Fact]
        public void FallsToTheBottomAndBouncesBackWithHalfTheSpeed()
        {
            List<PuckEventArg> hits = new List<PuckEventArg>();
            Puck puck = NewPuck(hits);
            puck.Gravity = new Vector3f(0, 800, 0);

            // At most 100 steps of 0.02 s, two simulated seconds, ending at the first report.
            for(int step = 0; step < 100 && hits.Count == 0; step++)
            {
                puck.Update(.02f);
            }

            Assert.Equal(Edge.Bottom, Assert.Single(hits).edge);
            Assert.True(hits[0].velocity > 15);
            // The rebound is half the reported speed, reversed: a hit at 600 leaves -300.
            Assert.Equal(-hits[0].velocity / 2, puck.Velocity.Y);
            Assert.Equal(puck.RoomRect.Bottom, puck.Dimensions.Y);
            Assert.True(puck.Dimensions.Bottom < Height - SystemInformation.MenuHeight);
        }

        [Theory]
        [InlineData(-1, 0, Edge.Left)]
        [InlineData(0, -1, Edge.Top)]
        [InlineData(1, 0, Edge.Right)]
        [InlineData(0, 1, Edge.Bottom)]
        public void BouncesOffEachEdgeReportingOnlyHitsAboveTheThreshold(int x, int y, Edge edge)
        {
            List<PuckEventArg> hits = new List<PuckEventArg>();
            Puck puck = NewPuck(hits);

            // exactly the threshold: bounces without a report
            puck.Velocity = new Vector3f(15 * x, 15 * y, 0);
            // From the center, 1500 pixels in one step carries the puck past any wall.
            puck.Update(100);
            Assert.Empty(hits);
            Assert.Equal(-7.5f * x, puck.Velocity.X);
            Assert.Equal(-7.5f * y, puck.Velocity.Y);

            puck.Velocity = new Vector3f(20 * x, 20 * y, 0);
            // The first bounce leaves the puck against that wall, so moving toward it hits again.
            puck.Update(1);
            PuckEventArg hit = Assert.Single(hits);
            Assert.Equal(edge, hit.edge);
            // x + y is -1 or 1, so the speed is signed: -20 for Left and Top.
            Assert.Equal(20 * (x + y), hit.velocity);
            Assert.Equal(-10f * x, puck.Velocity.X);
            Assert.Equal(-10f * y, puck.Velocity.Y);
        }
    }
}

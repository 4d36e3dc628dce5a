/*
 * Drives a real form through its Gravity menu and pumps messages so its timer ticks, then expects
 * the puck resting at the left wall.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace EllaVel
{
    public class MainFormTests
    {
        [Fact]
        public void GravityLeftFromTheMenuBringsThePuckToTheLeftEdgeWithAHardHit()
        {
            using(MainForm form = new MainForm())
            {
                // The submenu items follow the Edge enum's order, so an Edge value indexes its
                // item.
                form.Menu.MenuItems[0].MenuItems[(int)Edge.Left].PerformClick();

                Stopwatch watch = Stopwatch.StartNew();
                while(form._lastHit == "" && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                }

                Assert.StartsWith("Left -", form._lastHit);
                Assert.Equal(0, form._puck.Dimensions.X);
            }
        }
    }
}

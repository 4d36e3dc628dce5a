using System;
using System.Drawing;
using System.Windows.Forms;

namespace EllaVel
{
    public class MainForm : Form
    {
        // pull of gravity in pixels per second squared: a fall from the center takes about a second
        const float _gravity = 800;

        internal Puck _puck;

        Timer _timer;

        // last hard hit, e.g. "Bottom 612.3", drawn in the room's top-left corner
        internal string _lastHit = "";

        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }

        public MainForm()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;

            // cover the whole screen, also where no window manager maximizes the form
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = screen;
            DoubleBuffered = true;

            // one item per edge, in the enum's order
            MenuItem gravityMenu = new MenuItem("Gravity");
            foreach(Edge edge in Enum.GetValues(typeof(Edge)))
            {
                gravityMenu.MenuItems.Add(edge.ToString(), (sender, e) => SetGravity(edge));
            }
            Menu = new MainMenu(new MenuItem[] { gravityMenu });

            // the Puck takes the menu's height off the screen's, leaving the area below the menu
            _puck = new Puck(screen.Width / 2, screen.Height / 2, 40, screen.Width, screen.Height);
            _puck.OnCollision += arg => _lastHit = arg.edge + " " + arg.velocity.ToString("0.0");
            SetGravity(Edge.Bottom);

            _timer = new Timer();
            _timer.Interval = 20;
            _timer.Tick += Tick;
            _timer.Start();
        }

        void SetGravity(Edge edge)
        {
            _puck.Gravity = new Vector3f(
                edge == Edge.Left ? -_gravity : edge == Edge.Right ? _gravity : 0,
                edge == Edge.Top ? -_gravity : edge == Edge.Bottom ? _gravity : 0,
                0);
        }

        void Tick(object sender, EventArgs e)
        {
            // each tick moves the puck on by the timer's interval in seconds, so a late tick can't
            // throw a settled puck into a hard hit
            _puck.Update(_timer.Interval / 1000f);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _puck.Draw(e.Graphics);
            e.Graphics.DrawString(_lastHit, Font, Brushes.Black, 0, 0);
        }
    }
}

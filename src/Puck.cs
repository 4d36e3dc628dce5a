using System;
using System.Drawing;
using System.Windows.Forms;

namespace EllaVel
{
    public class Puck
    {
        // if speed of collision exceeds this theshold, raise event.
        const float _collisionThreshold = 15;

        public Vector3f Gravity;
        public Vector3f PrevForce;

        //acceleration on three axes
        public Vector3f Acceleration;
        public Vector3f Velocity;

        public Vector3f Position;

        public int Mass;

        // size of puck
        public Rectangle Dimensions;

        // boundries in which the puck can inhabit
        public readonly Rectangle RoomRect;

        int _diameter;

        // actual event
        public event PuckEventHandler OnCollision;

        // friction coefficient 
        float _kFriction = 0;

        // elasticity of collision(0 - 1). A coefficient of 1 suggests perfect elasticity, with no energy loss
        float _kElasticity = .5f;

        /// <summary>
        /// x and y give the puck's center; size is its diameter in pixels.
        /// </summary>
        public Puck(int x, int y, int size, int screenWidth, int screenHeight)
        {
            _diameter = size;   

            // set initial position at center of puck
            x -=_diameter / 2;
            y -=_diameter / 2;

            // The room shrinks by the diameter so the top-left corner bounds keep the whole disc
            // visible, e.g. width 800, size 40 gives a right bound of 759. The menu height is also
            // taken off the height.
            RoomRect = new Rectangle(0, 0, 
                screenWidth - _diameter - 1, 
                screenHeight - _diameter - SystemInformation.MenuHeight - 1);

            Dimensions = new Rectangle(x, y, _diameter, _diameter);

            Position = new Vector3f(x, y, 0);

            // zero out our vectors
            Gravity = new Vector3f();
            PrevForce = new Vector3f();
            Acceleration = new Vector3f();
            Velocity = new Vector3f();
        }

        public void Draw(Graphics gfx)
        {
            // yep that's how easy it is
            gfx.FillEllipse(Brushes.Red, Dimensions);
        }

        /// <summary>
        /// Velocity changes before position, so this step's gravity already moves the puck. Gravity
        /// and velocity must use the same time unit as elapsed.
        /// </summary>
        public void Update(float elapsed)
        {
            Velocity.X += Gravity.X * elapsed;
            Velocity.Y += Gravity.Y * elapsed;
            
            Position.X += Velocity.X * elapsed;
            Position.Y += Velocity.Y * elapsed;

                
            // Collisions are checked after moving, so the position is pulled back inside before
            // Dimensions is copied from it.
            CheckForCollisionX();
            CheckForCollisionY();

            // Position is truncated to whole pixels for drawing only; the float position keeps its
            // fraction.
            Dimensions.X = (int)Position.X;
            Dimensions.Y = (int)Position.Y;
        }

        private void CheckForCollisionX()
        {
            if(Position.X > RoomRect.Right)
            {
                Position.X = RoomRect.Right;
                // The event reports the velocity before it is reversed and damped.
                if(Math.Abs(Velocity.X) > _collisionThreshold && OnCollision != null)
                {
                // if our setter is not null invoke the delegate, passing in appropriate data.
                    OnCollision(new PuckEventArg(Velocity.X, Edge.Right));
                }
                // Reverse and keep half the speed, e.g. 20 becomes -10.
                Velocity.X = -Velocity.X * _kElasticity;
                
                //we have collided with this edge
            }
            else if(Position.X < RoomRect.Left)
            {
                Position.X =  RoomRect.Left;

                if(Math.Abs(Velocity.X) > _collisionThreshold && OnCollision != null)
                {
                // if our setter is not null invoke the delegate, passing in appropriate data.
                    OnCollision(new PuckEventArg(Velocity.X, Edge.Left));
                }
                Velocity.X = -Velocity.X * _kElasticity;
                //we have collided with this edge
            }
        }

        private void CheckForCollisionY()
        {
            if(Position.Y > RoomRect.Bottom)
            {
                Position.Y = RoomRect.Bottom;
                if(Math.Abs(Velocity.Y) > _collisionThreshold && OnCollision != null)
                {
                // if our setter is not null invoke the delegate, passing in appropriate data.
                    OnCollision(new PuckEventArg(Velocity.Y, Edge.Bottom));    
                }
                Velocity.Y = -Velocity.Y * _kElasticity;
                //we have collided with this edge
            }
            else if(Position.Y < RoomRect.Top)
            {
                Position.Y = RoomRect.Top;
                if(Math.Abs(Velocity.Y) > _collisionThreshold && OnCollision != null)
                {
                // if our setter is not null invoke the delegate, passing in appropriate data.
                    OnCollision(new PuckEventArg(Velocity.Y, Edge.Top));
                }

                Velocity.Y = -Velocity.Y * _kElasticity;
                //we have collided with this edge
            }
        }

    }
}

/*
 * Carries a puck's wall collision: which edge it hit and its velocity on that axis just before
 * bouncing.
 */
namespace EllaVel
{
    public enum Edge
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public struct PuckEventArg
    {
        /// <summary>
        /// Signed, so Left and Top hits report negative values.
        /// </summary>
        public float velocity;
        public Edge edge;
        
        public PuckEventArg(float v, Edge e)
        {
            velocity = v;
            edge = e;
        }
    }

    public delegate void PuckEventHandler(PuckEventArg arg);
}

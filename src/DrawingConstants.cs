namespace TelviLix
{
    static class DrawingConstants
    {
        /// <summary>
        /// Rows and Columms are static readonly, not const, so they are read at run time.
        /// </summary>
        public readonly static int Rows = 200;
        public readonly static int Columms = 10;
        public readonly static double PenThickness = 1.0D;

        /// <summary>
        /// This is using, not to make the corners blurry
        /// because of anti-aliasing
        /// </summary>
        public readonly static double HalfOfPenThickness = DrawingConstants.PenThickness / 2;
        
    }
}

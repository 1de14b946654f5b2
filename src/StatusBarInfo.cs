/*
 * Carries one set of status bar values that can be copied.
 */
using System;
using System.Windows.Media;

namespace TelviLix
{
    public class StatusBarInfo : ICloneable
    {
        public string DeviceStatus;
        public string Time;
        public Brush StatusLight;
        public string MotorStatus;
        public double Progress;

        /// <summary>
        /// MemberwiseClone copies the fields shallowly, so the copy and the original share one
        /// Brush object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

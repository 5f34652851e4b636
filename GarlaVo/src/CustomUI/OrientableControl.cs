using System.Windows.Forms;

namespace GarlaVo.CustomUI
{
    /// <summary>
    /// Different modes of orienting
    /// </summary>
    public enum Orientation {
        /// <summary>
        /// Circle, Arc or Rotate layout for an orientable control.
        /// </summary>
        Circle,
        Arc,
        Rotate
    }

    /// <summary>
    /// Direction for measuring progress
    /// </summary>
    public enum Direction {
        Clockwise,
        AntiClockwise
    }
}

/*
 * Moves desktop icons whose positions lie outside the combined area of all monitors back inside
 * it. It reads every icon's screen point through DesktopIconInterop, builds new entries only for
 * icons outside the virtual screen, clamps them 10 pixels in from the edge, and applies all moves
 * in one call.
 */
namespace AppManager
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Best-effort helper to keep desktop icons within the current virtual screen.
    /// </summary>
    static class DesktopIconRecovery
    {
        /// <summary>
        /// Clamps each axis separately into the rectangle shrunk by margin; e.g. r (0,0,100,100),
        /// margin 10, p (-5,150) gives (10,90).
        /// </summary>
        public static Point ClampPointToRect(Point p, Rectangle r, int margin)
        {
            int x = p.X;
            int y = p.Y;

            int left = r.Left + margin;
            int top = r.Top + margin;
            int right = r.Right - margin;
            int bottom = r.Bottom - margin;

            if (x < left)
            {
                x = left;
            }

            if (y < top)
            {
                y = top;
            }

            // If margin exceeds half the width, left passes right, and this later check wins,
            // leaving x at right.
            if (x > right)
            {
                x = right;
            }

            if (y > bottom)
            {
                y = bottom;
            }

            return new Point(x, y);
        }

        public static void ClampAllIconsIntoVirtualScreen()
        {
            Rectangle bounds = SystemInformation.VirtualScreen;

            var icons = DesktopIconInterop.GetAllDesktopIcons();
            // No icons means nothing to move.
            if (icons == null || icons.Count == 0)
            {
                return;
            }

            var toMove = icons
                .Select(ic =>
                {
                    var p = ic.ScreenPoint;
                    // Icons already inside yield null and are filtered out below, so only outside
                    // icons get moved.
                    if (bounds.Contains(p))
                    {
                        return null;
                    }

                    var clamped = ClampPointToRect(p, bounds, 10);
                    return new DesktopIconInterop.DesktopIcon
                    {
                        Name = ic.Name,
                        ScreenPoint = clamped
                    };
                })
                .Where(x => x != null)
                .ToList();

            // Skips the interop call when every icon is already on screen.
            if (toMove.Count > 0)
            {
                DesktopIconInterop.ApplyIconPositions(toMove);
            }
        }
    }
}

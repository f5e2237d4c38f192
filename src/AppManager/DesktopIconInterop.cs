using System.Collections.Generic;
using System.Drawing;

namespace AppManager
{
    // デスクトップ（リストビュー）のアイコンの位置の取得と設定
    internal static class DesktopIconInterop
    {
        public class DesktopIcon
        {
            public string Name;
            public Point ScreenPoint;
        }

        public static List<DesktopIcon> GetAllDesktopIcons()
        {
            return new List<DesktopIcon>();
        }

        public static void ApplyIconPositions(List<DesktopIcon> icons)
        {
        }
    }
}

/*
 * Identifies a screen by its device name and treats the primary screen as the internal display; a
 * null screen never counts as internal.
 */
using System.Windows.Forms;

namespace AppManager
{
    public static class MonitorKeyUtil
    {
        // モニターを見分けるキー（DeviceName、例: \\.\DISPLAY1）
        public static string GetKey(Screen screen)
        {
            return screen.DeviceName;
        }

        // 内蔵ディスプレイ（ハードの明るさを変えられる画面）はメイン画面とみなす
        public static bool IsInternal(Screen screen)
        {
            return screen != null && screen.Primary;
        }
    }
}

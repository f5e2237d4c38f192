/*
 * Plain data for one launcher icon: the tab it sits on, its file, its screen position, and the
 * status and paths it carries.
 */
using System.Drawing;

namespace AppManager
{
    // ランチャの１アイコン分（launcherData.dat に JSON で保存）
    public class IconData
    {
        public int TabIndex { get; set; }
        public string FilePath { get; set; }
        public Point Location { get; set; }
        public string Status { get; set; } = "";      // "EXE", "+", ""
        public string EXE_Path { get; set; } = "";
        public string TargetPath { get; set; } = "";
    }
}

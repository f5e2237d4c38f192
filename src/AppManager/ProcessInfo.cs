/*
 * One saved row of the application list: the window position, size, state and z-order to restore,
 * the executable path and the off-timer options. It is serialized to XML without the icon image,
 * and CopyTo writes every property onto another instance.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace AppManager
{
    // リストの１行分（起動・復元するアプリの情報）
    public class ProcessInfo
    {
        public bool Enable { get; set; }                 // 起動対象
        [XmlIgnore]
        public Image ICON_Image { get; set; }            // 表示用アイコン（保存しない）
        public int ID { get; set; }                      // プロセスID
        public string Name { get; set; } = "";           // プロセスネーム
        public int Xs { get; set; }
        public int Ys { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Zorder { get; set; }                  // 重なり順
        public string FileName { get; set; } = "";       // 実行ファイルのパス
        public bool IsZoomed { get; set; }               // 最大化
        public bool IsIconic { get; set; }               // 最小化
        public bool EnableOffTimer { get; set; }         // オフタイマー
        public bool EnableOffTimerTime { get; set; }     // 時刻指定
        public bool EnableOffTimerTerm { get; set; }     // 経過時間指定（OffTime の時:分が経過時間）
        /// <summary>
        /// Defaults to midnight of the day the instance is built, so an unset entry reads as 00:00.
        /// </summary>
        public DateTime OffTime { get; set; } = DateTime.Today;
        public string IsDragAndDrop { get; set; } = "";  // ドラッグ＆ドロップで登録したファイルのパス

        // 自分の内容を target へ写す（target のオブジェクトはそのまま）
        public void CopyTo(ref ProcessInfo target)
        {
            // A null target gets a new instance through ref, so the caller's variable then points
            // at it; otherwise the existing object is filled in place. The image reference is
            // shared, not cloned.
            if (target == null) target = new ProcessInfo();
            target.Enable = Enable;
            target.ICON_Image = ICON_Image;
            target.ID = ID;
            target.Name = Name;
            target.Xs = Xs;
            target.Ys = Ys;
            target.Width = Width;
            target.Height = Height;
            target.Zorder = Zorder;
            target.FileName = FileName;
            target.IsZoomed = IsZoomed;
            target.IsIconic = IsIconic;
            target.EnableOffTimer = EnableOffTimer;
            target.EnableOffTimerTime = EnableOffTimerTime;
            target.EnableOffTimerTerm = EnableOffTimerTerm;
            target.OffTime = OffTime;
            target.IsDragAndDrop = IsDragAndDrop;
        }
    }
}

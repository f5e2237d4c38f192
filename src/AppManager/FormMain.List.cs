/*
 * Helpers for the list view: process names that detection skips, flags shared across the form,
 * removing enabled entries one at a time before detection runs again, a 16x16 row icon for a file,
 * and setting a window's maximized or minimized state from its list entry before it is moved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace AppManager
{
    // リスト表示（アプリの配置の一覧）の補助
    public partial class FormMain
    {
        // 検出しないプロセス：自分（cbMyProcess の✓で検出する）、エクスプローラー、開発環境
        public string MyProcessName = Process.GetCurrentProcess().ProcessName;
        public string SysProcessName = "explorer";
        public string DevProcessName = "devenv";
        public int MyProcessIDX = -1;

        public bool OffTime_Before_Now_Fix;
        public bool Modal_FLG;
        public int KeepElapsedSec;
        public bool wBoolOffTimer;
        public bool RightClick_MenuFLG;
        public bool ReedError_AppLists;

        /// <summary>
        /// 再検出の前に、起動対象に✓があるアイテムをリストから１つ削除する。
        /// ✓を外したアイテムは削除しない（残しておくので、再検出で✓付きに戻らない）。
        /// 削除した時は false、削除するものが無くなったら true を返す。
        /// </summary>
        private bool EnabledFalse_DontRemove()
        {
            // Scans from the end and removes one entry per call, so the caller repeats until true.
            // Example: [A on, B off, C on] removes C, then A, then returns true and keeps B.
            List<ProcessInfo> list = sys.Parameter.ProcessInfoList;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Enable == true)
                {
                    list.RemoveAt(i);
                    return false;
                }
            }
            return true;
        }

        // リストに表示するアイコン（ファイルが無い時は null）
        public Image GetICON_ByFileName(string fileName)
        {
            // Missing or empty names return null without touching the icon API.
            if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
            {
                return null;
            }
            try
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(fileName))
                {
                    // 行の高さに合わせて 16x16 にする
                    return new Bitmap(icon.ToBitmap(), 16, 16);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 移動する前に、リストの「最大化」「最小化」の✓に合わせてウィンドウの状態を整える。
        /// ✓が無ければ、最大化・最小化されていても元のサイズに戻すので、MoveWindow の位置とサイズになる。
        /// </summary>
        private void PreCheckMaxmized(IntPtr hWnd, string name)
        {
            foreach (ProcessInfo info in sys.Parameter.ProcessInfoList)
            {
                // Only the first enabled entry with a matching name is used; windows whose entries
                // are all disabled are left as they are.
                if (info.Name == name && info.Enable == true)
                {
                    Fix_IsZoomed_or_IsIconic(hWnd, info, false, false, true);
                    return;
                }
            }
        }
    }
}

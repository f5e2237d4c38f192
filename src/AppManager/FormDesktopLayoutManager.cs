/*
 * Lets the user save the desktop icon layout of one monitor, or of every display, as history
 * entries in DesktopLayoutStore, and later restore, rename or delete them. Saving reads all icons
 * and keeps those on each screen. It stores each icon's absolute point and its ratio within that
 * screen's working area, plus the current icon zoom. Restoring maps each ratio onto the current
 * working area of the matching screen, sets the zoom, writes the positions and pulls stray icons
 * back inside the virtual screen. Every store change goes through UpdateStore_UserFunc, and after
 * it the list is rebuilt with the changed entry selected by Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppManager;

namespace AppLauncher_003
{
    // デスクトップアイコンの配置の保存と復元
    public partial class FormDesktopLayoutManager : Form
    {
        /// <summary>
        /// This Id is written into single-monitor entries and used to list them, and
        /// ResolveMonitorId_UserFunc returns it for the target screen.
        /// </summary>
        private readonly string _targetMonitorId;
        private readonly Screen _targetScreen;
        private readonly string _logFilePath;

        // 配置の履歴（DesktopLayoutHistory.xml）
        private readonly DesktopLayoutStore _store;

        public FormDesktopLayoutManager(Form parent, string targetMonitorId, Screen targetScreen, string logFilePath)
        {
            InitializeComponent();

            _targetMonitorId = targetMonitorId;
            _targetScreen = targetScreen;
            _logFilePath = logFilePath;
            _store = new DesktopLayoutStore(_logFilePath);

            // 対象モニターの作業領域の中央に出す
            Rectangle wa = _targetScreen.WorkingArea;
            // Math.Max pins the form to the area's left or top edge when the form is larger than
            // the area. Example: an area at Left 1920 and Width 1920 with a form 860 wide gives
            // Left 1920 + 530 = 2450.
            Location = new Point(
                wa.Left + Math.Max(0, (wa.Width - Width) / 2),
                wa.Top + Math.Max(0, (wa.Height - Height) / 2));
        }

        private void FormDesktopLayoutManager_Load(object sender, EventArgs e)
        {
            labelTarget.Text = "対象：" + MakeDisplayName_UserFunc(_targetScreen);
            // Null means no row is selected on first display.
            RefreshList_UserFunc(null);
        }

        // =========================
        // ボタン
        // =========================

        // このモニターのアイコン配置を新しい履歴として保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This reads icons from every monitor, and ToIconPositions_UserFunc then keeps only
            // those on the target screen.
            List<DesktopIconInterop.DesktopIcon> icons = DesktopIconInterop.GetAllDesktopIcons();

            DesktopLayoutEntry entry = NewEntry_UserFunc();
            entry.MonitorId = _targetMonitorId;
            entry.DeviceName = _targetScreen.DeviceName;
            entry.Icons = ToIconPositions_UserFunc(icons, _targetScreen);
            // On failure the method stops before the display-name map, the list and the status
            // count are touched.
            if (!UpdateStore_UserFunc(() => _store.AddOrInsert(entry))) return;

            // The friendly name is recorded so GetName_UserFunc can show it in the list.
            MonitorIdDisplayMapStore.Upsert(_targetMonitorId, MakeDisplayName_UserFunc(_targetScreen));

            RefreshList_UserFunc(entry.Id);
            labelStatus.Text = "保存しました（アイコン " + entry.Icons.Count + " 個）";
        }

        // 全ディスプレイのアイコン配置を、ディスプレイ毎の層に分けて保存
        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            List<DesktopIconInterop.DesktopIcon> icons = DesktopIconInterop.GetAllDesktopIcons();

            DesktopLayoutEntry entry = NewEntry_UserFunc();
            entry.MonitorId = DesktopLayoutStore.AllDisplaysKey;
            entry.IsAllDisplays = true;

            // Screen.FromPoint returns the nearest screen for a point that lies on none, so every
            // icon lands in exactly one display layer.
            foreach (Screen s in Screen.AllScreens)
            {
                string monitorId = ResolveMonitorId_UserFunc(s);
                entry.Displays.Add(new DesktopLayoutPerDisplay
                {
                    MonitorId = monitorId,
                    DeviceName = s.DeviceName,
                    Icons = ToIconPositions_UserFunc(icons, s)
                });

                // Names are recorded per screen inside this loop, before the store write.
                MonitorIdDisplayMapStore.Upsert(monitorId, MakeDisplayName_UserFunc(s));
            }
            if (!UpdateStore_UserFunc(() => _store.AddOrInsert(entry))) return;

            RefreshList_UserFunc(entry.Id);
            labelStatus.Text = "保存しました（アイコン " + entry.Displays.Sum(d => d.Icons.Count) + " 個）";
        }

        // 履歴ファイルが読めない（壊れている、使用中）時は書き換えず、ステータスに出して false
        private bool UpdateStore_UserFunc(Action update)
        {
            // Any exception from the store call is caught, not only read failures, and it is
            // reported with the same message.
            try
            {
                update();
                return true;
            }
            catch
            {
                labelStatus.Text = "履歴ファイルを読み込めなかったため、保存しませんでした";
                return false;
            }
        }

        // 新しい履歴：名前は保存した日時、今のアイコンの大きさ（間隔）を持つ
        private static DesktopLayoutEntry NewEntry_UserFunc()
        {
            DesktopIconZoomHelper_UserFunc.DesktopIconZoomState zoom = DesktopIconZoomHelper_UserFunc.CaptureCurrentZoom_UserFunc();
            // Only the zoom and a local-time name are filled here; callers add the monitor and
            // icons.
            return new DesktopLayoutEntry
            {
                ZoomViewMode = zoom.ViewMode,
                ZoomSpacingX = zoom.SpacingX,
                ZoomSpacingY = zoom.SpacingY,
                DisplayName = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            };
        }

        // 選んだ履歴の配置に戻す
        private void btnRestore_Click(object sender, EventArgs e)
        {
            DesktopLayoutEntry entry = FindSelectedEntry_UserFunc();
            if (entry == null) return;

            List<DesktopIconInterop.DesktopIcon> targets = new List<DesktopIconInterop.DesktopIcon>();
            if (entry.IsAllDisplays)
            {
                foreach (DesktopLayoutPerDisplay d in entry.Displays)
                {
                    // Each layer goes to the screen found by its Id or device name, and a layer
                    // whose screen is gone gets null and keeps its saved points.
                    targets.AddRange(ToScreenPoints_UserFunc(d.Icons, FindScreen_UserFunc(d.MonitorId, d.DeviceName)));
                }
            }
            else
            {
                targets.AddRange(ToScreenPoints_UserFunc(entry.Icons, _targetScreen));
            }

            // 保存時のアイコンの大きさ（間隔）に戻してから位置を書き込む
            DesktopIconZoomHelper_UserFunc.RestoreZoom_UserFunc(new DesktopIconZoomHelper_UserFunc.DesktopIconZoomState
            {
                ViewMode = entry.ZoomViewMode,
                SpacingX = entry.ZoomSpacingX,
                SpacingY = entry.ZoomSpacingY
            });
            DesktopIconInterop.ApplyIconPositions(targets);

            // 画面の外に出たアイコンを仮想画面の中に戻す
            DesktopIconRecovery.ClampAllIconsIntoVirtualScreen();

            // TouchUsed runs after the icons have moved, so a failure here leaves them moved but
            // shows the store message.
            if (!UpdateStore_UserFunc(() => _store.TouchUsed(entry.Id))) return;
            // The list is ordered by LastUsedAt, so the restored entry moves to the top.
            RefreshList_UserFunc(entry.Id);
            labelStatus.Text = "「" + entry.DisplayName + "」の配置に戻しました";
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            DesktopLayoutEntry entry = FindSelectedEntry_UserFunc();
            if (entry == null) return;

            string name = txtName.Text.Trim();
            // Blank or whitespace-only names are ignored without a message.
            if (name == "") return;

            // 同じ Id の項目は置き換えられる
            entry.DisplayName = name;
            if (!UpdateStore_UserFunc(() => _store.AddOrInsert(entry))) return;

            RefreshList_UserFunc(entry.Id);
            labelStatus.Text = "名前を変更しました";
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DesktopLayoutEntry entry = FindSelectedEntry_UserFunc();
            if (entry == null) return;

            // The local entry object is kept, so its name is still available for the status text
            // after deletion.
            if (!UpdateStore_UserFunc(() => _store.Delete(entry.Id))) return;

            txtName.Text = "";
            RefreshList_UserFunc(null);
            labelStatus.Text = "「" + entry.DisplayName + "」を削除しました";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listViewLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when the selection is cleared; then no entry is found and the name
            // box keeps its text.
            DesktopLayoutEntry entry = FindSelectedEntry_UserFunc();
            if (entry != null) txtName.Text = entry.DisplayName;
        }

        // =========================
        // 一覧
        // =========================

        // このモニターの履歴と全ディスプレイの履歴を、最後に使った順に並べる
        private void RefreshList_UserFunc(string selectId)
        {
            Dictionary<string, string> names = LoadMonitorDisplayNames_UserFunc();

            // Entries for this monitor and all-display entries are merged and sorted with the most
            // recently used first.
            List<DesktopLayoutEntry> entries = _store.GetByMonitor(_targetMonitorId)
                .Concat(_store.GetByMonitor(DesktopLayoutStore.AllDisplaysKey))
                .OrderByDescending(x => x.LastUsedAt)
                .ToList();

            listViewLayouts.BeginUpdate();
            listViewLayouts.Items.Clear();
            foreach (DesktopLayoutEntry entry in entries)
            {
                string target;
                int iconCount;
                if (entry.IsAllDisplays)
                {
                    target = "全ディスプレイ（" + string.Join(" / ", entry.Displays.Select(d => GetName_UserFunc(names, d.MonitorId, d.DeviceName))) + "）";
                    iconCount = entry.Displays.Sum(d => d.Icons.Count);
                }
                else
                {
                    target = GetName_UserFunc(names, entry.MonitorId, entry.DeviceName);
                    iconCount = entry.Icons.Count;
                }

                ListViewItem item = new ListViewItem(entry.DisplayName);
                item.Tag = entry.Id;
                item.SubItems.Add(target);
                item.SubItems.Add(entry.SavedAt.ToString("yyyy/MM/dd HH:mm:ss"));
                item.SubItems.Add(entry.LastUsedAt.ToString("yyyy/MM/dd HH:mm:ss"));
                item.SubItems.Add(iconCount.ToString());
                listViewLayouts.Items.Add(item);

                // Matching by Id keeps the entry just saved, restored or renamed selected, and a
                // null selectId selects nothing.
                if (entry.Id == selectId) item.Selected = true;
            }
            listViewLayouts.EndUpdate();
        }

        private DesktopLayoutEntry FindSelectedEntry_UserFunc()
        {
            if (listViewLayouts.SelectedItems.Count == 0) return null;
            // The Tag holds the entry Id set in RefreshList_UserFunc, and the entry is read again
            // from the store instead of from the row.
            return _store.Find((string)listViewLayouts.SelectedItems[0].Tag);
        }

        // =========================
        // モニター
        // =========================

        // 例: 「ディスプレイ1（メイン） 1920x1080」
        private static string MakeDisplayName_UserFunc(Screen s)
        {
            // FindIndex gives -1 when the screen is no longer listed, which makes no 0, and the
            // device name is used instead. Example: a non-primary second screen at 2560x1440
            // becomes ディスプレイ2 2560x1440.
            int no = Array.FindIndex(Screen.AllScreens, x => x.DeviceName == s.DeviceName) + 1;
            return "ディスプレイ" + (no > 0 ? no.ToString() : s.DeviceName)
                + (s.Primary ? "（メイン）" : "")
                + " " + s.Bounds.Width + "x" + s.Bounds.Height;
        }

        // 対象モニターは渡された Id、他は MonitorPanelManager の Id、無ければ DeviceName
        private string ResolveMonitorId_UserFunc(Screen s)
        {
            // The target screen always maps to the Id passed to the constructor.
            if (s.DeviceName == _targetScreen.DeviceName) return _targetMonitorId;

            try
            {
                MonitorPanelManager mgr = MonitorPanelManager.Instance;
                MonitorPanelManager.MonitorInfo info;
                // A null manager, missing info or an empty Id falls through to the device name, as
                // does any exception.
                if (mgr != null && mgr.TryGetMonitorInfoByScreen(s, out info) && info != null && !string.IsNullOrEmpty(info.MonitorId))
                    return info.MonitorId;
            }
            catch
            {
                // 失敗しても DeviceName で継続
            }

            return s.DeviceName;
        }

        // 今つながっているモニターから Id（無ければ DeviceName）で探す。見つからなければ null
        private Screen FindScreen_UserFunc(string monitorId, string deviceName)
        {
            // The Id is tried against every screen first, and only when none matches is the saved
            // device name tried; both comparisons ignore case.
            return Screen.AllScreens.FirstOrDefault(s => string.Equals(ResolveMonitorId_UserFunc(s), monitorId, StringComparison.OrdinalIgnoreCase))
                ?? Screen.AllScreens.FirstOrDefault(s => string.Equals(s.DeviceName, deviceName, StringComparison.OrdinalIgnoreCase));
        }

        private static string GetName_UserFunc(Dictionary<string, string> names, string monitorId, string deviceName)
        {
            string name;
            // Falls back to the device name when the Id is null, unknown, or mapped to an empty
            // name.
            if (monitorId != null && names.TryGetValue(monitorId, out name) && !string.IsNullOrEmpty(name)) return name;
            return deviceName;
        }

        // MonitorIdDisplayMapStore が保存したモニター名（MonitorId → 表示名）
        private static Dictionary<string, string> LoadMonitorDisplayNames_UserFunc()
        {
            Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // The indexer lets a repeated MonitorId overwrite the earlier name instead of
            // throwing, and keys ignore case.
            foreach (MonitorIdDisplayMapItem item in MonitorIdDisplayMapStore.LoadCore(MonitorIdDisplayMapStore.GetPath()).Items)
                names[item.MonitorId] = item.DisplayName;
            return names;
        }

        // =========================
        // 座標
        // =========================

        // モニター上のアイコンだけを、スクリーン座標と作業領域に対する比率で残す
        private static List<DesktopIconPos> ToIconPositions_UserFunc(List<DesktopIconInterop.DesktopIcon> icons, Screen s)
        {
            Rectangle wa = s.WorkingArea;

            // Example: with a working area at Left 0 and Width 1920, an icon at X 960 gives RelX
            // 0.5. A zero-width area stores NaN, so restore falls back to the absolute point.
            return icons
                .Where(ic => Screen.FromPoint(ic.ScreenPoint).DeviceName == s.DeviceName)
                .Select(ic => new DesktopIconPos
                {
                    X = ic.ScreenPoint.X,
                    Y = ic.ScreenPoint.Y,
                    Name = ic.Name,
                    RelX = wa.Width > 0 ? (ic.ScreenPoint.X - wa.Left) / (float)wa.Width : float.NaN,
                    RelY = wa.Height > 0 ? (ic.ScreenPoint.Y - wa.Top) / (float)wa.Height : float.NaN
                })
                .ToList();
        }

        // 比率があればモニターの今の作業領域に合わせ、無い（またはモニターが無い）時は保存した座標のまま
        private static List<DesktopIconInterop.DesktopIcon> ToScreenPoints_UserFunc(List<DesktopIconPos> icons, Screen s)
        {
            return icons
                .Select(p =>
                {
                    Point pt = new Point(p.X, p.Y);
                    // Example: RelX 0.5 on a working area at Left 1920 and Width 2560 gives X 1920
                    // + 1280 = 3200. With no screen or a NaN ratio, the saved X and Y are used.
                    if (s != null && !float.IsNaN(p.RelX) && !float.IsNaN(p.RelY))
                    {
                        Rectangle wa = s.WorkingArea;
                        pt = new Point(
                            wa.Left + (int)Math.Round(p.RelX * wa.Width),
                            wa.Top + (int)Math.Round(p.RelY * wa.Height));
                    }
                    return new DesktopIconInterop.DesktopIcon { Name = p.Name, ScreenPoint = pt };
                })
                .ToList();
        }
    }
}

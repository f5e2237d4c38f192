/*
 * Rebuilds the list of connected screens and keeps one monitor panel form on each enabled
 * non-primary screen, placed from the profile saved for that screen. Settings are loaded on the
 * first call only. A screen seen for the first time gets a default profile, which is saved at
 * once. Panels for removed or now-primary screens are closed before any panel is shown. Each key
 * gets its panel created once and reused after that, and the panel's ResizeEnd is wired to save
 * the position and size the user chose.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AppManager
{
    public sealed partial class MonitorPanelManager
    {
        // 接続中の画面から _monitors と _panels を作り直す
        private void BuildOrUpdate()
        {
            if (_settings == null) _settings = _store.Load();

            _monitors.Clear();
            foreach (Screen s in Screen.AllScreens)
            {
                _monitors.Add(new MonitorInfo
                {
                    MonitorKey = MonitorKeyUtil.GetKey(s),
                    MonitorId = s.DeviceName,
                    Screen = s
                });
            }

            // 初めての画面は、既定の位置・大きさで MonitorsSettings.xml に加える
            bool added = false;
            foreach (var mi in _monitors)
            {
                // Matching on MonitorKey gives each screen at most one profile, and the First call
                // further down relies on that profile existing.
                if (_settings.Profiles.Any(p => p.MonitorKey == mi.MonitorKey)) continue;
                _settings.Profiles.Add(new MonitorProfile { MonitorKey = mi.MonitorKey });
                added = true;
            }
            if (added) _store.Save(_settings);

            // 外した画面・メイン画面になった画面のパネルを閉じる
            foreach (string key in _panels.Keys.ToList())
            {
                // A panel is kept only if its screen is still connected and not primary. ToList
                // takes a snapshot of the keys, so the loop is unaffected if _panels changes.
                if (!_monitors.Any(m => m.MonitorKey == key && !m.Screen.Primary))
                {
                    ClosePanel(key);
                }
            }

            if (!CanUseExternalMonitorForms_UserFunc()) return;

            // 外部モニターごとに１つ
            foreach (var mi in _monitors)
            {
                if (mi.Screen.Primary) continue;

                var prof = _settings.Profiles.First(p => p.MonitorKey == mi.MonitorKey);
                if (!prof.PanelEnabled)
                {
                    ClosePanelOnly_NoDismissBlack_UserFunc(mi.MonitorKey);
                    continue;
                }

                FormMonitorPanel panel;
                if (!_panels.TryGetValue(mi.MonitorKey, out panel) || panel == null || panel.IsDisposed)
                {
                    panel = new FormMonitorPanel(mi.MonitorKey, mi.Screen);
                    // ユーザーが動かした位置・大きさを保存する
                    panel.ResizeEnd += (s, e) => SavePanelLocation((FormMonitorPanel)s);
                    _panels[mi.MonitorKey] = panel;
                }
                panel.TargetScreen = mi.Screen;

                Rectangle wa = mi.Screen.WorkingArea;
                // Example: a working area starting at (1920, 0) with offsets 10 and 20 and a
                // 400x300 size gives bounds (1930, 20, 400, 300).
                panel.Bounds = new Rectangle(wa.Left + prof.PanelOffsetX, wa.Top + prof.PanelOffsetY, prof.PanelWidth, prof.PanelHeight);
                panel.TopMost = prof.PanelTopMost;

                // 黒い画面が出ている画面・電源の遷移中・×で隠したパネルは表示しない
                if (panel.IsHiddenByX || _powerTransitionInProgress) continue;
                if (FormBlackScreen.IsAnyBlackScreenVisibleOnDevice(mi.Screen.DeviceName)) continue;
                if (!panel.Visible) panel.Show();
            }
        }
    }
}

/*
 * Tracks the connected displays and, for each display key, a small panel form and an optional
 * full-screen black form, held in two dictionaries that share one key space. Start loads the saved
 * per-display profiles, captures the calling thread's synchronization context and subscribes to
 * display-change events, so that BuildOrUpdate reruns on that context whenever the layout changes.
 * Most public entry points route their work through that captured context, or through a
 * caller-supplied control, before touching the dictionaries. A power transition sets flags that
 * suspend automatic rebuilds and hide panels until a settle timer clears them, rebuilds and
 * reapplies visibility. Black forms go away either through the reentrancy-guarded DismissBlack
 * path, which can reveal the panel again, or through a forced close that removes every panel and
 * black form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace AppManager
{
    /// <summary>
    /// Saved panel geometry and flags for one display, matched by MonitorKey; the offsets are
    /// measured from the top-left of the display's working area, which is how SavePanelLocation
    /// writes them, and the field defaults apply to a newly created profile or one whose XML lacks
    /// those elements.
    /// </summary>
    [Serializable]
    public class MonitorProfile
    {
        /// <summary>
        /// Compared with == in SavePanelLocation, so the match is ordinal and case-sensitive.
        /// </summary>
        public string MonitorKey;
        public int PanelOffsetX = 20;
        public int PanelOffsetY = 20;
        public int PanelWidth = 220;
        public int PanelHeight = 120;
        public bool PanelEnabled = true;
        public bool PanelTopMost = true;
    }

    /// <summary>
    /// Root object that MonitorsSettingsStore serializes with XmlSerializer.
    /// </summary>
    [Serializable]
    public class MonitorsSettings
    {
        /// <summary>
        /// Initialized so that new settings, or the empty object returned after a failed load, have
        /// zero profiles rather than a null list.
        /// </summary>
        public List<MonitorProfile> Profiles = new List<MonitorProfile>();
    }

    public sealed partial class MonitorPanelManager : IDisposable
    {
        /// <summary>
        /// Only the first constructed manager becomes Instance, until it is disposed; later instances
        /// are never assigned unless the setter is called directly, so the static close helpers act
        /// on that first one.
        /// </summary>
        private static MonitorPanelManager _instance;
        /// <summary>
        /// Created in the constructor, which also creates the settings file's folder; nothing is
        /// read until Start or a reload calls Load.
        /// </summary>
        private readonly MonitorsSettingsStore _store;
        /// <summary>
        /// Null until Start, ReloadAndRebuild or RebuildAndForceShowPanelByDeviceName_UserFunc
        /// loads it; SavePanelLocation dereferences it without a null check.
        /// </summary>
        private MonitorsSettings _settings;
        /// <summary>
        /// Captured in Start; when it is null, the helpers below run their work on whichever thread
        /// calls them.
        /// </summary>
        private SynchronizationContext _ui;

        /// <summary>
        /// Uses the default case-sensitive string comparer and has no lock; the public helpers
        /// reach it through RunOnUi_UserFunc or the captured context, but Dispose, ClosePanel and
        /// DismissBlack touch it on the calling thread.
        /// </summary>
        private readonly Dictionary<string, FormMonitorPanel> _panels =
            new Dictionary<string, FormMonitorPanel>();

        /// <summary>
        /// Same key space as _panels, so one key addresses both the panel and the black form of a
        /// display.
        /// </summary>
        private readonly Dictionary<string, FormBlackScreen> _blacks =
            new Dictionary<string, FormBlackScreen>();

        /// <summary>
        /// Keys whose DismissBlack call is running, locked on the set itself; its comparer ignores
        /// case, so a nested call with a differently cased key is also turned away.
        /// </summary>
        private readonly HashSet<string> _dismissBlackInProgress =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// While true, display-change events are ignored; the power-transition methods and
        /// SuspendAutoBuild_UserFunc set it, and the settle timer tick and the explicit rebuild
        /// methods clear it. It is volatile because the event handler can read it off the UI
        /// thread.
        /// </summary>
        private volatile bool _suspendAutoBuild;
        /// <summary>
        /// Set by BeginPowerTransition_UserFunc and cleared only in the settle timer's tick; while
        /// set, ApplyPanelVisibilityByBlackState_UserFunc hides every panel on a non-primary
        /// display.
        /// </summary>
        private volatile bool _powerTransitionInProgress;
        /// <summary>
        /// Holds 0 or 1 and is swapped with Interlocked so that a nested
        /// ApplyPanelVisibilityByBlackState_UserFunc call returns at once instead of iterating
        /// again.
        /// </summary>
        private int _applyPanelVisibilityBusy = 0;
        /// <summary>
        /// Created on demand by EndPowerTransition_UserFunc and disposed by
        /// BeginPowerTransition_UserFunc and Dispose; being a WinForms timer, its Tick runs on the
        /// thread that owns the message loop.
        /// </summary>
        private System.Windows.Forms.Timer _resumeSettleTimer;

        /// <summary>
        /// The setter is public, so a caller can replace the instance the static close helpers act
        /// on; the constructor assigns it only when it is still null.
        /// </summary>
        public static MonitorPanelManager Instance
        {
            get => _instance;
            set => _instance = value;
        }

        // 目前顯示器快照（由 BuildOrUpdate 更新）
        private readonly List<MonitorInfo> _monitors = new List<MonitorInfo>();

        /// <summary>
        /// One entry of the display snapshot in _monitors.
        /// </summary>
        public sealed class MonitorInfo
        {
            public string MonitorKey;
            // 建議用穩定ID（裝置路徑/EDID等）。沒有就先用 DeviceName 當 ID。
            public string MonitorId;
            public Screen Screen;
        }

        /// <summary>
        /// Only registers the instance and creates the store; settings are not loaded and no events
        /// are subscribed until Start runs.
        /// </summary>
        public MonitorPanelManager(string settingsFilePath)
        {
            if (Instance == null)
            {
                Instance = this;
            }
            _store = new MonitorsSettingsStore(settingsFilePath);
        }

        /// <summary>
        /// Uses the file MonitorsSettings.xml in the Data folder under AppTool.GetRootFolder().
        /// </summary>
        public MonitorPanelManager()
            : this(AppTool.GetRootFolder() + "\\Data\\MonitorsSettings.xml")
        {
        }

        /// <summary>
        /// Returns false only when the global flag is set; if reading it throws for any reason,
        /// panels and black forms stay allowed.
        /// </summary>
        private static bool CanUseExternalMonitorForms_UserFunc()
        {
            try
            {
                return !GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func;
            }
            catch
            {
                return true;
            }
        }

        // 讓外面（例如 MonitorsConfigForm）可以讀「目前連到什麼螢幕」
        public IReadOnlyList<MonitorInfo> CurrentMonitors => _monitors;

        // 提供給 UI：用 Screen 找到對應 MonitorInfo（含 MonitorId）
        public bool TryGetMonitorInfoByScreen(Screen s, out MonitorInfo info)
        {
            // Set before the null check so that the out value is null on every false return.
            info = null;
            if (s == null) return false;

            // Matches on DeviceName ignoring case against the last snapshot, so this returns false
            // before the first BuildOrUpdate or for a screen that has since been removed.
            info = _monitors.FirstOrDefault(x =>
                x.Screen != null &&
                string.Equals(x.Screen.DeviceName, s.DeviceName, StringComparison.OrdinalIgnoreCase));

            return info != null;
        }

        public bool TryGetPrimaryMonitorInfo(out MonitorInfo info)
        {
            return TryGetMonitorInfoByScreen(Screen.PrimaryScreen, out info);
        }

        /// <summary>
        /// Must run on the UI thread, because the context captured here is where later rebuilds and
        /// panel work get posted; calling it twice adds the display-change handler twice.
        /// </summary>
        public void Start()
        {
            GlobalObject_002.DataPath = AppTool.GetRootFolder() + "\\Data";
            // The data folder is created before the settings load and before the system file path
            // below is built from it.
            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

            _settings = _store.Load();
            // If Start runs on a thread without a synchronization context, _ui stays null and
            // later work runs inline on the calling thread.
            _ui = SynchronizationContext.Current;

            SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;

            GlobalObject_002.SysFileName = GlobalObject_002.DataPath + "\\SystemData_Main.xml";
            GlobalObject_002.Instance.Read_002(GlobalObject_002.SysFileName);

            BuildOrUpdate();
        }

        /// <summary>
        /// Both branches take the same steps, but with a captured context the work is always
        /// posted, even from the UI thread, so it runs after this call returns. The suspend flag is
        /// cleared even during a power transition, and when panels are disabled every panel is
        /// closed without touching black forms and BuildOrUpdate is skipped.
        /// </summary>
        public void ReloadAndRebuild(bool reloadStore = true)
        {
            // 這裡只做 UI 顯示用的 purple 小框，不要碰黑螢幕，因此允許重建
            if (_ui != null)
            {
                _ui.Post(_ =>
                {
                    _suspendAutoBuild = false; // 保險：確保可以重建
                    if (reloadStore) _settings = _store.Load();
                    if (!CanUseExternalMonitorForms_UserFunc())
                    {
                        // Do_not_Use_the_FormMonitorPanel 模式：
                        // 不建立也不顯示其他螢幕的 purple window。
                        foreach (var key in _panels.Keys.ToList())
                        {
                            try
                            {
                                // Closing one panel must not stop the rest, hence the empty catch
                                // per key.
                                ClosePanelOnly_NoDismissBlack_UserFunc(key);
                            }
                            catch
                            {
                            }
                        }
                        return;
                    }

                    BuildOrUpdate();
                }, null);
            }
            else
            {
                _suspendAutoBuild = false;
                if (reloadStore) _settings = _store.Load();

                if (!CanUseExternalMonitorForms_UserFunc())
                {
                    foreach (var key in _panels.Keys.ToList())
                    {
                        try
                        {
                            ClosePanelOnly_NoDismissBlack_UserFunc(key);
                        }
                        catch
                        {
                        }
                    }
                    return;
                }

                BuildOrUpdate();
            }
        }

        /// <summary>
        /// Posts the rebuild rather than running it, because SystemEvents may raise this event on a
        /// thread other than the UI thread; any exception is swallowed so the event source never
        /// sees it.
        /// </summary>
        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            try
            {
                if (_suspendAutoBuild) return;

                if (_ui != null)
                    _ui.Post(_ => BuildOrUpdate(), null);
                else
                    BuildOrUpdate();
            }
            catch { }
        }

        /// <summary>
        /// Runs the action inline when the caller is already on the captured context, and otherwise
        /// posts it and returns before it runs. Exceptions from posted actions are swallowed inside
        /// the posted delegate.
        /// </summary>
        private void RunOnUi_UserFunc(Action action)
        {
            if (action == null) return;
            try
            {
                if (_ui != null)
                {
                    // Compares the current context with the captured one by reference.
                    if (SynchronizationContext.Current == _ui)
                    {
                        action();
                    }
                    else
                    {
                        _ui.Post(_ =>
                        {
                            try { action(); } catch { }
                        }, null);
                    }
                    return;
                }
            }
            catch
            {
            }

            // With no captured context the action runs on the calling thread.
            try { action(); } catch { }
        }

        /// <summary>
        /// Both flags are set at once on the calling thread, before the timer work is marshalled,
        /// so display events arriving in between are already ignored.
        /// </summary>
        public void BeginPowerTransition_UserFunc()
        {
            _powerTransitionInProgress = true;
            _suspendAutoBuild = true;

            RunOnUi_UserFunc(() =>
            {
                try
                {
                    // Stopping and discarding the timer cancels any settle still pending from an
                    // earlier EndPowerTransition_UserFunc call.
                    if (_resumeSettleTimer != null)
                    {
                        _resumeSettleTimer.Stop();
                        _resumeSettleTimer.Dispose();
                        _resumeSettleTimer = null;
                    }
                }
                catch { }
            });
        }

        /// <summary>
        /// The delay is clamped to at least 200 ms, so 50 becomes 200 and the default is 1800. A
        /// repeated call restarts the countdown, so the tick fires delayMs after the last call.
        /// </summary>
        public void EndPowerTransition_UserFunc(int delayMs = 1800)
        {
            if (delayMs < 200) delayMs = 200;

            RunOnUi_UserFunc(() =>
            {
                try
                {
                    if (_resumeSettleTimer == null)
                    {
                        _resumeSettleTimer = new System.Windows.Forms.Timer();
                        // The handler is attached only when the timer is created, so a reused
                        // timer never gets a second Tick handler.
                        _resumeSettleTimer.Tick += (s, e) =>
                        {
                            // Stopping first makes each Start produce a single tick.
                            try { _resumeSettleTimer.Stop(); } catch { }

                            _powerTransitionInProgress = false;
                            _suspendAutoBuild = false;

                            // Flags are cleared before these three calls, so the final visibility
                            // pass no longer hides panels for the power transition.
                            try { FormBlackScreen.ResumeAfterSleepBlockerStop_UserFunc(); } catch { }
                            try { BuildOrUpdate(); } catch { }
                            try { ApplyPanelVisibilityByBlackState_UserFunc(); } catch { }
                        };
                    }

                    _resumeSettleTimer.Stop();
                    _resumeSettleTimer.Interval = delayMs;
                    _resumeSettleTimer.Start();
                }
                catch { }
            });
        }

        /// <summary>
        /// For each panel, in order: skipped when no screen is known; hidden when panels are
        /// disabled, when it is on the primary display, during a power transition, or when a black
        /// form is visible on its device; left alone when hidden by X; otherwise shown, reset to
        /// normal opacity, brought to front if topmost and refreshed. For example, a panel on a
        /// secondary display with no black form shows, while the same panel during a power
        /// transition hides.
        /// </summary>
        public void ApplyPanelVisibilityByBlackState_UserFunc()
        {
            RunOnUi_UserFunc(() =>
            {
                // Exchange returns the previous value, so a value of 1 means another pass is
                // running and this one quits without resetting the flag.
                if (Interlocked.Exchange(ref _applyPanelVisibilityBusy, 1) == 1)
                    return;

                try
                {
                    // 重要：這個函式現在只做「顯示/隱藏」，絕不呼叫 show/close black，
                    // 也不呼叫 BuildOrUpdate / SavePanelLocation / ClosePanel。
                    foreach (var kv in _panels.ToList())
                    {
                        var panel = kv.Value;
                        if (panel == null || panel.IsDisposed) continue;

                        Screen scr = null;
                        try
                        {
                            // Prefers the panel's own target screen and falls back to
                            // Screen.FromControl, which picks the screen holding the largest part
                            // of the form.
                            scr = panel.TargetScreen ?? Screen.FromControl(panel);
                        }
                        catch
                        {
                            scr = null;
                        }

                        if (scr == null) continue;

                        if (!CanUseExternalMonitorForms_UserFunc())
                        {
                            try
                            {
                                if (panel.Visible) panel.Hide();
                            }
                            catch { }
                            continue;
                        }

                        if (scr.Primary)
                        {
                            try
                            {
                                if (panel.Visible) panel.Hide();
                            }
                            catch { }
                            continue;
                        }

                        if (_powerTransitionInProgress)
                        {
                            try
                            {
                                if (panel.Visible) panel.Hide();
                            }
                            catch { }
                            continue;
                        }

                        string devName = "";
                        try { devName = scr.DeviceName ?? ""; } catch { devName = ""; }

                        bool hasBlack = false;
                        try
                        {
                            // An empty device name counts as having no black form, so the panel
                            // can still be shown.
                            hasBlack = !string.IsNullOrEmpty(devName) &&
                                       FormBlackScreen.IsAnyBlackScreenVisibleOnDevice(devName);
                        }
                        catch
                        {
                        }

                        if (hasBlack)
                        {
                            try
                            {
                                if (panel.Visible) panel.Hide();
                            }
                            catch { }
                            continue;
                        }

                        try
                        {
                            // A panel closed by X is neither re-shown nor hidden here.
                            if (panel.IsHiddenByX) continue;

                            if (!panel.Visible) panel.Show();
                            panel.ForceNormalOpacity();
                            if (panel.TopMost) panel.BringToFront();
                            panel.Refresh();
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    // Reset in finally so that a throwing pass does not block every later one.
                    Interlocked.Exchange(ref _applyPanelVisibilityBusy, 0);
                }
            });
        }

        /// <summary>
        /// Only gates display-change events; the explicit rebuild methods clear the flag
        /// themselves.
        /// </summary>
        public void SuspendAutoBuild_UserFunc(bool suspend)
        {
            _suspendAutoBuild = suspend;
        }

        /// <summary>
        /// Stores the panel position relative to its screen's working area: with a working area at
        /// (1920, 0) and the panel at (1940, 30), the offsets become 20 and 30. Nothing is saved
        /// when no profile has the panel's key, since profiles are not created here, and each call
        /// writes the whole settings file.
        /// </summary>
        private void SavePanelLocation(FormMonitorPanel panel)
        {
            if (panel == null || panel.IsDisposed) return;
            if (panel.TargetScreen == null) return;

            string key = panel.MonitorKey;

            var prof = _settings.Profiles.FirstOrDefault(p => p.MonitorKey == key);
            if (prof == null) return;

            var wa = panel.TargetScreen.WorkingArea;
            prof.PanelOffsetX = panel.Left - wa.Left;
            prof.PanelOffsetY = panel.Top - wa.Top;
            prof.PanelWidth = panel.Width;
            prof.PanelHeight = panel.Height;

            _store.Save(_settings);
        }

        public void ShowBlack(string monitorKey)
        {
            if (!CanUseExternalMonitorForms_UserFunc()) return;

            // The key is matched against the one MonitorKeyUtil.GetKey gives for each currently
            // connected screen, so a display that is no longer attached is ignored.
            Screen targetScreen = Screen.AllScreens.FirstOrDefault(s => MonitorKeyUtil.GetKey(s) == monitorKey);
            if (targetScreen == null) return;

            // 主螢幕不放全畫面黑色窗口
            if (targetScreen.Primary) return;

            // A live black form for the key is reused, so repeated calls never stack two forms on
            // one display.
            if (_blacks.TryGetValue(monitorKey, out var exist) && exist != null && !exist.IsDisposed)
            {
                exist.BringToFront();
                return;
            }

            var form = new FormBlackScreen(monitorKey);
            form.DismissRequested += k =>
            {
                DismissBlack(k);
            };
            // Registered before ShowOnScreen so that DismissBlack can find the form if dismissal
            // is requested while it is showing.
            _blacks[monitorKey] = form;

            form.ShowOnScreen(targetScreen);
        }

        /// <summary>
        /// A key that is already being dismissed returns at once, so the nested call raised while
        /// the black form closes does nothing; the key leaves the set in finally, so later
        /// dismissals work again. The dictionary entry is removed even when closing the form
        /// throws.
        /// </summary>
        public void DismissBlack(string monitorKey)
        {
            if (string.IsNullOrEmpty(monitorKey)) return;

            // 關閉黑色窗口會觸發它的 FormClosed → 再次 DismissBlack
            // 這裡必須可重入（防止遞迴 / crash）
            lock (_dismissBlackInProgress)
            {
                if (_dismissBlackInProgress.Contains(monitorKey)) return;
                _dismissBlackInProgress.Add(monitorKey);
            }

            try
            {
                // 先關黑色窗口
                if (_blacks.TryGetValue(monitorKey, out var b))
                {
                    try
                    {
                        if (b != null && !b.IsDisposed)
                        {
                            b.Close();
                            b.Dispose();
                        }
                    }
                    catch { }

                    _blacks.Remove(monitorKey);
                }

                // In the mode without panels the black form is still removed, but no panel is
                // revealed; the finally block still clears the guard.
                if (!CanUseExternalMonitorForms_UserFunc()) return;

                // 再顯示小框
                if (_panels.TryGetValue(monitorKey, out var p))
                {
                    try
                    {
                        // A panel the user closed by X stays hidden even after its black form is
                        // dismissed.
                        if (p != null && !p.IsDisposed && !p.IsHiddenByX)
                        {
                            if (!p.Visible) p.Show();
                            p.ForceShowByBlackDismiss();
                        }
                    }
                    catch { }
                }
            }
            finally
            {
                lock (_dismissBlackInProgress)
                {
                    _dismissBlackInProgress.Remove(monitorKey);
                }
            }
        }

        /// <summary>
        /// The entry is removed even if closing throws, and DismissBlack runs whether or not a
        /// panel existed for the key.
        /// </summary>
        private void ClosePanel(string monitorKey)
        {
            if (_panels.TryGetValue(monitorKey, out var p))
            {
                try
                {
                    if (p != null && !p.IsDisposed)
                    {
                        // Each place this class closes a panel calls AllowCloseOnce right before
                        // Close.
                        p.AllowCloseOnce();
                        p.Close();
                        p.Dispose();
                    }
                }
                catch
                {
                }

                _panels.Remove(monitorKey);
            }

            // 關小框時，這個螢幕如果正在黑畫面，也一起移除自己螢幕的黑畫面
            DismissBlack(monitorKey);
        }

        // 依目前 Screen.AllScreens 找到這個 DeviceName 對應的 MonitorKey
        private string GetMonitorKeyByDeviceName_UserFunc(string deviceName)
        {
            // Returns an empty string rather than null for an empty name and when no match is
            // found, so callers test with IsNullOrEmpty.
            if (string.IsNullOrEmpty(deviceName)) return "";

            try
            {
                var scr = Screen.AllScreens.FirstOrDefault(s =>
                    string.Equals(s.DeviceName ?? "", deviceName, StringComparison.OrdinalIgnoreCase));

                if (scr != null)
                {
                    return MonitorKeyUtil.GetKey(scr);
                }
            }
            catch
            {
            }

            // 保險：顯示器剛插入/剛被系統關掉時，Screen.AllScreens 可能暫時抓不到
            // 這時再用 panel.TargetScreen.DeviceName 找
            try
            {
                foreach (var kv in _panels)
                {
                    var p = kv.Value;
                    if (p == null || p.IsDisposed) continue;

                    string dn = "";
                    try { dn = p.TargetScreen?.DeviceName ?? ""; } catch { dn = ""; }

                    // Example: for a device that has just disappeared from Screen.AllScreens but
                    // still has a panel targeting it, this loop returns that panel's dictionary
                    // key.
                    if (string.Equals(dn, deviceName, StringComparison.OrdinalIgnoreCase))
                    {
                        return kv.Key;
                    }
                }
            }
            catch
            {
            }

            return "";
        }

        // 只把「該螢幕的 purple 小窗」關掉，完全不碰黑色窗口
        // 這是 crash 情境下的安全做法：可以重建，但黑色窗口會保留
        private void ClosePanelOnly_NoDismissBlack_UserFunc(string monitorKey)
        {
            // A key with no panel is a no-op, and the entry is removed even if closing the form
            // throws.
            if (string.IsNullOrEmpty(monitorKey)) return;

            try
            {
                if (_panels.TryGetValue(monitorKey, out var p))
                {
                    try
                    {
                        if (p != null && !p.IsDisposed)
                        {
                            p.AllowCloseOnce();
                            p.Close();
                            p.Dispose();
                        }
                    }
                    catch { }

                    _panels.Remove(monitorKey);
                }
            }
            catch
            {
            }
        }

        public void ClosePanelByDeviceName_UserFunc(string deviceName)
        {
            if (string.IsNullOrEmpty(deviceName)) return;

            // Runs asynchronously when called off the UI thread; a device name that maps to no key
            // is ignored.
            RunOnUi_UserFunc(() =>
            {
                try
                {
                    string keyOld = GetMonitorKeyByDeviceName_UserFunc(deviceName);

                    if (string.IsNullOrEmpty(keyOld))
                    {
                        return;
                    }

                    // X 掉時只關閉「紫色小窗本體」。
                    // 如果這個螢幕目前還有黑色鎖住畫面，絕對不要一起跳離黑畫面。
                    ClosePanelOnly_NoDismissBlack_UserFunc(keyOld);
                }
                catch
                {
                }
            });
        }

        public void RebuildAndForceShowPanelByDeviceName_UserFunc(string deviceName)
        {
            if (string.IsNullOrEmpty(deviceName)) return;
            // The disabled check happens before marshalling, so in that mode nothing is rebuilt or
            // shown.
            if (!CanUseExternalMonitorForms_UserFunc()) return;

            RunOnUi_UserFunc(() =>
            {
                try
                {
                    _suspendAutoBuild = false;
                    // Settings are loaded only if they never were, so unsaved in-memory profile
                    // changes are kept.
                    if (_settings == null) _settings = _store.Load();

                    BuildOrUpdate();

                    FormMonitorPanel p = null;

                    try
                    {
                        string key = GetMonitorKeyByDeviceName_UserFunc(deviceName);
                        if (!string.IsNullOrEmpty(key))
                        {
                            _panels.TryGetValue(key, out p);
                        }
                    }
                    catch
                    {
                    }

                    // When the key lookup fails, falls back to a panel whose target screen has the
                    // same device name, ignoring case.
                    if (p == null || p.IsDisposed)
                    {
                        try
                        {
                            p = _panels.Values.FirstOrDefault(x =>
                                x != null && !x.IsDisposed &&
                                x.TargetScreen != null &&
                                string.Equals(x.TargetScreen.DeviceName ?? "", deviceName, StringComparison.OrdinalIgnoreCase));
                        }
                        catch
                        {
                        }
                    }

                    // Visibility rules such as the primary-display and X-hidden checks are not
                    // applied on this path.
                    if (p != null && !p.IsDisposed)
                    {
                        try
                        {
                            p.ForceShowByBlackDismiss();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Runs on the calling thread without marshalling. Black forms are dismissed before panels
        /// close, so ClosePanel's own DismissBlack call then finds no black form for the key.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_resumeSettleTimer != null)
                {
                    _resumeSettleTimer.Stop();
                    _resumeSettleTimer.Dispose();
                    _resumeSettleTimer = null;
                }
            }
            catch { }

            // Unsubscribing is needed because SystemEvents is static and would otherwise keep this
            // instance reachable and keep delivering events to it.
            try { SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged; }
            catch { }

            foreach (var key in _blacks.Keys.ToList())
            {
                DismissBlack(key);
            }

            foreach (var key in _panels.Keys.ToList())
            {
                ClosePanel(key);
            }

            _panels.Clear();
            _blacks.Clear();

            // The static close helpers must not reach, and re-subscribe, a disposed manager.
            if (Instance == this) Instance = null;
        }

        /// <summary>
        /// Does nothing when no instance is registered, and swallows any exception from the close.
        /// </summary>
        public static void CloseAllFormMonitorPanels_UserFunc(Control uiInvoker = null)
        {
            try
            {
                Instance?.CloseAllFormMonitorPanels_UserFunc_Impl(uiInvoker);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes panels only, leaving every black form open; does nothing when no instance is
        /// registered.
        /// </summary>
        public static void CloseAllPanelsOnly_UserFunc(Control uiInvoker = null)
        {
            try
            {
                Instance?.CloseAllPanelsOnly_UserFunc_Impl(uiInvoker);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatch order: the given control's thread when the control is live and has a handle
        /// (posted with BeginInvoke when needed), then the captured context, then the calling
        /// thread. A control without a handle falls through to the next option instead of being
        /// used.
        /// </summary>
        public void CloseAllPanelsOnly_UserFunc_Impl(Control uiInvoker = null)
        {
            if (uiInvoker != null)
            {
                try
                {
                    if (!uiInvoker.IsDisposed && uiInvoker.IsHandleCreated)
                    {
                        if (uiInvoker.InvokeRequired)
                        {
                            uiInvoker.BeginInvoke((Action)(() =>
                            {
                                CloseAllPanelsOnly_ImplCore_UserFunc();
                            }));
                            return;
                        }

                        CloseAllPanelsOnly_ImplCore_UserFunc();
                        return;
                    }
                }
                catch
                {
                    // 控制項狀態不確定時再讓目前執行緒直接收尾；不要碰黑畫面表單。
                }
            }

            if (_ui != null)
            {
                try
                {
                    if (SynchronizationContext.Current == _ui)
                    {
                        CloseAllPanelsOnly_ImplCore_UserFunc();
                        return;
                    }

                    _ui.Post(_ =>
                    {
                        CloseAllPanelsOnly_ImplCore_UserFunc();
                    }, null);
                    return;
                }
                catch
                {
                    // UI queue 失效時仍執行一次目前執行緒的收尾。
                }
            }

            try
            {
                CloseAllPanelsOnly_ImplCore_UserFunc();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same dispatch order as CloseAllPanelsOnly_UserFunc_Impl, but the work it dispatches also
        /// force-closes every black form.
        /// </summary>
        public void CloseAllFormMonitorPanels_UserFunc_Impl(Control uiInvoker = null)
        {
            if (uiInvoker != null)
            {
                try
                {
                    if (!uiInvoker.IsDisposed && uiInvoker.IsHandleCreated)
                    {
                        if (uiInvoker.InvokeRequired)
                        {
                            uiInvoker.BeginInvoke((Action)(() =>
                            {
                                CloseAllFormMonitorPanels_ImplCore_UserFunc();
                            }));
                            return;
                        }

                        CloseAllFormMonitorPanels_ImplCore_UserFunc();
                        return;
                    }
                }
                catch
                {
                    // 控制項狀態不確定時再讓目前執行緒直接收尾，避免某個表單卡住就不處理。
                }
            }

            if (_ui != null)
            {
                try
                {
                    if (SynchronizationContext.Current == _ui)
                    {
                        CloseAllFormMonitorPanels_ImplCore_UserFunc();
                        return;
                    }

                    _ui.Post(_ =>
                    {
                        CloseAllFormMonitorPanels_ImplCore_UserFunc();
                    }, null);
                    return;
                }
                catch
                {
                    // UI queue 失效時仍嘗試在任何執行緒收尾。
                }
            }

            try
            {
                CloseAllFormMonitorPanels_ImplCore_UserFunc();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Detaching at entry keeps display events raised while panels close from triggering a
        /// rebuild. The finally block detaches again and then reattaches, so a handler attached
        /// once or twice before ends up attached once.
        /// </summary>
        private void CloseAllPanelsOnly_ImplCore_UserFunc()
        {
            try { SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged; } catch { }

            try
            {
                // Keys are copied first because entries are removed while looping.
                var keys = new List<string>(_panels.Keys);
                foreach (var key in keys)
                {
                    try
                    {
                        if (_panels.TryGetValue(key, out var p) && p != null && !p.IsDisposed)
                        {
                            p.AllowCloseOnce();
                            p.Close();
                            p.Dispose();
                        }
                    }
                    catch { }

                    try { _panels.Remove(key); } catch { }
                }
            }
            catch
            {
            }
            finally
            {
                // 重要：只刪掉所有螢幕的 purple win8，不要碰任何 black win8。
                // 消滅螢幕數量也會呼叫這個，因此黑色鎖螢幕窗要完全保留。
                try { SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged; } catch { }
                try { SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged; } catch { }
            }
        }

        /// <summary>
        /// Closes every panel, then every black form, removing each entry even when its close
        /// throws; black forms are closed directly rather than through DismissBlack, so no panel is
        /// shown again afterwards. The handler is detached and reattached the same way as in
        /// CloseAllPanelsOnly_ImplCore_UserFunc.
        /// </summary>
        private void CloseAllFormMonitorPanels_ImplCore_UserFunc()
        {
            try { SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged; } catch { }

            try
            {
                // 1. 所有螢幕的紫色小螢幕 win8 永遠一起消滅。
                try
                {
                    var panelKeys = new List<string>(_panels.Keys);
                    foreach (var key in panelKeys)
                    {
                        try
                        {
                            if (_panels.TryGetValue(key, out var p) && p != null && !p.IsDisposed)
                            {
                                p.AllowCloseOnce();
                                p.Close();
                                p.Dispose();
                            }
                        }
                        catch { }

                        try { _panels.Remove(key); } catch { }
                    }
                }
                catch { }

                // 2. 所有螢幕的黑色鎖螢幕 win8 也一併消滅。
                // 注意：這裡不呼叫 DismissBlack，因為那是「正常解鎖條件」；
                // X N 螢幕 是強制清理，避免沒有 X 的螢幕殘留黑色視窗導致無法恢復。
                try
                {
                    var blackKeys = new List<string>(_blacks.Keys);
                    foreach (var key in blackKeys)
                    {
                        try
                        {
                            if (_blacks.TryGetValue(key, out var b) && b != null && !b.IsDisposed)
                            {
                                // TopMost is cleared before the black form is closed and disposed.
                                try { b.TopMost = false; } catch { }
                                b.Close();
                                b.Dispose();
                            }
                        }
                        catch { }

                        try { _blacks.Remove(key); } catch { }
                    }
                }
                catch { }
            }
            catch
            {
            }
            finally
            {
                try { SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged; } catch { }
                try { SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged; } catch { }
            }
        }
    }
}

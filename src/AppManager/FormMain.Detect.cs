using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Media;
namespace AppManager
{
    public partial class FormMain : Form
    {
        public void Zorder_Fix_002()
        {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                if ((bool)dataGridView[Enable.Index, i].Value == true)
                {
                    string SerchProcessName = (string)dataGridView[ProcessName.Index, i].Value;
                    try
                    {
                        if (cbMyProcess.Checked == true && SerchProcessName == MyProcessName) MyProcessIDX = i;
                        Process[] processlist = Process.GetProcessesByName(SerchProcessName);
                        if (processlist.Length >= 1)
                        {
                            foreach (Process p in processlist)
                            {
                                if (p.MainWindowHandle != IntPtr.Zero)
                                {
                                    IntPtr Fixhwds = p.MainWindowHandle;
                                    if (Fixhwds != IntPtr.Zero)
                                    {
                                        SetWindowPos(Fixhwds, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                        SetWindowPos(Fixhwds, HWND_TOP, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                        SetForegroundWindow(Fixhwds);
                                    }
                                }
                            }
                        }
                    }catch(Exception error)
                    {
                        Console.Beep();
                        FixErrorColor(i);
                    }
                }
            }
        }
        public RECT GetNomalSizeRect(string SearchProcessName)
        {
            //アプリを起動しているかチェック。起動していればそのアプリのプロセスを返す。
            Process[] processes = Process.GetProcesses();
            int pCountA = processes.Length;
            for (int iA = 0; iA < pCountA; iA++)
            {
                Process process = processes[iA];
                string pnameA = process.ProcessName;
                if (cbMyProcess.Checked == false && pnameA == MyProcessName) continue;
                else if (pnameA != SysProcessName && pnameA != DevProcessName && SearchProcessName == pnameA)
                {
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        RECT rc;
                        GetWindowRect(hwnd, out rc);
#if DEBUG
                        Console.WriteLine("----→" + pnameA + "【" + rc.left + "】【" + rc.top + "】" + "【" + rc.right + "】【" + rc.bottom + "】" + "--------hwnd=" + hwnd);
#endif
                        if (cbAdvancedSearch.Checked == true && process.MainWindowTitle.Length != 0 && (rc.left == 0 || rc.right == 0 || rc.top == 0 || rc.bottom == 0) && processes[iA].ProcessName == SysProcessName) continue;
                        if (cbAdvancedSearch.Checked == false && (rc.left == 0 || rc.left == rc.right || rc.top == rc.bottom)) continue;
                        else
                        {
                            bool IsZoomedFullScreen = IsZoomed(hwnd) > 0;
                            bool IsIconicMinimized = IsIconic(hwnd) > 0;
                            return rc;
                        }
                    }
                }
                else continue;
            }
            RECT tmpOffScreen = new RECT { left = -100, top = -100, right = 100, bottom = 100 }; //OFFSCREENのはず
            return (tmpOffScreen);
        }
        private void CheckProcess()
        {
            btnRefresh.Text = "更新中";     //念のためにテキストも更新
            btnRefresh.Enabled = false;     //使用中のボタンは操作されないように無効化する
            bool boolALL_Update = true;
            bool boolZorder_Update = true;
            bool boolPosition_Update = true;
            #region リスト表示前に、情報更新ポップアップ表示
            using (ClickOption_ListUpdate form2 = new ClickOption_ListUpdate())
            {
                form2.TopMost = true;
                form2.boolAdvancedSearch_FLG = cbAdvancedSearch.Checked ;
                //開く
                if (form2.ShowDialog() == DialogResult.OK)
                {
                    boolALL_Update = form2.boolALL_Update;
                    boolZorder_Update = form2.boolZorder_Update;
                    boolPosition_Update = form2.boolPosition_Update;
                    bool boolAdvancedSearch_FLG = form2.boolAdvancedSearch_FLG;
                    cbAdvancedSearch.Checked = form2.boolAdvancedSearch_FLG;
                    //一時的に非表示にする
                    form2.Visible = false;
                }
                else          //キャンセル押下は
                {
                    form2.Visible = false;
                    // キャンセルされたときの処理
                    btnRefresh.Text = "リスト 更新";     //念のためにテキストも更新
                    btnRefresh.Enabled = true;
                    return;
                }
            }
            #endregion
            #region 最新状態をリストに更新 
            if (boolZorder_Update == false && boolPosition_Update == false)
            {
                btnRefresh.Text = "リスト 更新";     //念のためにテキストも更新
                btnRefresh.Enabled = true;
                return;
            }
            #endregion
            //アプリを起動しているかチェック。起動していればそのアプリのプロセスを返す。
            Process[] processes = Process.GetProcesses();
            int pCount = processes.Length;
            while (!EnabledFalse_DontRemove()) { }
            for (int i = 0; i < pCount; i++)
            {
                Process process = processes[i];
                string pname = process.ProcessName;
                if (cbMyProcess.Checked == false && pname == MyProcessName) continue;
                if (pname == SysProcessName || pname == DevProcessName) continue;
                {
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        ShowWindow(hwnd, SW_RESTORE);
                        ShowWindow(hwnd, SW_SHOWNORMAL);
                        RECT sc;
                        GetWindowRect(hwnd, out sc);
                        if (cbAdvancedSearch.Checked == true && processes[i].MainWindowTitle.Length != 0 && (sc.left == 0 || sc.right == 0 || sc.top == 0 || sc.bottom == 0) && processes[i].ProcessName == SysProcessName) continue;
                        if (cbAdvancedSearch.Checked == false && (sc.left == 0 || sc.left == sc.right || sc.top == sc.bottom)) continue;
                        bool chkposi = true;
                        int Zorderwidth;
                        if (GetWindowZOrder(hwnd, out Zorderwidth) == true)
                        {
                            WINDOWINFO windowInfo = new WINDOWINFO();
                            GetWindowInfo(hwnd, ref windowInfo);
                            bool IsZoomedFullScreen = IsZoomed(hwnd) > 0;
                            bool IsIconicMinimized = IsIconic(hwnd) > 0;
                            try
                            {
                                process.Refresh();
                                int Width = (sc.right - sc.left);
                                int Height = (sc.bottom - sc.top);
                                ProcessInfo info = new ProcessInfo();
                                info.Enable = true;
                                info.ICON_Image = GetICON_ByFileName(process.MainModule.FileName);
                                info.ID = process.Id;
                                info.Name = pname;
                                if (chkposi == true)
                                {
                                    info.Xs = sc.left;
                                    info.Ys = sc.top;
                                    info.Width = Width;
                                    info.Height = Height;
                                }
                                else
                                {
                                    info.Xs = sc.left;
                                    info.Ys = sc.top;
                                    info.Width = Width;
                                    info.Height = Height;
                                }
                                info.Zorder = Zorderwidth;
                                info.FileName = process.MainModule.FileName;
                                info.IsZoomed = IsZoomedFullScreen;
                                info.IsIconic = IsIconicMinimized;
                                info.EnableOffTimer = false;
                                info.IsDragAndDrop = "";
                                if (sys.IsExist(info.Name) == false)
                                    sys.Parameter.ProcessInfoList.Add(info);

                            }catch (Exception error)
                            {
                                Console.WriteLine(error.ToString());
                                btnRefresh.Text = "リスト 更新";
                                Console.Beep();
                                continue;
                            }
                        }
                    }
                }
            }
            if (boolZorder_Update == true) sys.Parameter.SortProcessList();
            DispList_002(boolALL_Update, boolZorder_Update, boolPosition_Update);
            if (boolZorder_Update == true)
            {
                Zorder_Fix_002();
                sys.Parameter.SortProcessList();   //リスト表示
            }
            btnRefresh.Text = "リスト 更新";
            btnRefresh.Enabled = true;
        }
        public void CheckProcess_ForTopMost_002(IntPtr hWnd)
        {
            btnRefresh.Text = "更新中";     //念のためにテキストも更新
            btnRefresh.Enabled = false;     //使用中のボタンは操作されないように無効化する
            bool boolALL_Update = true;
            bool boolZorder_Update = true;
            bool boolPosition_Update = true;
            #region リスト表示前に、情報更新ポップアップ表示
            using (ClickOption_ListUpdate form2 = new ClickOption_ListUpdate())
            {
                form2.TopMost = true;
                form2.boolAdvancedSearch_FLG = cbAdvancedSearch.Checked;
                //開く
                if (form2.ShowDialog() == DialogResult.OK)
                {
                    boolALL_Update = form2.boolALL_Update;
                    boolZorder_Update = form2.boolZorder_Update;
                    boolPosition_Update = form2.boolPosition_Update;
                    bool boolAdvancedSearch_FLG = form2.boolAdvancedSearch_FLG;
                    cbAdvancedSearch.Checked = form2.boolAdvancedSearch_FLG;
                    //一時的に非表示にする
                    form2.Visible = false;
                }
                else          //キャンセル押下は
                {
                    form2.Visible = false;
                    // キャンセルされたときの処理
                    btnRefresh.Text = "リスト 更新";     //念のためにテキストも更新
                    btnRefresh.Enabled = true;
                    return;
                }
            }
            #endregion
            #region 最新状態をリストに更新 
            if (boolZorder_Update == false && boolPosition_Update == false)
            {
                btnRefresh.Text = "リスト 更新";     //念のためにテキストも更新
                btnRefresh.Enabled = true;
                return;
            }
            #endregion
            //アプリを起動しているかチェック。起動していればそのアプリのプロセスを返す。
            Process[] processes = Process.GetProcesses();
            int pCount = processes.Length;
            while (!EnabledFalse_DontRemove()) { }
            for (int i = 0; i < pCount; i++)
            {
                Process process = processes[i];
                string pname = process.ProcessName;
                if (cbMyProcess.Checked == false && pname == MyProcessName) continue;
                if (pname == SysProcessName || pname == DevProcessName) continue;
                {
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        ShowWindow(hwnd, SW_RESTORE);
                        ShowWindow(hwnd, SW_SHOWNORMAL);
                        RECT sc;
                        GetWindowRect(hwnd, out sc);
                        if (cbAdvancedSearch.Checked == true && processes[i].MainWindowTitle.Length != 0 && (sc.left == 0 || sc.right == 0 || sc.top == 0 || sc.bottom == 0) && processes[i].ProcessName == SysProcessName) continue;
                        if (cbAdvancedSearch.Checked == false && (sc.left == 0 || sc.left == sc.right || sc.top == sc.bottom)) continue;
                        bool chkposi = true;
                        int Zorderwidth;
                        if (GetWindowZOrder(hwnd, out Zorderwidth) == true)
                        {
                            WINDOWINFO windowInfo = new WINDOWINFO();
                            GetWindowInfo(hwnd, ref windowInfo);
                            bool IsZoomedFullScreen = IsZoomed(hwnd) > 0;
                            bool IsIconicMinimized = IsIconic(hwnd) > 0;
                            try
                            {
                                process.Refresh();
                                int Width = (sc.right - sc.left);
                                int Height = (sc.bottom - sc.top);
                                if (hwnd != IntPtr.Zero && hwnd == hWnd)
                                {
                                    ProcessInfo info = new ProcessInfo();
                                    info.Enable = true;
                                    info.ICON_Image = GetICON_ByFileName(process.MainModule.FileName);
                                    info.ID = process.Id;
                                    info.Name = pname;
                                    if (chkposi == true)
                                    {
                                        info.Xs = sc.left;
                                        info.Ys = sc.top;
                                        info.Width = Width;
                                        info.Height = Height;
                                    }
                                    else
                                    {
                                        info.Xs = sc.left;
                                        info.Ys = sc.top;
                                        info.Width = Width;
                                        info.Height = Height;
                                    }
                                    info.Zorder = Zorderwidth;
                                    info.FileName = process.MainModule.FileName;
                                    info.IsZoomed = IsZoomedFullScreen;
                                    info.IsIconic = IsIconicMinimized;
                                    info.EnableOffTimer = false;
                                    info.IsDragAndDrop = "";
                                    if (sys.IsExist(info.Name) == false)
                                        sys.Parameter.ProcessInfoList.Add(info);
                                }
                            }
                            catch (Exception error)
                            {
                                Console.WriteLine(error.ToString());
                                btnRefresh.Text = "リスト 更新";
                                Console.Beep();
                                continue;
                            }
                        }
                    }
                }
            }
            if (boolZorder_Update == true) sys.Parameter.SortProcessList();
            DispList_002(boolALL_Update, boolZorder_Update, boolPosition_Update);
            if (boolZorder_Update == true)
            {
                Zorder_Fix_002();
                sys.Parameter.SortProcessList();   //リスト表示
            }
            btnRefresh.Text = "リスト 更新";
            btnRefresh.Enabled = true;
        }
        private void dataGridView_Rows_Clear_And_ColumnsSet()
        {
            #region DataGridView列定義
            dataGridView.Rows.Clear();
            if (dataGridView.Columns.Count == 0)
            {
                DataGridViewColumn Column = new DataGridViewColumn();
                Column.Name = "Enable";
                Column.HeaderText = "起動対象";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "ICON_Image";
                Column.HeaderText = "アイコン";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "ID";
                Column.HeaderText = "ID";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "ProcessName";
                Column.HeaderText = "ProcessName";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Xs";
                Column.HeaderText = "Left";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Ys";
                Column.HeaderText = "TOP";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Width";
                Column.HeaderText = "Width";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Height";
                Column.HeaderText = "Height";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Zoomed";
                Column.HeaderText = "最大化";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "Iconic";
                Column.HeaderText = "最小化";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "OffTimer";
                Column.HeaderText = "OffTimer";
                dataGridView.Columns.Add(Column);
                Column = new DataGridViewColumn();
                Column.Name = "DragAndDrop";
                Column.HeaderText = "パスから起動";
                dataGridView.Columns.Add(Column);
            }
            dataGridView.AllowUserToAddRows = false;//行追加
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//行の全セットを選択可能状態にする。
            dataGridView.MultiSelect = false;//複数行の同時選択
            dataGridView.BackColor = Color.White;//通常時の背景色。
            dataGridView.ForeColor = Color.Black;//通常時の前景色。（文字の色）
            #endregion
        }
        public List<string> Get_PosiZorder_from_dataGrid(string SearchProcessName)
        {
            #region リストの個数だけループ
            for (int i = sys.Parameter.ProcessInfoList.Count, idx = 0; idx < i; idx++)
            {
                ProcessInfo process = sys.Parameter.ProcessInfoList[idx];
                List<string> placement = new List<string>();
                if (SearchProcessName == process.Name)
                {
                    placement.Add(string.Format("{0}", process.Xs));
                    placement.Add(string.Format("{0}", process.Ys));
                    placement.Add(string.Format("{0}", process.Width));
                    placement.Add(string.Format("{0}", process.Height));
                    placement.Add(string.Format("{0}", process.Zorder));
                    placement.Add(string.Format("{0}", process.IsZoomed));
                    placement.Add(string.Format("{0}", process.IsIconic));
                    if (process.IsZoomed == true || process.IsIconic == true)
                    {
                        return (null);
                    }
                    else
                    {
                        return (placement);

                    }
                }
            }
            #endregion
            return (null);
        }
        public ProcessInfo Get_Info_For_MyPosition(ProcessInfo KeepInfo, string myProcessName)
        {
            #region アプリを起動しているかチェック。起動していればそのアプリのプロセスを返す。
            Process[] processes = Process.GetProcesses();
            int pCount = processes.Length;
            for (int i = 0; i < pCount; i++)
            {
                Process process = processes[i];
                string pname = process.ProcessName;
                if (cbMyProcess.Checked == false && pname == MyProcessName) continue;
                else if (pname != SysProcessName && pname != DevProcessName && myProcessName == pname)
                {
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        ShowWindow(hwnd, SW_SHOWNORMAL);
                        RECT rc;
                        GetWindowRect(hwnd, out rc);
                        if (cbAdvancedSearch.Checked == true && processes[i].MainWindowTitle.Length != 0 && (rc.left == 0 || rc.right == 0 || rc.top == 0 || rc.bottom == 0) && processes[i].ProcessName == SysProcessName) continue;
                        if (cbAdvancedSearch.Checked == false && (rc.left == 0 || rc.left == rc.right || rc.top == rc.bottom)) continue;
                        int Zorderwidth;
                        if (GetWindowZOrder(hwnd, out Zorderwidth) == true)
                        {
                            WINDOWINFO windowInfo = new WINDOWINFO();
                            GetWindowInfo(hwnd, ref windowInfo);
                            bool IsZoomedFullScreen = IsZoomed(hwnd) > 0;
                            bool IsIconicMinimized = IsIconic(hwnd) > 0;
                            try
                            {
                                process.Refresh();
                                int Width = (rc.right - rc.left);
                                int Height = (rc.bottom - rc.top);
                                return new ProcessInfo
                                {
                                    Enable = true,
                                    ICON_Image = GetICON_ByFileName(process.MainModule.FileName),
                                    ID = process.Id,
                                    Name = pname,
                                    Xs = rc.left,
                                    Ys = rc.top,
                                    Width = Width,
                                    Height = Height,
                                    Zorder = KeepInfo.Zorder,
                                    FileName = process.MainModule.FileName,
                                    IsZoomed = KeepInfo.IsZoomed,
                                    IsIconic = KeepInfo.IsIconic,
                                    EnableOffTimer = KeepInfo.EnableOffTimer,
                                    IsDragAndDrop = KeepInfo.IsDragAndDrop
                                };
                            }catch (Exception error)
                            {
                                Console.Beep();
                                continue;
                            }
                        }
                    }
                }
            }
            #endregion
            return (null);
        }
        [Obsolete]
        private void GetMyPosition(int rowindex)
        {
            if (dataGridView.SelectedRows.Count != 1) return;
            try
            {
                ProcessInfo getinfo = sys.Parameter.ProcessInfoList[rowindex];
                if (Process.GetProcessesByName(getinfo.Name).Length == 0)
                {
                    Process p = Process.Start(getinfo.FileName);
                    // 起動直後はウィンドウがまだ無いので、入力待ちになるまで待つ（コンソール等は例外になるので無視）
                    try { p?.WaitForInputIdle(); } catch (Exception) { }
                    if (p != null && p.MainWindowHandle != IntPtr.Zero)
                    {
                        IntPtr hwnds = p.MainWindowHandle;
                        if (hwnds != IntPtr.Zero)
                        {
                            ShowWindow(hwnds, SW_SHOWNORMAL);
                            ShowWindow(hwnds, SW_RESTORE);//こいつをもう一度入れると、不具合が解消されるよ
                            SetWindowPos(hwnds, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                            SetForegroundWindow(hwnds);
                        }
                    }
                }
                else
                {
                    foreach (Process process in Process.GetProcessesByName(getinfo.Name))
                    {
                        if (process.MainWindowHandle != IntPtr.Zero)
                        {
                            IntPtr hwnds = process.MainWindowHandle;
                            if (hwnds != IntPtr.Zero)
                            {
                                ShowWindow(hwnds, SW_SHOWNORMAL);
                                ShowWindow(hwnds, SW_RESTORE);//こいつをもう一度入れると、不具合が解消されるよ
                                SetWindowPos(hwnds, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                SetForegroundWindow(hwnds);
                            }
                        }
                    }
                }
                string text = "アプリの位置とサイズの調整が終わったら、\n" + "リスト内の情報を更新するので「はい」を押してください。\n" + "\n" + "「いいえ」を押すと元のサイズに戻します\n" + "\n" + "プロセスネーム　【 " + getinfo.Name + " 】\n";
                const string CAPTION = "位置とサイズの設定";
                DialogResult rt = DialogResult.Cancel;
#pragma warning disable CA2000 // オブジェクトを破棄できませんでした
                using (CustomDialogBox form = new CustomDialogBox(getinfo, text, CAPTION))
#pragma warning restore CA2000 // オブジェクトを破棄できませんでした
                {
                    this.Visible = false;
                    rt = form.ShowDialog();
                    if (rt == DialogResult.Yes)
                    {
                        ProcessInfo NewSetiinfo = Get_Info_For_MyPosition(getinfo, getinfo.Name);
                        if (NewSetiinfo != null)
                        {
                            dataGridView[4, rowindex].Value = NewSetiinfo.Xs.ToString();
                            dataGridView[5, rowindex].Value = NewSetiinfo.Ys.ToString();
                            dataGridView[6, rowindex].Value = NewSetiinfo.Width.ToString();
                            dataGridView[7, rowindex].Value = NewSetiinfo.Height.ToString();
                            #region リストを再描画
                            dataGridView.Refresh();
                            #endregion リストを再描画
                            getinfo.CopyTo(ref NewSetiinfo);
                            #region 修正した位置にすぐに移動する                            
                            foreach (Process process in Process.GetProcessesByName(getinfo.Name))
                            {
                                IntPtr hwnds = process.MainWindowHandle;
                                if (hwnds != IntPtr.Zero)
                                {
                                    ShowWindow(hwnds, SW_SHOWNORMAL);
                                    SetWindowPos(hwnds, HWND_NOTOPMOST, NewSetiinfo.Xs, NewSetiinfo.Ys, NewSetiinfo.Width, NewSetiinfo.Height, SWP_NOSIZE | SWP_NOMOVE);
                                }
                            }
                            #endregion 修正した位置にすぐに移動する
                            #region ベルを鳴らす                            
                            ConfirmStatusFrame conF = new ConfirmStatusFrame();
                            conF.DoFade("位置とサイズ情報を更新しました");
                            conF.Dispose();
                            #endregion ベルを鳴らす
                        }
                        this.Visible = true;
                    }
                    else if (rt == DialogResult.No)
                    {
                        {
                            ConfirmStatusFrame conF = new ConfirmStatusFrame();
                            conF.DoFade("位置とサイズ情報は変更しません");
                            conF.Dispose();
                        }
                        HWND_NOTOPMOST_Fix();
                        this.Visible = true;
                    }
                    else if (rt == DialogResult.Cancel)
                    {
                        HWND_NOTOPMOST_Fix();
                        this.Visible = true;
                        return;
                    }
                }
            }catch(Exception error)
            {
                Console.Beep();
                this.Visible = true;    // 隠したままにしない
            }
        }
        public bool EnabledTrue_Add(string myProcessName)
        {
            if (dataGridView.RowCount == 0) return (true);
            bool AnyHit = false;
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                if (myProcessName == (string)dataGridView[3, i].Value)
                {
                    if ((bool)dataGridView[0, i].Value == true)
                    {
                        return (true);
                    }
                    else
                    {
                        AnyHit = true;
                    }
                }
            }
            if (AnyHit == false)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        private void DispList_002(bool boolALL_Update, bool boolZorder_Update, bool boolPosition_Update)
        {
            #region 位置とサイズだけ更新
            if (boolZorder_Update == false && boolPosition_Update == true)
            {
                try
                {
                    for (int idx = 0; idx < dataGridView.Rows.Count; idx++)
                    {
                        int iCount = dataGridView.Columns.Count;
                        List<string> placement = Get_PosiZorder_from_dataGrid((string)dataGridView[3, idx].Value);
                        if (placement != null)
                        {
                            dataGridView[4, idx].Value = placement[0].ToString();
                            dataGridView[5, idx].Value = placement[1].ToString();
                            dataGridView[6, idx].Value = placement[2].ToString();
                            dataGridView[7, idx].Value = placement[3].ToString();
                            dataGridView[8, idx].Value = Convert.ToBoolean(placement[5].ToString()); //zoom
                            dataGridView[9, idx].Value = Convert.ToBoolean(placement[6].ToString());//iconic
                            placement.Clear();
                        }
                    }
                }catch (Exception error)
                {
                    Console.Beep();
                }
                return;
            }
            #endregion
            #region 全ての項目を更新
            listViewMem.Items.Clear();
            dataGridView_Rows_Clear_And_ColumnsSet();
            int plistcount = sys.Parameter.ProcessInfoList.Count;
            for (int i = 0; i < plistcount; i++)
            {
                ProcessInfo process = sys.Parameter.ProcessInfoList[i];
                List<string> subItems = new List<string>();
                subItems.Add(string.Format("{0}", process.Enable));
                subItems.Add(string.Format("{0}", process.ID));
                subItems.Add(string.Format("{0}", process.Name));
                List<string> placement = Get_PosiZorder_from_dataGrid(process.Name);
                if ((boolPosition_Update == true && process.IsZoomed == false && process.IsIconic == false))
                {
                    if (placement != null)
                    {
                        //通常ウィンドウの場合は、最新の位置情報に更新する
                        subItems.Add(string.Format("{0}", placement[0]));
                        subItems.Add(string.Format("{0}", placement[1]));
                        subItems.Add(string.Format("{0}", placement[2]));
                        subItems.Add(string.Format("{0}", placement[3]));
                    }
                }
                else
                {
                    subItems.Add(string.Format("{0}", process.Xs));
                    subItems.Add(string.Format("{0}", process.Ys));
                    subItems.Add(string.Format("{0}", process.Width));
                    subItems.Add(string.Format("{0}", process.Height));
                }
                if (boolZorder_Update == true && process.IsZoomed == false && process.IsIconic == false)
                {
                    if (placement != null)
                    {
                        //通常ウィンドウの場合は、最新の位置情報に更新する
                        subItems.Add(string.Format("{0}", placement[4]));
                        subItems.Add(string.Format("{0}", placement[5]));
                        subItems.Add(string.Format("{0}", placement[6]));
                    }
                }
                else
                {
                    //以前の状態
                    if (placement != null)
                    {
                        process.Zorder = int.Parse(placement[4].ToString());
                        process.IsZoomed = Convert.ToBoolean(placement[5].ToString());
                        process.IsIconic = Convert.ToBoolean(placement[6].ToString());
                    }
                }
                if (placement != null)
                    placement.Clear();
                Console.WriteLine("■■process.Name.ToString()：" + process.Name.ToString() + process.Zorder.ToString());
                ListViewItem item = new ListViewItem(subItems.ToArray());
                if (EnabledTrue_Add(process.Name) == true)
                {
                    listViewMem.Items.Add(item);
                    dataGridView.Rows.Add(new object[] { process.Enable, process.ICON_Image = GetICON_ByFileName(process.FileName), process.ID.ToString(), process.Name, process.Xs.ToString(), process.Ys.ToString(), process.Width.ToString(), process.Height.ToString(), process.IsZoomed, process.IsIconic, process.EnableOffTimer, process.IsDragAndDrop});
                }
            }
            #endregion
        }
        private void DispList(int sel = -1)     //処理結果をリストに反映させる
        {
            shownSetting_Num = GlobalObject_002.Instance.SerializeVar.Select_Setting_Num;   // 表示中の設定番号
            listViewMem.Items.Clear();
            dataGridView_Rows_Clear_And_ColumnsSet();
            int plistcount = sys.Parameter.ProcessInfoList.Count;
            for (int i = 0; i < plistcount; i++)
            {
                ProcessInfo process = sys.Parameter.ProcessInfoList[i];
                List<string> subItems = new List<string>();
                subItems.Add(string.Format("{0}", process.Enable));
                subItems.Add(string.Format("{0}", process.ID));
                subItems.Add(string.Format("{0}", process.Name));
                subItems.Add(string.Format("{0}", process.Xs));
                subItems.Add(string.Format("{0}", process.Ys));
                subItems.Add(string.Format("{0}", process.Width));
                subItems.Add(string.Format("{0}", process.Height));
                subItems.Add(string.Format("{0}", process.Zorder));
                subItems.Add(string.Format("{0}", process.IsZoomed));
                subItems.Add(string.Format("{0}", process.IsIconic));
                subItems.Add(string.Format("{0}", process.EnableOffTimer));
                subItems.Add(string.Format("{0}", process.IsDragAndDrop));
                Console.WriteLine("■■process.Name.ToString()：" + process.Name.ToString() + process.Zorder.ToString());
                ListViewItem item = new ListViewItem(subItems.ToArray());
                listViewMem.Items.Add(item);
                dataGridView.Rows.Add(new object[] { process.Enable, process.ICON_Image = GetICON_ByFileName(process.FileName), process.ID.ToString(), process.Name, process.Xs.ToString(), process.Ys.ToString(), process.Width.ToString(), process.Height.ToString(), process.IsZoomed, process.IsIconic, process.EnableOffTimer, process.IsDragAndDrop });
            }
            if (sel != -1)
            {
                listViewMem.Items[sel].Selected = true;
                for(int i = 0; i < dataGridView.RowCount;i++)
                {
                    dataGridView.Rows[i].Selected = false;
                }
                dataGridView.Rows[sel].Selected = true;
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabLauncher.Visible == true)
                {
                    Cursor = Cursors.WaitCursor;
                    if (btnRefresh.Enabled == true)
                    {
                        btnRefresh.Text = "検出中";     //念のためにテキストも更新
                        btnRefresh.Enabled = false;     //使用中のボタンは操作されないように無効化する
                        Process[] processes = Process.GetProcesses();
                        int pCount = processes.Length;
                        while (!EnabledFalse_DontRemove()) { }
                        int x = 10;
                        int y = tabLauncher.Height - 125;
                        for (int i = 0; i < pCount; i++)
                        {
                            Process process = processes[i];
                            string pname = process.ProcessName;
                            if (cbMyProcess.Checked == false && pname == MyProcessName) continue;
                            if (pname == SysProcessName || pname == DevProcessName) continue;
                            {
                                IntPtr hwnd = process.MainWindowHandle;
                                if (hwnd != IntPtr.Zero)
                                {
                                    RECT sc;
                                    GetWindowRect(hwnd, out sc);
                                    if (cbAdvancedSearch.Checked == true && processes[i].MainWindowTitle.Length != 0 && (sc.left == 0 || sc.right == 0 || sc.top == 0 || sc.bottom == 0) && processes[i].ProcessName == SysProcessName) continue;
                                    if (cbAdvancedSearch.Checked == false && (sc.left == 0 || sc.left == sc.right || sc.top == sc.bottom)) continue;
                                    int Zorderwidth;
                                    if (GetWindowZOrder(hwnd, out Zorderwidth) == true)
                                    {
                                        WINDOWINFO windowInfo = new WINDOWINFO();
                                        GetWindowInfo(hwnd, ref windowInfo);
                                        bool IsZoomedFullScreen = IsZoomed(hwnd) > 0;
                                        bool IsIconicMinimized = IsIconic(hwnd) > 0;
                                        try
                                        {
                                            process.Refresh();
                                            int Width = (sc.right - sc.left);
                                            int Height = (sc.bottom - sc.top);
                                            ProcessInfo info = new ProcessInfo();
                                            info.Enable = true;
                                            info.ICON_Image = GetICON_ByFileName(process.MainModule.FileName);
                                            info.ID = process.Id;
                                            info.Name = pname;
                                            info.Xs = sc.left;
                                            info.Ys = sc.top;
                                            info.Width = Width;
                                            info.Height = Height;
                                            info.Zorder = Zorderwidth;
                                            info.FileName = process.MainModule.FileName;
                                            info.IsZoomed = IsZoomedFullScreen;
                                            info.IsIconic = IsIconicMinimized;
                                            info.EnableOffTimer = false;
                                            info.IsDragAndDrop = "";
                                            TabPage tabpage = tabLauncher.SelectedTab;
                                            AddFileIcon(tabpage, process.MainModule.FileName, x, y);
                                            if (x >= tabLauncher.Width - 200)
                                            {
                                                x = 10;
                                                y = y - 85;
                                            }
                                            else
                                            {
                                                x = x + 102;
                                            }
                                        }
                                        catch (Exception error)
                                        {
                                            Console.WriteLine(error.ToString());
                                            btnRefresh.Text = "EXE 検出";
                                            Console.Beep();
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        btnRefresh.Text = "EXE 検出";     //念のためにテキストも更新
                        btnRefresh.Enabled = true;
                        SaveData();
                        UpdateLauncherData();
                    }
                    else
                    {
                        Console.Beep();
                        Cursor = Cursors.Default;
                        return;
                    }
                    Cursor = Cursors.Default;
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                    OneAPL_TOPMOST_LastRowIDX = -1;
                    btnWinSize_Click(sender, e);
                    while (btnWinSize.Enabled == false || FixErrorColor("") == false) { }
                    if (btnRefresh.Enabled == true)
                    {
                        CheckProcess();
                    }
                    else
                    {
                        Console.Beep();
                        Cursor = Cursors.Default;
                        return;
                    }
                    if (listViewMem.Items.Count >= 1 || dataGridView.RowCount >= 1)
                    {
                        this.TopMost = true;
                        this.Focus();
                        dataGridView.Select();
                        dataGridView.Focus();
                        dataGridView.Rows[0].Selected = true;
                        listViewMem.Select();
                        listViewMem.Focus();
                        listViewMem.Items[0].Selected = true;
                    }
                    Cursor = Cursors.Default;
                }
            }catch (Exception error)
            {
                Console.Beep();
            }
        }
        private async void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                #region 【Escキー】が押されたら「一時停止」音声を流す
                if(GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak ==true)
                {
                    string speakString = "音声ガイド" + "【一時停止】";
                    const bool EscFlg = true;

                    await FormSpeakSetting.Instance.SpeakMessageAsync(speakString, EscFlg);
                }
                #endregion
            }
            //オリジナル機能へ
            dataGridView_KeyDown(sender, e);
        }
    }
}

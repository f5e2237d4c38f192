/*
 * Keeps the main form's process grid and its in-memory list in step, and runs the actions around
 * that grid. A cell edit copies the whole row back into the ProcessInfo at the same index of
 * sys.Parameter.ProcessInfoList. Keys, context-menu items and buttons move or delete entries
 * through sys.ProcessMovePre, sys.ProcessMoveNext and RemoveAt, then redraw the list with
 * DispList. Each of the three setting radio buttons points GlobalObject.SysFileName at its own
 * SystemData_N.xml and reads it, and a mouse click on one also asks for confirmation. Quick
 * execution chains boot-up, the off-timer and the black screen from one options dialog, and the
 * close and power handlers unhook system events and end the application on suspend.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection.Emit;
using Microsoft.Win32;

namespace AppManager
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Copies every column of the edited row back into the ProcessInfo at the same index, not
        /// just the changed cell, so grid row order must match list order. A cast or parse failure
        /// anywhere in the row (for example "abc" in a numeric column, or a null check-box value
        /// unboxed to bool) beeps, and the fields assigned before the failing column stay updated.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string wMsg = string.Format("Cell at row {0}, column {1} value changed", e.RowIndex, e.ColumnIndex);

            // Header cells report -1; without this guard the list would be indexed with -1.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                int columnCount = dataGridView.Columns.Count;
                // 識別用のプロセスクラスを取得
                ProcessInfo localInfo = sys.Parameter.ProcessInfoList[e.RowIndex];

                // fldNum is a column cursor that advances after each read: 0 Enable, 1 icon
                // (skipped), 2 ID, 3 Name, 4 Xs, 5 Ys, 6 Width, 7 Height, 8 IsZoomed, 9 IsIconic,
                // 10 EnableOffTimer, 11 IsDragAndDrop.
                int fldNum = 0;

                // セルの値変更に合わせてメモリも更新し直す

                // 1個目 "Enable"
                localInfo.Enable = (bool)dataGridView[fldNum++, e.RowIndex].Value;

                // The icon is rebuilt from the stored FileName on every edit; FileName itself is
                // never read from the grid, so it keeps its stored value.
                localInfo.ICON_Image = GetICON_ByFileName(localInfo.FileName);

                // ３個目 "Path"
                fldNum++;
                // Column 1 (the icon) is skipped by the extra increment above, so the ID comes from
                // column 2; inserting or reordering grid columns shifts every fldNum index after
                // the change.
                localInfo.ID = int.Parse((string)dataGridView[fldNum++, e.RowIndex].Value);

                // Name is taken as the raw cell string, so an empty cell gives a null or empty
                // Name without raising an error.
                localInfo.Name = (string)dataGridView[fldNum++, e.RowIndex].Value;
                // int.Parse throws on empty or non-numeric text and on values outside the int
                // range; "-8" gives -8, while "1.5" throws and is caught by the beep handler
                // below.
                localInfo.Xs = int.Parse((string)dataGridView[fldNum++, e.RowIndex].Value);
                localInfo.Ys = int.Parse((string)dataGridView[fldNum++, e.RowIndex].Value);
                localInfo.Width = int.Parse((string)dataGridView[fldNum++, e.RowIndex].Value);
                localInfo.Height = int.Parse((string)dataGridView[fldNum++, e.RowIndex].Value);
                // These three columns must hold bool values; the cast fails on a null cell, which
                // ends the copy at that column.
                localInfo.IsZoomed = (bool)dataGridView[fldNum++, e.RowIndex].Value;
                localInfo.IsIconic = (bool)dataGridView[fldNum++, e.RowIndex].Value;
                localInfo.EnableOffTimer = (bool)dataGridView[fldNum++, e.RowIndex].Value;
                // 13個目
                localInfo.IsDragAndDrop = (string)dataGridView[fldNum++, e.RowIndex].Value;

                // Only a change in the OffTimer column arms the off-timer, and only when the
                // row's off-timer flag is set after the copy above; edits in any other column
                // never reach SetOffTimer.
                if (e.ColumnIndex == OffTimer.Index && localInfo.EnableOffTimer)
                {
                    // The off-timer is armed only for this row index, after its flag has been
                    // copied into localInfo.
                    SetOffTimer(e.RowIndex);
                }
            }
            catch (Exception exp)
            {
                // A beep is the only feedback; the exception is not shown or rethrown.
                System.Console.Beep();
            }


        }

        /// <summary>
        /// Acts only when exactly one row is selected; that row's index is used directly as the
        /// list index for delete and move.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }

            if (sender == Form.ActiveForm)
            {
                return;
            }

            int nIdx = dataGridView.SelectedRows[0].Index;

            // Delete is matched with KeyData, so Shift+Delete or Ctrl+Delete do nothing; Left and
            // Right use KeyCode, so they still act with a modifier held.
            if (e.KeyData == Keys.Delete)
            {
                ProcessInfo localInfo = sys.Parameter.ProcessInfoList[nIdx];
                string msg = "アプリをリスト上から削除しますか？\n" +
                             "「いいえ」を押すと何もせずにこの処理を中断します\n\n" +
                             "プロセスネーム\u3000【 " + localInfo.Name + " 】\n";

                string titleMsg = "削除確認";
                // The dialog receives the entry itself as well as the text; the using block
                // disposes it once the answer is read.
                using (var form = new CustomDialogBox(localInfo, msg, titleMsg))
                {
                    if (form.ShowDialog() == DialogResult.Yes)
                    {
                        {
                            if (nIdx >= 0)
                            {
                                sys.Parameter.ProcessInfoList.RemoveAt(nIdx);
                            }
                        }
                    }
                    else
                    {
                        // Answering No deselects the row, so further key presses return at the
                        // selection check until a row is chosen again.
                        if (nIdx >= 0)
                        {
                            // 選択状態を解除
                            dataGridView.Rows[nIdx].Selected = false;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                // Row 0 cannot move earlier.
                if (nIdx == 0)
                {
                    return;
                }

                // The entry is moved in the list first and the grid is then redrawn from it, with
                // nIdx - 1 passed to DispList.
                sys.ProcessMovePre(nIdx);
                DispList(nIdx - 1);
            }
            else if (e.KeyCode == Keys.Right)
            {
                int listCount = sys.Parameter.ProcessInfoList.Count;
                // Bound check for the last row: with 5 entries, nIdx 4 > 3 returns and nIdx 3
                // moves to 4; with a single entry, 0 > -1 returns as well.
                if (nIdx > listCount - 2)
                {
                    return;
                }

                sys.ProcessMoveNext(nIdx);
                DispList(nIdx + 1);
            }
        }

        /// <summary>
        /// Opens contextMenuStrip1 at the pointer position on a right click; selection is not
        /// changed here, so the menu items act on the selected row, not necessarily the clicked
        /// one.
        /// </summary>
        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var currentRow = dataGridView.CurrentCell?.RowIndex;
                var rightClickedRow = e.RowIndex;

                // The menu is shown first and then moved to the pointer through Top and Left.
                contextMenuStrip1.Show();

                // メニューの表示位置取得
                Point menu_pos = Control.MousePosition;

                // メニューの表示位置設定 Top = 上の表示位置、Left = 左の表示位置
                contextMenuStrip1.Top = menu_pos.Y;
                contextMenuStrip1.Left = menu_pos.X;
            }
        }
        /// <summary>
        /// Does the same as the Right key, through ProcessMoveNext. The menu item is disabled and
        /// the wait cursor shown while it runs, and each of the three return paths restores both.
        /// </summary>
        private void 一つ前面へToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            一つ前面へToolStripMenuItem.Enabled = false;

            if (dataGridView.SelectedRows.Count != 1)
            {
                一つ前面へToolStripMenuItem.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }

            int nIdx = dataGridView.SelectedRows[0].Index;
            int listCount = sys.Parameter.ProcessInfoList.Count;
            // Same last-row bound as the Right key: nothing moves when the selected row is already
            // the last.
            if (nIdx > listCount - 2)
            {
                一つ前面へToolStripMenuItem.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }
            // List first, grid second: DispList redraws from the reordered list with nIdx + 1.
            sys.ProcessMoveNext(nIdx);
            DispList(nIdx + 1);

            一つ前面へToolStripMenuItem.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Mirror of the previous handler, moving through ProcessMovePre; row 0 is refused, like
        /// the Left key.
        /// </summary>
        private void 一つ背面へToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            一つ背面へToolStripMenuItem.Enabled = false;

            if (dataGridView.SelectedRows.Count != 1)
            {
                一つ背面へToolStripMenuItem.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }

            int nIdx = dataGridView.SelectedRows[0].Index;
            if (nIdx == 0)
            {
                一つ背面へToolStripMenuItem.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }

            sys.ProcessMovePre(nIdx);
            DispList(nIdx - 1);
            一つ背面へToolStripMenuItem.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Context-menu and button version of Delete. Unlike the key handler, it redraws the whole
        /// grid with DispList(-1) after removal and leaves the selection alone on No.
        /// </summary>
        private void この行を削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            int nIdx = dataGridView.SelectedRows[0].Index;
            ProcessInfo localInfo = sys.Parameter.ProcessInfoList[nIdx];
            string msg = "アプリをリスト上から削除しますか？\n" +
                         "「いいえ」を押すと何もせずにこの処理を中断します\n\n" +
                         "プロセスネーム\u3000【 " + localInfo.Name + " 】\n";

            string titleMsg = "削除確認";
            using (var form = new CustomDialogBox(localInfo, msg, titleMsg))
            {
                if (form.ShowDialog() == DialogResult.Yes)
                {
                    {
                        if (nIdx >= 0)
                        {
                            sys.Parameter.ProcessInfoList.RemoveAt(nIdx);
                            // After RemoveAt every later entry shifts down one index, so the grid
                            // is rebuilt to keep row indices equal to list indices.
                            DispList(-1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores both the check state and the hour in SerializeVar and writes the system config on
        /// every toggle. Unchecking also calls Win32ApiExecutionState.Reset; checking does not
        /// start anything in this handler.
        /// </summary>
        private void cbSleepTime_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.Sleep_UnEnabled = cbSleepTime.Checked;
            // decimal.ToInt32 truncates toward zero, so a value of 2.7 would be stored as 2.
            GlobalObject_002.Instance.SerializeVar.Sleep_Hour = decimal.ToInt32(numericUpDown_ForSleepTIme.Value);
            if(cbSleepTime.Checked == false)
            {
                 // スリープ抑止を解除
                FormMain.Win32ApiExecutionState.Reset();
            }

            // 共通 : システム Config ファイルの保存
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }

        /// <summary>
        /// Both values are stored again, so the saved file always holds the pair together; no Reset
        /// is done here, whatever the check state.
        /// </summary>
        private void numericUpDown_ForSleepTIme_ValueChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.Sleep_UnEnabled = cbSleepTime.Checked;
            GlobalObject_002.Instance.SerializeVar.Sleep_Hour = decimal.ToInt32(numericUpDown_ForSleepTIme.Value);

            // 共通 : システム Config ファイルの保存
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }

        /// <summary>
        /// Switches the in-memory system data to settings file 1. CheckedChanged also fires when
        /// this button loses its check, and the handler does not test Checked, so the file-1 read
        /// also happens when another setting is selected.
        /// </summary>
        private void radioButton1_Setting_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // RadioButton の Read ファイル変更
                OneAPL_TOPMOST_LastRowIDX = -1; // 最前面指定されたセルの行インデックスを保存
                // The setting number is a string and becomes part of the file name: "1" gives
                // DataPath + "\SystemData_1.xml".
                GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "1";

                // System file　Ｎｏ　１
                GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
                // The Data folder is created if absent, so Read gets a valid directory even on
                // first run.
                FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
                GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
                // This replaces GlobalObject.Instance.SystemData in memory before anything is
                // redrawn.
                GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

                // The button label follows Setting_1_Name after every switch.
                radioButton1_Setting.Text = GlobalObject_002.Instance.SerializeVar.Setting_1_Name;

                // リストが空の時だけ表示を初期化し直す
                if (listViewMem.Items.Count <= 0 || dataGridView.RowCount <= 0)
                {
                    // dataGridView.RowCount > 0 の状態下で読み込むと Exceptin エラーで落ちてしまう
                    this.Cursor = Cursors.WaitCursor;
                    // Redraw happens only when the ListView or the grid is empty; otherwise the
                    // freshly read data stays off screen until the MouseClick handler's
                    // confirmation redraws it.
                    listViewMem.Items.Clear();              // ListView をクリアー
                    dataGridView_Rows_Clear_And_ColumnsSet();
                    DispList(-1);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception exp)
            {
                // Any failure while reading or redrawing only beeps; the fields set before it,
                // such as Select_Setting_Num, keep their new values.
                System.Console.Beep();
            }

        }

        /// <summary>
        /// Same steps as the setting-1 handler, for number "2", SystemData_2.xml and
        /// Setting_2_Name.
        /// </summary>
        private void radioButton2_Setting_CheckedChanged(object sender, EventArgs e)
        {
            // RadioButton の Read ファイル変更
            try
            {
                OneAPL_TOPMOST_LastRowIDX = -1; // 最前面指定されたセルの行インデックスを保存
                GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "2";

                // System file　Ｎｏ　２
                GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
                FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
                GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
                GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

                radioButton2_Setting.Text = GlobalObject_002.Instance.SerializeVar.Setting_2_Name;

                // リストが空の時だけ表示を初期化し直す
                if (listViewMem.Items.Count <= 0 || dataGridView.RowCount <= 0)
                {
                    // dataGridView.RowCount > 0 の状態下で読み込むと Exceptin エラーで落ちてしまう
                    this.Cursor = Cursors.WaitCursor;
                    listViewMem.Items.Clear();              // ListView をクリアー
                    dataGridView_Rows_Clear_And_ColumnsSet();
                    DispList(-1);
                    this.Cursor = Cursors.Default;
                }

            }
            catch (Exception exp)
            {
                System.Console.Beep();
            }


        }
        /// <summary>
        /// Same steps as the setting-1 handler, for number "3", SystemData_3.xml and
        /// Setting_3_Name.
        /// </summary>
        private void radioButton3_Setting_CheckedChanged(object sender, EventArgs e)
        {
            // RadioButton の Read ファイル変更
            try
            {
                OneAPL_TOPMOST_LastRowIDX = -1; // 最前面指定されたセルの行インデックスを保存
                GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "3";

                // System file　Ｎｏ　３
                GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
                FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
                GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
                GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

                radioButton3_Setting.Text = GlobalObject_002.Instance.SerializeVar.Setting_3_Name;

                // リストが空の時だけ表示を初期化し直す
                if (listViewMem.Items.Count <= 0 || dataGridView.RowCount <= 0)
                {
                    // dataGridView.RowCount > 0 の状態下で読み込むと Exceptin エラーで落ちてしまう
                    this.Cursor = Cursors.WaitCursor;
                    listViewMem.Items.Clear();              // ListView をクリアー
                    dataGridView_Rows_Clear_And_ColumnsSet();
                    DispList(-1);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception exp)
            {
                System.Console.Beep();
            }
        }

        /// <summary>
        /// Makes the Zoomed and Iconic columns behave like a pair of radio buttons that can also
        /// both be off. Trace: click Zoomed on row 2 sets Zoomed true, Iconic false and remembers
        /// (2, Zoomed); a second click on the same cell clears both and forgets the position; a
        /// third click sets Zoomed again. Each Value assignment raises CellValueChanged, which
        /// copies the row into the list.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView.Visible = false;
            // Header clicks must still make the hidden grid visible again before returning.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                dataGridView.Visible = true;
                dataGridView.Refresh();
                return;
            }

            // LastRowIndex and LastColumnIndex persist between clicks; a click on any other column
            // also records its position, so it resets the toggle for the next Zoomed or Iconic
            // click.
            if (LastRowIndex == e.RowIndex && LastColumnIndex == e.ColumnIndex)
            {
                // RadioButton のようにクリックすると、最大化か最小化かが変わるようにしたいのです。
                // 最終クリック位置（LastRowIndex, LastColumnIndex）が今回のクリックと同じなら両方の✓を外す
                if (e.ColumnIndex == Zoomed.Index || e.ColumnIndex == Iconic.Index)
                {
                    // Both flags are cleared only when the repeated click was on one of these two
                    // columns.
                    dataGridView[Zoomed.Index, e.RowIndex].Value = false;
                    dataGridView[Iconic.Index, e.RowIndex].Value = false;
                }

                // -1 cannot match any cell, so the next click is treated as a first click.
                LastRowIndex = -1;
                LastColumnIndex = -1;
            }
            else
            {
                // Choosing one state always clears the other, so a row never holds both Zoomed and
                // Iconic from a click.
                if (e.ColumnIndex == Zoomed.Index)
                {
                    dataGridView[Zoomed.Index, e.RowIndex].Value = true;
                    dataGridView[Iconic.Index, e.RowIndex].Value = false;
                }
                if (e.ColumnIndex == Iconic.Index)
                {
                    dataGridView[Zoomed.Index, e.RowIndex].Value = false;
                    dataGridView[Iconic.Index, e.RowIndex].Value = true;
                }

                LastRowIndex = e.RowIndex;
                LastColumnIndex = e.ColumnIndex;
            }
            // Every path that passes the header check ends here, so the grid is always shown
            // again.
            dataGridView.Visible = true;
            dataGridView.Refresh();
        }
        /// <summary>
        /// Disables all three row buttons while it delegates to the context-menu handler with the
        /// same sender and args, then enables them again.
        /// </summary>
        private void btnToFront_Click(object sender, EventArgs e)
        {
            btnToFront.Enabled = false;
            btnToBack.Enabled = false;
            btnDelete.Enabled = false;

            一つ前面へToolStripMenuItem_Click(sender, e);

            btnToFront.Enabled = true;
            btnToBack.Enabled = true;
            btnDelete.Enabled = true;
        }
        /// <summary>
        /// Same wrapper as btnToFront_Click, around the move-earlier menu handler.
        /// </summary>
        private void btnToBack_Click(object sender, EventArgs e)
        {
            btnToFront.Enabled = false;
            btnToBack.Enabled = false;
            btnDelete.Enabled = false;

            一つ背面へToolStripMenuItem_Click(sender, e);

            btnToFront.Enabled = true;
            btnToBack.Enabled = true;
            btnDelete.Enabled = true;
        }
        /// <summary>
        /// Same wrapper, around the single-row delete with its confirmation dialog.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnToFront.Enabled = false;
            btnToBack.Enabled = false;
            btnDelete.Enabled = false;

            この行を削除ToolStripMenuItem_Click(sender, e);

            btnToFront.Enabled = true;
            btnToBack.Enabled = true;
            btnDelete.Enabled = true;

        }

        
        /// <summary>
        /// Quick execution: an options dialog chooses boot-up, off-timer and black screen, then
        /// each chosen stage runs in that order. Cancel, choosing none of the three, or a disabled
        /// btnBootUp all end early with the cursor and button restored.
        /// </summary>
        [Obsolete]
        private void btnQuickExec_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before boot-up so only a read error raised during this run
                // triggers the message below.
                ReedError_AppLists = false;
                this.Cursor = Cursors.WaitCursor;
                btnQuickExec.Enabled = false;

                // These defaults are placeholders: every path that continues past the dialog
                // overwrites them from the form.
                bool bBtnALL =  true;
                bool bBtnBootUP = true;
                bool bBtnFormBlack = true;
                bool bBtnOffTimer = true;

                bool bBtnSavePref = false;
                // Read prefarence
                // SavePref menu
                using (ClickOption_QuickExec form = new ClickOption_QuickExec())
                {
                    form.TopMost = true;
                    form.boolSavePref = bBtnSavePref;
                    // RightClick_MenuFLG is handed to the dialog and reset to false at each normal
                    // end of this method.
                    form.RightClick_MenuFLG = RightClick_MenuFLG;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        bBtnALL = form.boolALL;
                        bBtnBootUP = form.boolBootUp;
                        bBtnFormBlack = form.boolExecFormBlack;
                        bBtnOffTimer = form.boolOffTimer; 

                        bBtnSavePref = form.boolSavePref;
                        // bBtnALL is read from the dialog but does not by itself pass the next
                        // check.
                        form.Visible = false;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        btnQuickExec.Enabled = true;
                        return;
                    }
                }

                // Example: ALL true with BootUp, FormBlack and OffTimer all false still returns
                // here.
                if (!bBtnBootUP && !bBtnFormBlack && !bBtnOffTimer )
                {
                    this.Cursor = Cursors.Default;
                    btnQuickExec.Enabled = true;
                    return;
                }

                // ボタン状態をチェックしてボタン状態がOKなら実行
                if (btnBootUp.Enabled)
                {
                    // The off-timer flag is set only when EnableOffTimer_Func returns true and the
                    // off-timer option was chosen; otherwise it is cleared before boot-up starts.
                    if( EnableOffTimer_Func()  &&  bBtnOffTimer != false)
                    {
                        GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = true;
                    }
                    else
                    {
                        GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = false;
                    }

                    if (bBtnALL || bBtnBootUP)
                    {
                        // Boot-up runs through the same handler as the Boot Up button, with this
                        // method's sender and args.
                        btnBootUp_Click(sender, e);
                        // On a read error the later off-timer and black-screen stages are skipped
                        // after the user is told.
                        if (ReedError_AppLists)
                        {
                            // Xml ロード時のエラー処理
                            string msg_reedError = "起動できなかったアプリがあります\n\n" +
                                            "リスト内で「 赤字（背景：灰色）」\nになったアプリを確認してください \n" +
                                            "（起動対象の✓を外しました） \n";
                            string titleMsg = "確認";
                            // No ProcessInfo is passed because the message is about the whole
                            // list.
                            using (var form = new CustomDialogBox(null, msg_reedError, titleMsg))
                            {
                                form.ShowDialog();
                            }

                            btnQuickExec.Enabled = true;

                            RightClick_MenuFLG = false;

                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                else
                {
                    // When btnBootUp is disabled nothing runs, even if only the off-timer or the
                    // black screen was chosen.
                    System.Console.Beep();
                    this.Cursor = Cursors.Default;
                    btnQuickExec.Enabled = true;
                    return;
                }

                if (bBtnALL || bBtnOffTimer)
                {
                    // TopMost is turned off before the off-timer stage starts.
                    TopMost = false;

                    // EnableOffTimer_Func is called again here, so its result can differ from the
                    // earlier call above.
                    if (EnableOffTimer_Func())
                    {
                        GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = true;
                        if (GlobalObject_002.Instance.SerializeVar.gBoolOffTimer)
                        {
                            int swNowTime = KeepElapsedSec;
                        }
                        // The local flag, the shared flag and the reset flag are all set together
                        // whenever the off-timer is started.
                        wBoolOffTimer = true;
                        GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = true;
                        gBoolOffTimer_ResetFLG = true;

                        // スレッド FormBlack : Win32APITimer
                        if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                        {
                            // 両画面間に差がないと Resume する時に DIFFERENCE_SECONDS_SPAN が有効に動かないので有効に動くように差を入れる
                            if (Instance != null && !Instance.IsDisposed)
                            {
                                // The chained assignment zeroes both FormBlack's ElapsedSec and
                                // this form's KeepElapsedSec, only when both instances exist and
                                // are not disposed.
                                FormBlack.Instance.ElapsedSec = Instance.KeepElapsedSec = 0;
                            }
                            // DiffElapsedSec is zeroed whenever FormBlack exists, even if the main
                            // instance does not.
                            FormBlack.Instance.DiffElapsedSec = 0;
                        }

                        // The off-time start is recorded after the counters are zeroed.
                        GlobalObject.Instance.SystemData.SetOffTimeSetTime();   // スレッド:FormBlack.cs:Win32APITimer のメインメソッドチュック
                    }
                    else
                    {
                        // Only the local flag is cleared; the shared flag keeps the value set
                        // before boot-up.
                        wBoolOffTimer = false;
                    }
                }
                // The button is enabled again before the black-screen stage hides this form.
                btnQuickExec.Enabled = true;

                if (bBtnALL ||  bBtnFormBlack)
                {
                    if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                    {
                        // The taskbar flag is set on FormBlack before the screensaver is shown.
                        FormBlack.Instance.bool_TaskBar_Show = true;
                    }

                    // After the black screen is shown, the main form is hidden.
                    ShowScreensaverManually(true);

                    this.Visible = false;
                }
                // スモメニュー -> "ｸｲｯｸ実行で最後まで実行する”" TRUE/False
                RightClick_MenuFLG = false;

                this.Cursor = Cursors.Default;
            }
            catch (Exception exp)
            {
                // Any exception restores the cursor and button but leaves RightClick_MenuFLG as it
                // was.
                System.Console.Beep();
                this.Cursor = Cursors.Default;
                btnQuickExec.Enabled = true;
            }
        }

        /// <summary>
        /// Clears Zoomed and Iconic on every row; each assignment raises CellValueChanged, so every
        /// row's ProcessInfo is updated in turn.
        /// </summary>
        private void btnWinSize_Click(object sender, EventArgs e)
        {
            try
            {
                btnWinSize.Text = "処理中";
                btnWinSize.Enabled = false;
                for (int i = 0; i < dataGridView.RowCount; i++)
                {
                    dataGridView[Zoomed.Index, i].Value = false;
                    dataGridView[Iconic.Index, i].Value = false;
                }
                dataGridView.Refresh();
                // The label and enabled state are restored only after the loop and refresh
                // complete.
                btnWinSize.Text = "最大化・最小化の✔を外す";
                btnWinSize.Enabled = true;
            }
            catch (Exception exp)
            {
                System.Console.Beep();

            }


        }

        /// <summary>
        /// Empties the current setting's list after confirmation, then offers to rebuild it through
        /// btnRefresh_Click. If either the ListView or the grid is already empty it only beeps.
        /// </summary>
        private void btnDeleteAllItems_Click(object sender, EventArgs e)
        {
            btnDeleteAllItems.Enabled = false;
            if (listViewMem.Items.Count == 0 || dataGridView.RowCount == 0)
            {
                System.Console.Beep();
                btnDeleteAllItems.Enabled = true;
                return;
            }

            // 【2】 リングバッファの情報（画面上に見えているリスト）を削除し

            // 現在の設定名を返します。
            string nowSettingName = "";
            // The label comes from whichever radio button is checked; an empty setting name leaves
            // nowSettingName as "", so the dialog shows an empty name.
            if (radioButton1_Setting.Checked)
            {
                if (GlobalObject_002.Instance.SerializeVar.Setting_1_Name != "")
                {
                    nowSettingName = "【１】" + GlobalObject_002.Instance.SerializeVar.Setting_1_Name;
                }
            }
            if (radioButton2_Setting.Checked)
            {
                if (GlobalObject_002.Instance.SerializeVar.Setting_2_Name != "")
                {
                    nowSettingName = "【２】" + GlobalObject_002.Instance.SerializeVar.Setting_2_Name;
                }
            }
            if (radioButton3_Setting.Checked)
            {
                if (GlobalObject_002.Instance.SerializeVar.Setting_3_Name != "")
                {
                    nowSettingName = "【３】" + GlobalObject_002.Instance.SerializeVar.Setting_3_Name;
                }
            }

            string allDelMsg = "保存した" +
                                    " 「 " + nowSettingName + " 」" +
                                    " をクリアして、１から設定しますか？\n";
            if ((MessageBox.Show(allDelMsg, "確認ダイアログ", MessageBoxButtons.OKCancel)) == DialogResult.OK)
            {
                listViewMem.Items.Clear();              // ListView をクリアー
                dataGridView_Rows_Clear_And_ColumnsSet();

                // Entries are removed from the end so no remaining entry shifts index during the
                // loop; the result is an empty list.
                for (int i = GlobalObject.Instance.SystemData.Parameter.ProcessInfoList.Count - 1; i >= 0; i--)
                {
                    GlobalObject.Instance.SystemData.Parameter.ProcessInfoList.RemoveAt(i);
                }
                string allDelMsg2 = "保存した" +
                                    " 「 " + nowSettingName + " 」" +
                                    " をクリアしました" +
                                    "\n\n" +
                                    "■当ダイアログの" +
                                    " 「ＯＫ」を押すと 現在のアプリのリストを更新します\n" +
                                    " (1) 不要なアイテムは個別に削除してください）\n" +
                                    " (2) 不要なアイテムは リストボックス内の「起動対象の?を外す事も可能です\n";

                // Cancel on this second dialog leaves the list empty with nothing refreshed.
                if ((MessageBox.Show(allDelMsg2, "確認ダイアログ", MessageBoxButtons.OKCancel)) == DialogResult.OK)
                {
                    btnRefresh_Click(sender, e);
                }
            }
            // Reached on every path after the early-return check, so the button is always enabled
            // again.
            btnDeleteAllItems.Enabled = true;
        }
        private void 全行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only while the button is enabled, so the menu item cannot start a second clear
            // while the button's own run is in progress.
            if (btnDeleteAllItems.Enabled)
            {
                btnDeleteAllItems_Click(sender, e);
            }
        }

        // 画面のリストに表示中の設定番号（DispList が記録する。切り替えをキャンセルした時の戻り先）
        private string shownSetting_Num = "1";

        // 設定番号（"1"～"3"）のラジオボタンをチェックする（CheckedChanged がそのリストを読み込む）
        private void CheckSettingRadioButton(string num)
        {
            (num == "2" ? radioButton2_Setting : num == "3" ? radioButton3_Setting : radioButton1_Setting).Checked = true;
        }

        /// <summary>
        /// The file is read before the user confirms (CheckedChanged has already read it too), so
        /// Cancel checks the list on screen again, which reads its file back, and shows it.
        /// </summary>
        private void radioButton1_Setting_MouseClick(object sender, MouseEventArgs e)
        {
            // RadioButton の Read ファイル変更
            GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "1";

            // System file　Ｎｏ　１
            GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
            // The Data folder is created before the read, as in the CheckedChanged handlers.
            FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
            GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
            // The file is read before the user confirms, so on Cancel SystemData already holds
            // this setting until the restore below reads the shown one back.
            GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

            string msg2 = "リスト：" + "「 " + this.radioButton1_Setting.Text + " 」に切り替えますか？\n";

            // OK redraws from the data just read; the grid is cleared first, as in the empty-list
            // path of the CheckedChanged handler.
            if ((MessageBox.Show(msg2, "確認ダイアログ", MessageBoxButtons.OKCancel)) == DialogResult.OK)
            {
                // The wait cursor covers the clear and the full redraw.
                this.Cursor = Cursors.WaitCursor;
                listViewMem.Items.Clear();              // ListView をクリアー
                dataGridView_Rows_Clear_And_ColumnsSet();
                DispList(-1);
                this.Cursor = Cursors.Default;
            }
            else
            {
                // キャンセル：表示中のリストに戻す
                CheckSettingRadioButton(shownSetting_Num);
                // When shownSetting_Num names another button, re-checking it raises that button's
                // CheckedChanged, which sets Select_Setting_Num back and rereads its file before
                // this redraw.
                DispList(-1);
            }
        }
        /// <summary>
        /// Same steps as the setting-1 click handler, for number "2" and SystemData_2.xml.
        /// </summary>
        private void radioButton2_Setting_MouseClick(object sender, MouseEventArgs e)
        {
            // RadioButton の Read ファイル変更
            GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "2";

            // System file　Ｎｏ　２
            GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
            GlobalObject.SysFileName = GlobalObject.DataPath +  @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
            GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

            string msg2 = "リスト：" +
                            "「 " + this.radioButton2_Setting.Text + " 」に切り替えますか？\n";

            if ((MessageBox.Show(msg2, "確認ダイアログ", MessageBoxButtons.OKCancel)) == DialogResult.OK)

            {
                this.Cursor = Cursors.WaitCursor;
                listViewMem.Items.Clear();              // ListView をクリアー
                dataGridView_Rows_Clear_And_ColumnsSet();
                DispList(-1);
                this.Cursor = Cursors.Default;
            }
            else
            {
                // キャンセル：表示中のリストに戻す
                CheckSettingRadioButton(shownSetting_Num);
                DispList(-1);
            }
        }
        /// <summary>
        /// Same steps as the setting-1 click handler, for number "3" and SystemData_3.xml.
        /// </summary>
        private void radioButton3_Setting_MouseClick(object sender, MouseEventArgs e)
        {
            // RadioButton の Read ファイル変更
            GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "3";

            // System file　Ｎｏ　３
            GlobalObject.DataPath = AppTool.GetRootFolder() + "\\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
            GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
            GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName); // 起動属性などの読み込み

            string msg2 = "リスト：" +
                            "「 " + this.radioButton3_Setting.Text + " 」に切り替えますか？\n";

            if ((MessageBox.Show(msg2, "確認ダイアログ", MessageBoxButtons.OKCancel)) == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                listViewMem.Items.Clear();              // ListView をクリアー
                dataGridView_Rows_Clear_And_ColumnsSet();
                DispList(-1);
                this.Cursor = Cursors.Default;
            }
            else
            {
                // キャンセル：表示中のリストに戻す
                CheckSettingRadioButton(shownSetting_Num);
                DispList(-1);
            }
        }
   

        /// <summary>
        /// Releases what the form holds when it closes: the display watcher, the power and session
        /// subscriptions, the tray form, the notify icon and, if sleep blocking is checked, the
        /// execution state.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            _displayWatcher?.Dispose();
            // Nulling the field after Dispose makes a repeated close do nothing here.
            _displayWatcher = null;


            // The hook guard flag is cleared along with the subscription, so a later hook call
            // would subscribe again.
            UnhookPowerModeChanged_OnMain_UserFunc();
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;
            // While the session is ending, the tray form is left untouched.
            if (SystemEvents_SessionEnding_FLG == false)
            {
                if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
                {
                    FormToTaskTray.Instance.Visible = false;
                    FormToTaskTray.Instance.TaskTray_Button_VisibleFunc();
                }
            }
            if (notifyIcon != null) notifyIcon.Visible = false;
            // Reset runs only when the box is checked; unchecking the box already reset it in
            // cbSleepTime_CheckedChanged.
            if (cbSleepTime.Checked == true)
            {
                FormMain.Win32ApiExecutionState.Reset();    
            }
        }
        /// <summary>
        /// Interlocked.Exchange returns the previous flag value, so only the first call subscribes;
        /// later calls return while the flag is 1.
        /// </summary>
        private void HookPowerModeChanged_OnMain_UserFunc()
        {
            if (System.Threading.Interlocked.Exchange(ref _powerModeHooked_UserFunc, 1) != 0) return;
            try
            {
                Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged_OnMain_UserFunc;
            }
            catch
            {
                // If subscribing throws, the flag goes back to 0 so a later call can try again.
                System.Threading.Interlocked.Exchange(ref _powerModeHooked_UserFunc, 0);
            }
        }
        private void UnhookPowerModeChanged_OnMain_UserFunc()
        {
            // Mirror of the hook: only a call that finds the flag at 1 unsubscribes, so repeated
            // unhooks do nothing.
            if (System.Threading.Interlocked.Exchange(ref _powerModeHooked_UserFunc, 0) == 0) return;
            try
            {
                Microsoft.Win32.SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged_OnMain_UserFunc;
            }
            catch { }
        }

        // Suspend を検知したら、アプリを終了させます
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // The outer catch swallows everything, so this handler never throws back to
            // SystemEvents.
            try
            {
                // Every mode except Suspend is ignored.
                if (e.Mode != PowerModes.Suspend) return;

                // Re-entrancy (once only)
                if (System.Threading.Interlocked.Exchange(ref _PowerSuspend_Once, 1) != 0) return;

                // Each flag is set in its own try so one failure does not stop the others.
                try { IsWindowsShuttingDown = true; } catch { }
                try { SystemEvents_SessionEnding_FLG = true; } catch { }
                try { GlobalObject_002.Instance.SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG = true; } catch { }

                // Finalize quickly without calling normal Close() (avoid long waits)
                try
                {
                    // BeginInvoke needs a window handle; without one the application is ended
                    // directly.
                    if (this.IsHandleCreated)
                    {
                        // BeginInvoke queues Close on the form's thread and returns without
                        // waiting for it.
                        this.BeginInvoke(new Action(() =>
                        {
                            try { this.Close(); }
                            catch
                            {
                                // If Close throws, Application.Exit is tried first and
                                // Environment.Exit(0) second.
                                try { Application.Exit(); } catch { }
                                try { Environment.Exit(0); } catch { }
                            }
                        }));
                    }
                    else
                    {
                        try { Application.Exit(); } catch { }
                        try { Environment.Exit(0); } catch { }
                    }
                }
                catch
                {
                    // Reached only if queuing the close itself failed.
                    try { Application.Exit(); } catch { }
                    try { Environment.Exit(0); } catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the tray icon through setComponents when the field is null, attaches the tray
        /// menu and mouse handlers and makes it visible; any exception is swallowed.
        /// </summary>
        private void InitializeNotifyIcon_UserFunc()
        {
            try
            {
                if (notifyIcon == null) setComponents();    // 無ければ作る（再作成時も）
                if (notifyIcon != null)
                {
                    // contextMenuStrip2 is the tray menu; contextMenuStrip1 is the grid's
                    // right-click menu.
                    notifyIcon.ContextMenuStrip = contextMenuStrip2;
                
                    // The three handlers are added on each call that finds an icon.
                    notifyIcon.MouseDown += NotifyIcon_MouseDown;
                    notifyIcon.MouseUp   += NotifyIcon_MouseUp;
                    notifyIcon.MouseClick += NotifyIcon_MouseClick;
                    if (notifyIcon.Visible == false) notifyIcon.Visible = true;
                }
                if (notifyIcon != null) notifyIcon.Visible = true;
            }
            catch { }
        }
        /// <summary>
        /// Only hides the icon; the field stays set, so a later InitializeNotifyIcon_UserFunc
        /// reuses it instead of calling setComponents.
        /// </summary>
        private void DisposeNotifyIcon_UserFunc()
        {
            try
            {
                if (notifyIcon != null)
                {
                    notifyIcon.Visible = false;
                    
                }
            }
            catch { }
        }

        // ============================================================
        // Sleep / Resume 復帰点（SystemEvents）
        //  - Sleep では輝度復帰用タイマーを片付ける
        //  - Resume では BeginInvoke で黒画面と FormBlack を隠す
        // ============================================================
        private void SystemEvents_PowerModeChanged_OnMain_UserFunc(object sender, PowerModeChangedEventArgs e)
        {
            // Every step is wrapped so nothing escapes to SystemEvents.
            try
            {
                if (e.Mode == PowerModes.Suspend)
                {
                    // The suspending flag is set before the brightness timer is cleaned up, and it
                    // is cleared again on Resume.
                    _isSuspending_UserFunc = true;
                    try { CleanupResumeBrightnessTimer_UserFunc(); } catch { }
                    return;
                }

                // Modes other than Suspend and Resume fall through and do nothing.
                if (e.Mode == PowerModes.Resume)
                {
                    // ログは残さない
                    _isSuspending_UserFunc = false;

                    try
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            // With a live handle the hiding is queued to the form's thread;
                            // FormBlack is hidden only after the black screens.
                            this.BeginInvoke(new Action(() =>
                            {
                                try { FormBlackScreen.HideAllVisibleBlackScreens_NoRestorePanels_UserFunc(this); } catch { }
                                try
                                {
                                    // The false argument is passed on Resume to FormBlack's
                                    // monitor-power-off hide method.
                                    if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                                    {
                                        FormBlack.Instance.HideTemporarilyForMonitorPowerOff_UserFunc(false);
                                    }
                                }
                                catch { }
                            }));
                        }
                        else
                        {
                            // Without a handle, or once disposed, the same two steps run directly
                            // on the calling thread.
                            try { FormBlackScreen.HideAllVisibleBlackScreens_NoRestorePanels_UserFunc(this); } catch { }
                            try
                            {
                                if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                                {
                                    FormBlack.Instance.HideTemporarilyForMonitorPowerOff_UserFunc(false);
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        // =======================================================
        //  User Additional Part - Sleep Blocker helpers
        // =======================================================

        private bool IsSleepBlockerRunning_UserFunc()
        {
            try
            {
                // The running check is reached only for a live instance; any exception counts as
                // not running.
                return (FormSleepBlocker.Instance != null && !FormSleepBlocker.Instance.IsDisposed && FormSleepBlocker.Instance.IsRunning_UserFunc());
            }
            catch { return false; }
        }

        private void StopSleepBlocker_UserFunc()
        {
            try
            {
                // Nothing is done when the blocker form is absent or disposed.
                if (FormSleepBlocker.Instance != null && !FormSleepBlocker.Instance.IsDisposed)
                {
                    // 手動スリープ（ブロッカー停止 + 窓最小化など）
                    FormSleepBlocker.Instance.StopForManualSleep_UserFunc();
                }
            }
            catch { }
        }

        private void StartSleepBlocker_UserFunc(FormSleepBlocker.SleepBlockerStartKind_UserFunc kind)
        {
            try
            {
                // The restart receives the caller's start kind unchanged.
                if (FormSleepBlocker.Instance != null && !FormSleepBlocker.Instance.IsDisposed)
                {
                    // スリープからの復帰ハンドラ（ブロッカー再起動だけ）
                    FormSleepBlocker.Instance.RestartForManualSleep_UserFunc(kind);
                }
            }
            catch { }
        }    
        
        /// <summary>
        /// Acts only on Suspend and at most once per process, because _powerExitArmed_UserFunc is
        /// never set back to 0 here. The flags are set first, then power-sensitive forms and the
        /// main form are hidden, and finally the force-kill timer is started with 1500.
        /// </summary>
        private void HandlePowerModeChanged_OnMain_UserFunc(PowerModes mode)
        {
            try
            {
                // suspend 直前に終了遷移開始
                if (mode == PowerModes.Suspend)
                {
                    // The first Suspend sets the flag from 0 to 1; any later call sees 1 and
                    // returns.
                    if (System.Threading.Interlocked.Exchange(ref _powerExitArmed_UserFunc, 1) != 0) return;
                    try { IsWindowsShuttingDown = true; } catch { }
                    try { SystemEvents_SessionEnding_FLG = true; } catch { }
                    try { GlobalObject_002.Instance.SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG = true; } catch { }
                    // This stop flag for the audio manager is set along with the shutdown flags.
                    try { GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true; } catch { }

                    // The other forms are handled before the main form is hidden.
                    TryHideAndClosePowerSensitiveForms_OnMain_UserFunc();
                    TryHideMainFormForPowerTransition_OnMain_UserFunc();
                    // The timer starts last, so it is armed even if the hide steps returned
                    // without closing anything.
                    StartForceKillTimer_OnMain_UserFunc(1500); // suspend復帰前に終了できない時の最終保険
                }
            }
            catch { }
        }
    }
}

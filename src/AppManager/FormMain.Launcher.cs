/*
 * Runs the launcher side of the main form, where file icons sit on a grid on several tabs and are
 * saved as one list plus a PNG image for each file. UpdateLauncherData rebuilds every tab from the
 * saved list. SaveData walks the tabs and writes back each icon's IconData tag, with its TabIndex
 * taken from the tab the icon sits on. A left press starts holdTimer; when it fires the icon
 * enters move mode. Moving past the drag threshold drags the icon, and releasing snaps it to a
 * free cell and saves; otherwise the release or click launches the item. Status labels pass their
 * mouse events to their parent icon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AppManager
{
    // ランチャ（アイコンで起動）の処理
    public partial class FormMain
    {
        // FormMain_Load が Data フォルダの下に決める
        public static string dataFilePath;      // launcherData.dat（アイコンの一覧、JSON）
        /// <summary>
        /// Set by FormMain_Load. PNG names are the target's file name without extension, so two
        /// files with the same base name in different folders share one image.
        /// </summary>
        private string dataFolderPath;          // launcherData（アイコン画像 .png の置き場）
        public static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Restarted on every left press of an icon; if it fires while that icon is still pressed,
        /// HoldTimer_Tick turns on move mode.
        /// </summary>
        private System.Windows.Forms.Timer holdTimer;
        private ContextMenuStrip contextMenu;
        /// <summary>
        /// The icon currently pressed; set in PictureBox_MouseDown and cleared in
        /// PictureBox_MouseUp, and MouseMove ignores every other sender.
        /// </summary>
        private PictureBox dragPictureBox;
        /// <summary>
        /// Cleared on each press; if it is still set when EndIconMove runs, the whole launcher is
        /// rebuilt after the mouse-up returns.
        /// </summary>
        private PictureBox w_dragPictureBox;
        /// <summary>
        /// Trash icon of the tab last set up or pressed in; a tab without one keeps the previous
        /// value.
        /// </summary>
        private PictureBox trashPictureBox;
        /// <summary>
        /// Name label directly under the pressed icon, moved with it when the icon snaps to a cell.
        /// </summary>
        private Label dragLabel;
        // ドラッグ中のプレビュー用（アイコンの状態ラベルはアイコンの子なので、移動ではアイコンと一緒に動く）
        private Label statusLabel;
        private Label w_dragLabel;
        private Label w_statusLabel;
        /// <summary>
        /// Distance from the pressed point to the icon's top-left corner in tabLauncher client
        /// coordinates, so the icon keeps the same grip point while dragged.
        /// </summary>
        private Point offset;
        private bool isDraggingInternal;
        private bool isDraggingExternal;
        private bool _AddFileIconRunning;

        // 押している間の状態（300ms 押したら移動モード、移動したら起動しない）
        private bool _holdMoveMode;
        /// <summary>
        /// Set once the pointer leaves the system drag rectangle in move mode. It is only reset on
        /// the next press, so the MouseClick that WinForms raises after MouseUp still sees it and
        /// does not launch.
        /// </summary>
        private bool _movedWhileHolding;
        /// <summary>
        /// Screen position of the press, used as the centre of the dead zone for small movements.
        /// </summary>
        private Point _mouseDownScreenPoint;

        // アイコンを並べる格子（左上の起点とひとマスの大きさ）。上の段はボタンとゴミ箱の場所
        private const int LauncherGridLeft = 10;
        /// <summary>
        /// A cell's top-left is (10 + column*110, 50 + row*96); for example column 2, row 1 gives
        /// (230, 146). The trash icon at y 4 with height 40 stays above the first row.
        /// </summary>
        private const int LauncherGridTop = 50;
        private const int LauncherCellWidth = 110;
        private const int LauncherCellHeight = 96;

        //--------------------------------------------------------
        // すべてのタブのアイコンを launcherData.dat に書く
        //--------------------------------------------------------
        private void SaveData()
        {
            // Icons are collected tab by tab in control order, so the saved order follows that
            // order.
            var iconDataList = new List<IconData>();
            for (int i = 0; i < tabLauncher.TabPages.Count; i++)
            {
                // Only PictureBoxes whose Tag is an IconData count; the trash icon carries a
                // string tag and labels are not PictureBoxes, so both are skipped.
                foreach (Control control in tabLauncher.TabPages[i].Controls)
                {
                    var pb = control as PictureBox;
                    var iconData = pb?.Tag as IconData;
                    if (iconData != null)
                    {
                        // タブ番号は置かれているタブで決まる
                        iconData.TabIndex = i;
                        iconDataList.Add(iconData);
                    }
                }
            }
            // Writes the whole list, so icons not on any tab are not kept.
            SaveIconDataListToJson(iconDataList);
        }

        //--------------------------------------------------------
        // launcherData.dat からタブとアイコンを作り直す
        //--------------------------------------------------------
        private void UpdateLauncherData()
        {
            // Any failure is only written to the console, and the tabs stay as far as the rebuild
            // got.
            try
            {
                var iconDataList = LoadExistingIconData();

                // 今のアイテムを外す（ゴミ箱とボタンは残す）
                foreach (TabPage tabPage in tabLauncher.TabPages)
                {
                    RemoveLauncherItems(tabPage);
                }

                // タブは使われている一番大きいタブ番号まで、その後ろにコピー先の空きタブを一つ
                int tabCount = (iconDataList.Count == 0 ? 0 : iconDataList.Max(icon => icon.TabIndex)) + 2;
                while (tabLauncher.TabPages.Count < tabCount)
                {
                    AddLauncherTabPage();
                }
                // Extra pages are taken from the end and disposed; their icons were already
                // removed above.
                while (tabLauncher.TabPages.Count > tabCount)
                {
                    TabPage lastPage = tabLauncher.TabPages[tabLauncher.TabPages.Count - 1];
                    tabLauncher.TabPages.Remove(lastPage);
                    lastPage.Dispose();
                }

                foreach (TabPage tabPage in tabLauncher.TabPages)
                {
                    // 保存した位置はスクロールしていない時の位置
                    tabPage.AutoScrollPosition = Point.Empty;
                    // AddTrashIcon reuses a trash icon that is already on the tab, so repeated
                    // rebuilds never stack them.
                    AddTrashIcon(tabPage);
                }

                // タブを作った後でアイコンを置く（右クリックメニューのコピー先に全タブが並ぶように）
                foreach (var iconData in iconDataList)
                {
                    // The tab count above always exceeds every TabIndex in the list, so this index
                    // is in range.
                    AddFileIcon(tabLauncher.TabPages[iconData.TabIndex], iconData.FilePath, iconData.Location.X, iconData.Location.Y, iconData.EXE_Path, iconData.Status);
                }

                for (int i = 0; i < tabLauncher.TabPages.Count; i++)
                {
                    // Re-derives each icon's TabIndex from the tab it was actually placed on, the
                    // same rule SaveData uses.
                    foreach (var iconData in GetExistingItems(tabLauncher.TabPages[i]))
                    {
                        iconData.TabIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ランチャーデータの読み込み中にエラーが発生しました: " + ex.Message);
            }
        }

        // タブのアイコンと名前ラベルを外して破棄する（画像ファイルのロックも外す）
        private void RemoveLauncherItems(TabPage tabPage)
        {
            // Controls are collected first and removed afterwards, because removing them while
            // enumerating tabPage.Controls would change the collection being walked.
            var controlsToRemove = new List<Control>();
            foreach (Control control in tabPage.Controls)
            {
                if (control is PictureBox || control is Label)
                {
                    // Both the trash box and its label carry the "TrashIcon" tag; labels that are
                    // children of an icon are disposed together with their parent control.
                    if (control.Tag == null || control.Tag.ToString() != "TrashIcon")
                    {
                        controlsToRemove.Add(control);
                    }
                }
            }
            foreach (var control in controlsToRemove)
            {
                tabPage.Controls.Remove(control);
                var pb = control as PictureBox;
                if (pb != null && pb.Image != null)
                {
                    // The image is disposed before the control so its bitmap is released right
                    // away.
                    pb.Image.Dispose();
                    pb.Image = null;
                }
                control.Dispose();
            }
        }

        // ２枚目からのタブを作る（１枚目「Main」と同じ作り、ドラッグ＆ドロップも同じ処理へ）
        private void AddLauncherTabPage()
        {
            // Index of the new page is the count before adding it.
            int tabIndex = tabLauncher.TabPages.Count;
            // Each ASCII digit is shifted into the full-width digit range; count 1 gives index 1
            // and the label "タブ ２", and count 9 gives "１０".
            string tabLabel = new string((tabIndex + 1).ToString().Select(c => (char)(0xFF10 + (c - '0'))).ToArray());
            var tabPage = new TabPage
            {
                Text = $"タブ {tabLabel}",
                AllowDrop = true,
                AutoScroll = true,
                BackColor = Color.Gray,
                Padding = new Padding(3)
            };
            // Same handlers that FormMain_Load attaches to the designer's pages, so drops behave
            // alike on every tab.
            tabPage.DragEnter += tabPage_DragEnter;
            tabPage.DragOver += tabPage_DragOver;
            tabPage.DragDrop += tabPage_DragDrop;
            tabLauncher.TabPages.Add(tabPage);
        }

        // タブの左上にゴミ箱を置く（重ねると EXE とのつながりを外す）
        private void AddTrashIcon(TabPage tabPage)
        {
            // Also points trashPictureBox at the trash icon that already exists on this tab.
            PictureBox existing = FindTrashIcon(tabPage);
            if (existing != null)
            {
                trashPictureBox = existing;
                return;
            }
            var trash = new PictureBox
            {
                Location = new Point(LauncherGridLeft, 4),
                Size = new Size(64, 40),
                BackColor = Color.Black,
                Tag = "TrashIcon"
            };
            // The label is tagged too, so RemoveLauncherItems never removes it as an ordinary
            // label.
            trash.Controls.Add(new Label
            {
                Text = "ゴミ箱",
                AutoSize = true,
                Font = new Font("MS UI Gothic", 12F, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.Black,
                Location = new Point(4, 12),
                Tag = "TrashIcon"
            });
            tabPage.Controls.Add(trash);
            trashPictureBox = trash;
        }

        //--------------------------------------------------------
        // アイコンを .png で launcherData に保存する（ファイル名.png）
        //--------------------------------------------------------
        private void SaveIcon(string filePath)
        {
            // The folder is created before the save, because saving into a missing folder throws.
            FileManager.CheckExistDirectoryAndCreate(dataFolderPath);
            string imagePath = Path.Combine(dataFolderPath, Path.GetFileNameWithoutExtension(filePath) + ".png");

            Bitmap bitmap = null;
            try
            {
                // ExtractAssociatedIcon throws for folders and missing paths, which falls through
                // to the default icon below.
                using (Icon icon = Icon.ExtractAssociatedIcon(filePath))
                {
                    bitmap = icon.ToBitmap();
                }
            }
            catch (Exception)
            {
                // フォルダや見つからないファイルは、アプリケーションの標準アイコンにする
            }
            if (bitmap == null)
            {
                bitmap = SystemIcons.Application.ToBitmap();
            }
            // The using also disposes the fallback bitmap once it has been written.
            using (bitmap)
            {
                bitmap.Save(imagePath, ImageFormat.Png);
            }
        }

        // 状態ラベルの文字：EXE とつないだものは「+」、.exe は「EXE」、その他は空
        private string GetStatusLabel(string filePath, string exePath, string plusMark)
        {
            // "+" wins over the extension: "a.exe" with exePath set gives "+", "a.EXE" without one
            // gives "EXE" because the comparison ignores case, and "a.txt" gives "".
            if (plusMark == "+" || !string.IsNullOrEmpty(exePath))
            {
                return "+";
            }
            if (string.Equals(Path.GetExtension(filePath), ".exe", StringComparison.OrdinalIgnoreCase))
            {
                return "EXE";
            }
            return "";
        }

        //--------------------------------------------------------
        // タブの格子のうち、その位置に一番近い空いたマス（埋まっていれば次のマス）へ置く
        //--------------------------------------------------------
        private IconData AdjustItemPosition(List<IconData> existingItems, IconData item)
        {
            // Column count comes from the tab control's width and is at least 1; for example width
            // 560 gives (560-10)/110 = 5 columns.
            int columns = Math.Max(1, (tabLauncher.DisplayRectangle.Width - LauncherGridLeft) / LauncherCellWidth);

            var occupied = new HashSet<int>();
            foreach (var existing in existingItems)
            {
                // The item itself is skipped, so dropping an icon back on its own cell keeps that
                // cell.
                if (!ReferenceEquals(existing, item))
                {
                    occupied.Add(GetLauncherCell(existing.Location, columns));
                }
            }

            int cell = GetLauncherCell(item.Location, columns);
            // Linear probing: a full cell moves on to the next one and wraps to the start of the
            // next row. With 5 columns a taken cell 4 moves to cell 5 (row 1, column 0). Rows have
            // no limit, so the loop always ends.
            while (occupied.Contains(cell))
            {
                cell++;
            }
            // Example: cell 7 with 5 columns is column 2, row 1, giving (230, 146). The same
            // object is changed in place and returned.
            item.Location = new Point(LauncherGridLeft + (cell % columns) * LauncherCellWidth, LauncherGridTop + (cell / columns) * LauncherCellHeight);
            return item;
        }

        // 位置に一番近いマスの番号（左上から右へ、行の終わりで次の行へ）
        private int GetLauncherCell(Point location, int columns)
        {
            // Rounds to the nearest cell. Example: (180, 120) gives column round(170/110 = 1.55) =
            // 2 and row round(70/96 = 0.73) = 1, which is cell 7 with 5 columns.
            int column = (int)Math.Round((location.X - LauncherGridLeft) / (double)LauncherCellWidth);
            int row = (int)Math.Round((location.Y - LauncherGridTop) / (double)LauncherCellHeight);
            // Columns past the right edge are clamped to the last column and negative rows to row
            // 0.
            column = Math.Min(Math.Max(0, column), columns - 1);
            row = Math.Max(0, row);
            return row * columns + column;
        }

        // EXE とつないだアイコンには、右下にその EXE のアイコンを小さく描く
        private void DrawExeIcon(object sender, PaintEventArgs e, string exePath)
        {
            var pb = sender as PictureBox;
            if (pb == null || string.IsNullOrEmpty(exePath))
            {
                return;
            }
            try
            {
                // Uses the same image naming as SaveIcon, so the linked EXE's PNG is found by its
                // base name.
                string imagePath = Path.Combine(dataFolderPath, Path.GetFileNameWithoutExtension(exePath) + ".png");
                if (!File.Exists(imagePath))
                {
                    // The image is created on the first paint that needs it.
                    SaveIcon(exePath);
                }
                // ファイルをロックしないようにストリームから読む
                using (var stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
                using (var image = Image.FromStream(stream))
                {
                    // Drawn 24x24 in the bottom-right corner with a 2-pixel margin.
                    e.Graphics.DrawImage(image, new Rectangle(pb.Width - 26, pb.Height - 26, 24, 24));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXE アイコンの描画中にエラーが発生しました: " + ex.Message);
            }
        }

        // 長いファイル名は maxLength 文字で切って「...」を付ける
        private string ShortenFileName(string fileName, int maxLength)
        {
            // Example: "abcdefghij" with maxLength 8 gives "abcdefgh...", three characters longer
            // than maxLength.
            if (fileName == null || fileName.Length <= maxLength)
            {
                return fileName;
            }
            return fileName.Substring(0, maxLength) + "...";
        }

        //--------------------------------------------------------
        // アイコンのマウス操作
        //  300ms 押し続けると移動モード。移動モードで動かすとアイコンが動き、離した所のマスに置いて保存する。
        //  動かさずに離すと起動（「シングルクリックで起動」の時はクリックで起動）。
        //--------------------------------------------------------
        private void HoldTimer_Tick(object sender, EventArgs e)
        {
            // Stopped on the first tick, so the timer fires at most once per press.
            holdTimer.Stop();
            if (dragPictureBox != null)
            {
                _holdMoveMode = true;
                // Brought to the front so it is drawn over the other icons while it moves.
                dragPictureBox.BringToFront();
                dragPictureBox.Cursor = Cursors.SizeAll;
            }
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            var pb = sender as PictureBox;
            // Only left presses on icons with an IconData tag start a hold; the trash icon has a
            // string tag and is ignored.
            if (e.Button != MouseButtons.Left || pb == null || !(pb.Tag is IconData) || pb.Parent == null)
            {
                return;
            }

            dragPictureBox = pb;
            // The name label is found by its exact position under the icon.
            dragLabel = FindFileNameLabel(pb);
            // Clears the preview state left over from an earlier drag.
            statusLabel = null;
            w_dragPictureBox = null;
            w_dragLabel = null;
            w_statusLabel = null;
            trashPictureBox = FindTrashIcon(pb.Parent) ?? trashPictureBox;

            // HandleDragMove は tabLauncher の座標で動かすので、押した所とアイコンの左上の差を取っておく
            _mouseDownScreenPoint = pb.PointToScreen(e.Location);
            // Example: a press at client point (250, 170) on an icon at (230, 146) gives an offset
            // of (20, 24).
            Point clientPoint = tabLauncher.PointToClient(_mouseDownScreenPoint);
            offset = new Point(clientPoint.X - pb.Left, clientPoint.Y - pb.Top);

            _holdMoveMode = false;
            _movedWhileHolding = false;
            // Stopping before starting restarts the countdown if the timer was still running.
            holdTimer.Stop();
            holdTimer.Start();
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves count only in move mode and only for the icon that was pressed.
            if (!_holdMoveMode || dragPictureBox == null || sender != dragPictureBox)
            {
                return;
            }
            if (!_movedWhileHolding)
            {
                // 手ぶれ程度は移動としない
                Size dragSize = SystemInformation.DragSize;
                // The SystemInformation.DragSize rectangle is centred on the press point; small
                // movements inside it are not treated as a move.
                var dragRect = new Rectangle(_mouseDownScreenPoint.X - dragSize.Width / 2, _mouseDownScreenPoint.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
                if (dragRect.Contains(dragPictureBox.PointToScreen(e.Location)))
                {
                    return;
                }
                _movedWhileHolding = true;
            }
            // Once the threshold is passed, every later move goes to HandleDragMove without
            // checking again.
            HandleDragMove(sender, e);
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            holdTimer.Stop();

            // The press state is read first and then cleared, so later MouseMove events are
            // ignored.
            var pb = dragPictureBox;
            bool held = _holdMoveMode;
            _holdMoveMode = false;
            dragPictureBox = null;
            if (pb == null)
            {
                return;
            }
            pb.Cursor = Cursors.Default;

            // A moved icon is snapped and saved and never launched. An unmoved hold launches only
            // when quick mode is off; with quick mode on, MouseClick launches instead, and with it
            // off a short press launches nothing.
            if (_movedWhileHolding)
            {
                EndIconMove(pb);
            }
            else if (held && !chkQuickExecMode.Checked)
            {
                // 300ms のプレスで起動
                ExecLauncherItem(pb.Tag as IconData);
            }
            dragLabel = null;
        }

        private void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // シングルクリックで起動（移動した時は起動しない）
            if (e.Button == MouseButtons.Left && chkQuickExecMode.Checked && !_movedWhileHolding)
            {
                // A null tag just returns inside ExecLauncherItem.
                ExecLauncherItem((sender as PictureBox)?.Tag as IconData);
            }
        }

        // 状態ラベルはアイコンの子なので、アイコンの座標に直してアイコンの処理へ回す
        private void StatusLabel_MouseDown(object sender, MouseEventArgs e)
        {
            ForwardToPictureBox(sender, e, PictureBox_MouseDown);
        }

        private void StatusLabel_MouseMove(object sender, MouseEventArgs e)
        {
            ForwardToPictureBox(sender, e, PictureBox_MouseMove);
        }

        private void StatusLabel_MouseUp(object sender, MouseEventArgs e)
        {
            ForwardToPictureBox(sender, e, PictureBox_MouseUp);
        }

        private static void ForwardToPictureBox(object sender, MouseEventArgs e, MouseEventHandler handler)
        {
            var label = sender as Label;
            var pb = label?.Parent as PictureBox;
            if (pb != null)
            {
                // The label's coordinates are turned into the icon's before calling the icon
                // handler, so the offset and threshold math stays in icon coordinates.
                handler(pb, ToPictureBoxMouseEventArgs(label, e));
            }
        }

        private void StatusLabel_MouseClick(object sender, MouseEventArgs e)
        {
            var label = sender as Label;
            var pb = label?.Parent as PictureBox;
            if (pb == null)
            {
                return;
            }
            MouseEventArgs args = ToPictureBoxMouseEventArgs(label, e);
            // The label covers part of the icon, so a right click opens the icon's own menu at the
            // translated point.
            if (e.Button == MouseButtons.Right)
            {
                // 右クリックはアイコンのメニュー
                pb.ContextMenuStrip?.Show(pb, args.Location);
            }
            else
            {
                PictureBox_MouseClick(pb, args);
            }
        }

        private static MouseEventArgs ToPictureBoxMouseEventArgs(Label label, MouseEventArgs e)
        {
            // Example: a label at (40, 60) inside the icon with a press at (5, 3) gives (45, 63).
            return new MouseEventArgs(e.Button, e.Clicks, e.X + label.Left, e.Y + label.Top, e.Delta);
        }

        // タブのゴミ箱（無ければ null）
        private static PictureBox FindTrashIcon(Control tabPage)
        {
            return tabPage.Controls.OfType<PictureBox>().FirstOrDefault(c => c.Tag != null && c.Tag.ToString() == "TrashIcon");
        }

        // アイコンの下の名前ラベル
        private Label FindFileNameLabel(PictureBox pb)
        {
            foreach (Control control in pb.Parent.Controls)
            {
                var label = control as Label;
                // A name label that is not exactly at the icon's left edge and directly under it
                // is not found, and null is returned.
                if (label != null && (label.Tag as string) == "FileNameLabel" && label.Left == pb.Left && label.Top == pb.Top + pb.Height)
                {
                    return label;
                }
            }
            return null;
        }

        // 移動を終えたアイコンを格子のマスに置いて保存する
        private void EndIconMove(PictureBox pb)
        {
            // An icon whose parent is not a TabPage is left unsaved.
            var tabPage = pb.Parent as TabPage;
            var iconData = pb.Tag as IconData;
            if (tabPage == null || iconData == null)
            {
                return;
            }

            // スクロールしている分を足した（スクロールしていない時の）位置で覚える
            var scroll = new Size(tabPage.HorizontalScroll.Value, tabPage.VerticalScroll.Value);
            iconData.Location = pb.Location + scroll;
            AdjustItemPosition(GetExistingItems(tabPage), iconData);
            pb.Location = iconData.Location - scroll;
            if (dragLabel != null)
            {
                // Kept directly under the icon so FindFileNameLabel finds it on the next press.
                dragLabel.Location = new Point(pb.Left, pb.Top + pb.Height);
            }

            // Saves every tab, not just this icon.
            SaveData();

            // EXE とのつながりが変わった時は、EXE のアイコンの描画も変わるので作り直す（離した後で）
            if (w_dragPictureBox != null)
            {
                w_dragPictureBox = null;
                w_dragLabel = null;
                w_statusLabel = null;
                // BeginInvoke defers the rebuild until the current mouse handler has returned,
                // because the rebuild disposes the controls that handler is using.
                BeginInvoke((Action)UpdateLauncherData);
            }
        }

        //--------------------------------------------------------
        // ランチャーアイテムを起動する（「+」はつないだ EXE でそのファイルを開く）
        //--------------------------------------------------------
        private void ExecLauncherItem(IconData iconData)
        {
            if (iconData == null)
            {
                return;
            }
            // "+" without an EXE_Path opens the file itself.
            bool withExe = iconData.Status == "+" && !string.IsNullOrEmpty(iconData.EXE_Path);
            string fileName = withExe ? iconData.EXE_Path : iconData.FilePath;

            // Folders pass this check too and are opened through the shell.
            if (!File.Exists(fileName) && !Directory.Exists(fileName))
            {
                Console.Beep();
                ConfirmStatusFrame frm = new ConfirmStatusFrame();
                frm.DoFade("ファイルが存在しません");
                frm.Dispose();
                return;
            }

            Process process;
            try
            {
                // Shell execute lets documents and folders open through their file association;
                // the working directory is the target's own folder.
                var startInfo = new ProcessStartInfo(fileName)
                {
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(fileName)
                };
                if (withExe)
                {
                    // Quotes keep a path with spaces as a single argument.
                    startInfo.Arguments = "\"" + iconData.FilePath + "\"";
                }
                // With shell execute, Process.Start can return null, for example when an existing
                // process handles the file; the topmost step is then skipped.
                process = Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine("起動できませんでした: " + ex.Message);
                Console.Beep();
                return;
            }

            // 「最前面で起動」
            if (chkExecMode_HWND_TOPMOST.Checked && process != null)
            {
                try
                {
                    try
                    {
                        // Waits up to 5000 ms on the UI thread, and the form does not respond
                        // during the wait.
                        process.WaitForInputIdle(5000);
                    }
                    catch (InvalidOperationException)
                    {
                        // メッセージループの無いプロセス
                    }
                    // Refresh makes MainWindowHandle be read again after the wait.
                    process.Refresh();
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        // The window is restored, then made topmost without moving or resizing,
                        // then given focus.
                        ShowWindow(hwnd, SW_SHOWNORMAL);
                        ShowWindow(hwnd, SW_RESTORE);
                        SetWindowPos(hwnd, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                        SetForegroundWindow(hwnd);
                    }
                }
                catch (Exception ex)
                {
                    // 既に終了したプロセスなど
                    Console.WriteLine("最前面にできませんでした: " + ex.Message);
                }
            }
        }

        //--------------------------------------------------------
        // 「データ整理」：launcherData.dat を控えてから、重複と無くなったファイルを除き、
        //  アイコン画像も作り直す
        //--------------------------------------------------------
        private void btnLauncherData_Fix_and_BackUp_Click(object sender, EventArgs e)
        {
            List<IconData> iconDataList;
            try
            {
                // バックアップ（Data\launcherData_backup_yyyyMMdd_HHmmss.dat）
                if (File.Exists(dataFilePath))
                {
                    // The timestamp gives each backup its own name, down to the second; a
                    // same-second copy overwrites the earlier one.
                    string backupPath = Path.Combine(Path.GetDirectoryName(dataFilePath), $"launcherData_backup_{DateTime.Now:yyyyMMdd_HHmmss}.dat");
                    File.Copy(dataFilePath, backupPath, true);
                    Console.WriteLine("Backup " + backupPath);
                }
                // The list is loaded only after the backup, so a load failure still leaves a
                // backup.
                iconDataList = LoadExistingIconData();
            }
            catch (Exception ex)
            {
                Console.WriteLine("ランチャーデータの整理中にエラーが発生しました: " + ex.Message);
                Console.Beep();
                return;
            }

            // 整理：同じタブの同じファイルは一つに、無くなったファイルは外す
            var fixedList = new List<IconData>();
            foreach (var iconData in iconDataList)
            {
                if (!File.Exists(iconData.FilePath) && !Directory.Exists(iconData.FilePath))
                {
                    continue;
                }
                // Keeps the first entry for each tab and path pair; the path comparison is exact
                // and case-sensitive. The same file on different tabs is kept on each tab.
                if (fixedList.Any(icon => icon.TabIndex == iconData.TabIndex && icon.FilePath == iconData.FilePath))
                {
                    continue;
                }
                fixedList.Add(iconData);
            }

            // 全部消して（アイコン画像も）、整理した一覧から作り直す
            DeleteAllLauncherItemsAndData();
            // Written before the rebuild, because UpdateLauncherData reads through
            // LoadExistingIconData and must see the tidied list.
            SaveIconDataListToJson(fixedList);
            UpdateLauncherData();
        }

        //--------------------------------------------------------
        // 「設定フォルダを開く」（FormOption と同じ）
        //--------------------------------------------------------
        private void btnCurFolderOpen_Click(object sender, EventArgs e)
        {
            // フェード処理
            ConfirmStatusFrame f1 = new ConfirmStatusFrame();
            f1.DoFade("設定フォルダを開きます", null);
            f1.Dispose();

            // The same Data folder that holds launcherData.dat.
            string sFolder = AppTool.GetRootFolder() + "\\Data\\";

            // 指定フォルダーがなければ作る
            FileManager.CheckExistDirectoryAndCreate(sFolder);

            try
            {
                Process.Start("explorer.exe", sFolder);
            }
            catch (Exception)
            {
                // エクスプローラーの無い環境
                Console.Beep();
                return;
            }

            // フォーム ON/OFF ＭＵＳＩＣ 非表示
            if (Form_ON_OFF_Music.Instance != null && !Form_ON_OFF_Music.Instance.IsDisposed)
            {
                // The main form is hidden only while a live Form_ON_OFF_Music instance exists.
                this.Visible = false;
            }
        }
    }
}

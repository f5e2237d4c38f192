/*
 * Holds the options dialog that loads persisted settings from Data\SystemData_Main.xml into its
 * controls and writes them back through SavePrefFile_GlobalObject. On save it also copies some
 * flags into static fields on FormMain and pushes the clock-size choice to FormBlackScreen. The
 * buttons hand work to other singleton forms such as FormToTaskTray, FormSleepBlocker and
 * FormEnabledSpeak, after checking that each one exists and is not disposed. The save-and-start
 * handler first records which displays show a visible black screen, then saves the settings. It
 * then either restarts those screens and pushes the matching monitor panels behind them, or
 * resumes and rebuilds the panels. The monitor count comes from FormMain when it is alive,
 * otherwise from Screen.AllScreens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;




namespace AppManager
{
	public partial class FormOption : Form
	{
		/// <summary>
		/// Backing field for the singleton. The setter below can replace it directly, and assigning
		/// null makes the next read build a fresh form.
		/// </summary>
		private static FormOption _instance;
		public static FormOption Instance
		{
			get
			{
				// The form is created lazily, and again after it has been disposed. Hiding the
				// form with Visible = false keeps this same instance, along with its control
				// states, for the next access.
				if (_instance == null || _instance.IsDisposed) { _instance = new FormOption(); }
				return _instance;
			}
			set { _instance = value; }
		}

		// フォームレベルのイベントハンドラにより変更が行われ、再帰的に呼び出されないようにする
		private bool _isNormalizingMutualExclusiveCheckBoxes_UserFunc = false;

		private void NormalizeMutualExclusiveCheckBoxes_UserFunc(System.Windows.Forms.Control changedControl = null)
		{
			if (_isNormalizingMutualExclusiveCheckBoxes_UserFunc) return;
			_isNormalizingMutualExclusiveCheckBoxes_UserFunc = true;

			try
			{
				bool doNotUseFormMonitorPanel = cbDo_not_Use_the_FormMonitorPanel_Func.Checked = false;
				bool usePrevention = cbFormOption_UseFormBlackScreenAsScreensaver.Checked;
				bool burnInMeasure = cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked;

				// 「外部モニターの液晶保護」と「外部モニターのデスクトップ整頓」は同時に選択できない
				if (doNotUseFormMonitorPanel && usePrevention)
				{
					if (changedControl == cbDo_not_Use_the_FormMonitorPanel_Func)
					{
						cbFormOption_UseFormBlackScreenAsScreensaver.Checked = false;
						usePrevention = false;
					}
					else
					{
						cbDo_not_Use_the_FormMonitorPanel_Func.Checked = false;
						doNotUseFormMonitorPanel = false;
					}
				}

				bool canOperateBurnInCheckBox = !doNotUseFormMonitorPanel && usePrevention;

				// 操作できない場合はチェックを外す
				if (!canOperateBurnInCheckBox)
				{
					cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked = false;
					cbFormOption_UseFormBlackScreenAsScreensaver.Checked = false;
				}

				cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Enabled = canOperateBurnInCheckBox;

				// ON にしたら、もう一方はデフォルト (OFF) に戻す
				if (cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked)
				{
					cbDo_not_Use_the_FormMonitorPanel_Func.Checked = false;
					cbFormOption_UseFormBlackScreenAsScreensaver.Checked = true;
				}

				groupBoxSelectClockSize.Enabled = cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Enabled;
			}
			finally
			{
				_isNormalizingMutualExclusiveCheckBoxes_UserFunc = false;
			}
		}

		private void cbDo_not_Use_the_FormMonitorPanel_Func_Click(object sender, EventArgs e)
		{
		}

		private void cbFormOption_UseFormBlackScreenAsScreensaver_Click(object sender, EventArgs e)
		{
		}


		private void cbDo_not_Use_the_FormMonitorPanel_Func_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void cbFormOption_UseFormBlackScreenAsScreensaver_CheckedChanged(object sender, EventArgs e)
		{
		}
			 

		private void cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays_CheckedChanged(object sender, EventArgs e)
		{
		}



		/// <summary>
		/// InitializeComponent must run first so the designer-created controls exist before any
		/// other code touches the form.
		/// </summary>
		public FormOption()
		{
			InitializeComponent();

			// フォームのアイコンを変更する
			this.Icon = AppManager.Properties.Resources.APL_ICON_002;   // フォームのアイコンを変更を優先

			// 最大化禁止
			this.MaximizeBox = false;
			// A fixed dialog border with no maximize box keeps the hand-placed control layout at
			// its designed client size.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
		}


		private void FormOption_Load(object sender, EventArgs e)
		{

			// These bounds override the designer's 1..1440 range with 1..99 in steps of 5. They
			// are set before LoadPrefFile_GlobalObject so that its range check uses the narrowed
			// bounds.
			numericUpDown_For_FormBlack.Minimum = 1;
			numericUpDown_For_FormBlack.Increment = 5;
			numericUpDown_For_FormBlack.Maximum = 99;

			// 現フォルダの全 PCの設定ファイル （ ～ .xml ）を読み込み、存在しなければ作られる
			LoadPrefFile_GlobalObject();
		}


		// ---------[ グローバルオブジェクトデータファイル Read/Write ]---------

		// Read は、 Load 時
		public void LoadPrefFile_GlobalObject()
        {
			// The folder is built from the application root and created if missing. The file name
			// is then stored on the GlobalObject_002 statics before the read, which creates the
			// file if it does not exist.
			GlobalObject_002.DataPath = AppTool.GetRootFolder() + "\\Data";

			// 指定フォルダーがなければ作る
			FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);
			// 設定ファイル名
			GlobalObject_002.SysFileName = GlobalObject_002.DataPath + "\\SystemData_Main.xml";

			// データファイルがなければ、作る
			GlobalObject_002.Instance.Read_002(GlobalObject_002.SysFileName);

			cbDo_not_Use_the_FormMonitorPanel_Func.Checked = GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func = false;

			// The burn-in flag is copied both into the checkbox and into FormMain's static field,
			// so FormMain sees the stored value without opening this form.
			cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked = GlobalObject_002.Instance.SerializeVar.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;
			FormMain.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays = GlobalObject_002.Instance.SerializeVar.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;

			// デフォルトの時計サイズ
			var clockPreset = GlobalObject_002.Instance.SerializeVar.SetDefaultClockSizePreset;
			// These strings match the ones SavePrefFile_GlobalObject writes. Any other value,
			// including null or empty, falls to the default and selects Small.
			switch (clockPreset)
			{
				case "Small": SmallClock.Checked = true; break;
				case "Medium": MediumClock.Checked = true; break;
				case "Large": LargeClock.Checked = true; break;
				case "None": NoneClock.Checked = true; break;
				default: SmallClock.Checked = true; break;
			}


			// Loaded the same way as the burn-in flag: into the checkbox and into FormMain's
			// static copy.
			cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Checked = GlobalObject_002.Instance.SerializeVar.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;
			FormMain.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected = GlobalObject_002.Instance.SerializeVar.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;

			// マウスカーソル・画面スリープ
			cbFormOption_UseFormBlackScreenAsScreensaver.Checked = GlobalObject_002.Instance.SerializeVar.FormOption_cbUseFormBlackScreenAsScreensaver_Flag;
			cbDo_not_Reset_Display_Brightness.Checked = GlobalObject_002.Instance.SerializeVar.cbDo_not_Reset_Display_Brightness_Flag;


			// マウスカーソル・画面スリープ時間・値（分）
			int savedMinutes = GlobalObject_002.Instance.SerializeVar.FormOption_numericUpDown_For_FormBlackScreen;

			// The stored minutes are accepted only inside the 1..99 range set in Load. For
			// example, 45 is kept, while 0 or 120 becomes 10.
			if (savedMinutes >= numericUpDown_For_FormBlack.Minimum && savedMinutes <= numericUpDown_For_FormBlack.Maximum)
			{
				numericUpDown_For_FormBlack.Value = savedMinutes;
			}
			else
			{   // 範囲外
				numericUpDown_For_FormBlack.Value = 10;
			}
		}



		// メモリ上に持っているデータを、ファイルに書きこんで保存
		private void SavePrefFile_GlobalObject()
		{
			GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func = cbDo_not_Use_the_FormMonitorPanel_Func.Checked = false;

			// 画面焼き防止対策「外部ディスプレイ焼き付け防止（新）」
			GlobalObject_002.Instance.SerializeVar.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays = cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked;
			FormMain.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays = cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Checked;

			GlobalObject_002.Instance.SerializeVar.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected = cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Checked;
			FormMain.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected = cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Checked;

			// デフォルトの時計サイズ
			string clockPreset = "";
			// Each branch stores the preset as the default for new black screens and applies it to
			// every black screen already open. It also keeps the matching string for the file, so
			// a change takes effect without reopening those screens.
			if (SmallClock.Checked)
			{
				clockPreset = "Small";
				FormBlackScreen.SetDefaultClockSizePreset(FormBlackScreen.ClockSizePreset.Small);
				FormBlackScreen.ApplyClockSizePresetToAllOpenForms(FormBlackScreen.ClockSizePreset.Small);
			}
			else if (MediumClock.Checked)
			{
				clockPreset = "Medium";
				FormBlackScreen.SetDefaultClockSizePreset(FormBlackScreen.ClockSizePreset.Medium);
				FormBlackScreen.ApplyClockSizePresetToAllOpenForms(FormBlackScreen.ClockSizePreset.Medium);
			}
			else if (LargeClock.Checked)
			{
				clockPreset = "Large";
				FormBlackScreen.SetDefaultClockSizePreset(FormBlackScreen.ClockSizePreset.Large);
				FormBlackScreen.ApplyClockSizePresetToAllOpenForms(FormBlackScreen.ClockSizePreset.Large);
			}
			else if (NoneClock.Checked)
			{
				clockPreset = "None";
				FormBlackScreen.SetDefaultClockSizePreset(FormBlackScreen.ClockSizePreset.None);
				FormBlackScreen.ApplyClockSizePresetToAllOpenForms(FormBlackScreen.ClockSizePreset.None);
			}
			else
			{
				// どれも選択されていない場合は小をデフォ値とする
				clockPreset = "Small";
				FormBlackScreen.SetDefaultClockSizePreset(FormBlackScreen.ClockSizePreset.Small);
				FormBlackScreen.ApplyClockSizePresetToAllOpenForms(FormBlackScreen.ClockSizePreset.Small);
			}
			// The string saved here is what the switch in LoadPrefFile_GlobalObject reads back on
			// the next load.
			GlobalObject_002.Instance.SerializeVar.SetDefaultClockSizePreset = clockPreset;


			// マウスカーソル・画面スリープ
			GlobalObject_002.Instance.SerializeVar.FormOption_cbUseFormBlackScreenAsScreensaver_Flag = cbFormOption_UseFormBlackScreenAsScreensaver.Checked;
			GlobalObject_002.Instance.SerializeVar.cbDo_not_Reset_Display_Brightness_Flag = cbDo_not_Reset_Display_Brightness.Checked;


			// マウスカーソル・画面スリープ時間・値（分）
			GlobalObject_002.Instance.SerializeVar.FormOption_numericUpDown_For_FormBlackScreen = (int)numericUpDown_For_FormBlack.Value;


			// The path is rebuilt the same way as in LoadPrefFile_GlobalObject, so the write goes
			// to the file that was read.
			GlobalObject_002.DataPath = AppTool.GetRootFolder() + "\\Data";

			// 指定フォルダーがなければ作る
			FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

			// 設定ファイル名
			GlobalObject_002.SysFileName = GlobalObject_002.DataPath + "\\SystemData_Main.xml";

			// データファイル
			GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
		}


		// 「デスクトップの整頓」ボタン

		private void btnRestore_Desktop_Icon_Positions_Click(object sender, EventArgs e)
		{
            // The options form hides first. The layout manager opens only when the tray form still
            // exists; otherwise the click only hides this form.
            this.Visible = false;

			if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
			{
				FormToTaskTray.Instance.OpenDesktopLayoutManager_ForPrimary();
			}
		}



		private void btnSaveData_Click(object sender, EventArgs e)
		{
        }

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Hides rather than closes, so the Instance getter returns this same form and its
			// unsaved control states next time.
			this.Visible = false;
		}


		// 「操作パネルを閉じる」
		private void btnClose_the_Main_panel_Click(object sender, EventArgs e)
		{
			// Settings are written before the operation panel hides, so its state is saved even if
			// nothing else is done.
			SavePrefFile_GlobalObject();

			// Form To TaskTray 非表示
			if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
			{
				FormToTaskTray.Instance.Visible = false;
			}
		}

		// 「操作パネルを開く」
		private void btnOpen_the_Main_panel_Click(object sender, EventArgs e)
		{
			// Form To TaskTray　表示
			if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
			{
				FormToTaskTray.Instance.LockBackMove(40);

				FormToTaskTray.Instance.Visible = true;
				FormToTaskTray.Instance.WindowState = FormWindowState.Normal;


				// わざと 最前面ボタンを起動して テキストだけ変えて、タスクバー表示は隠す
				FormToTaskTray.Instance.btnTopMost.Text = "最前面へ";
				FormToTaskTray.Instance.btnTopMost_Click(sender, e);


			}
        }

		private void FormOption_VisibleChanged(object sender, EventArgs e)
		{
		}



		protected override void OnShown(EventArgs e)
		{
			// Shown is raised only the first time a form is displayed. Because this form is hidden
			// rather than closed, the label keeps the count from that first display until the
			// instance is recreated.
			base.OnShown(e);

			// このフォームは FormMain / ApplicationRoot / MonitorPanel 系の起動中に生成されることがあるため、
			// ここで FormMain.IsConnectedExtetctMonitor() / IsConnectedMonitors() を呼ばない。
			// 再帰の原因になりやすいので、最後に保存された assignments が無い場合は Screen.AllScreens を直接見る。

			int curMonitorCount = 0;
			if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
			{
				// The same two-way lookup is repeated in the handlers below: FormMain's stored
				// count when FormMain is alive, otherwise the current number of screens.
				curMonitorCount = FormMain.Instance.GetLastMonitorCountOrNow();
			}
			else
			{
				curMonitorCount = Screen.AllScreens.Length;
			}

			labelCurMonitorCount.Text = $"現在使用しているモニターの数： {curMonitorCount} 台";
		}

		private void btnOpenFormEnabledSpeak_Click(object sender, EventArgs e)
		{
			// Does nothing when the speak form is missing or disposed.
			if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
			{
				// フォームの位置をマウスポインタ位置にして開く
				Point curPoint = Cursor.Position; // スクリーン全体（複数モニター含む）での座標〔 X , Y 〕
				// Cursor.Position is in virtual-screen coordinates, so the form can land on
				// whichever monitor holds the pointer.
				FormEnabledSpeak.Instance.Location = curPoint;
				FormEnabledSpeak.Instance.AdjustFormSize(99);
			}
		}

		private void btnCurFolderOpen_Click(object sender, EventArgs e)
		{
			// フェード処理
			ConfirmStatusFrame frm = new ConfirmStatusFrame();
			// The fade frame is disposed as soon as DoFade returns, before Explorer is started.
			frm.DoFade("設定フォルダを開きます", null);
			frm.Dispose();

			// The folder is created if missing before Explorer is asked to open it.
			string sFolder = AppTool.GetRootFolder() + "\\Data\\";

			// 指定フォルダーがなければ作る
			FileManager.CheckExistDirectoryAndCreate(sFolder);

			System.Diagnostics.Process.Start("explorer.exe", sFolder);


			// フォーム ON/OFF ＭＵＳＩＣ 非表示
			if (Form_ON_OFF_Music.Instance != null && !Form_ON_OFF_Music.Instance.IsDisposed)
			{
				// The options form hides only when the music form instance exists and is not
				// disposed; otherwise it stays visible after the folder opens.
				this.Visible = false;
			}
		}

		// 「スリープ禁止」機能

		private async void btnFormSleepBlocker_Click(object sender, EventArgs e)
		{
            // FormSleepBlocker 表示
            if (FormSleepBlocker.Instance != null && !FormSleepBlocker.Instance.IsDisposed)
			{
                // ここで移さないとダメ
                this.Visible = false;

                // Turning TopMost on and then off brings the blocker to the front once without
                // leaving it pinned above other windows.
                FormSleepBlocker.Instance.TopMost = true;
				FormSleepBlocker.Instance.Visible = true;
				FormSleepBlocker.Instance.BringToFront();
				FormSleepBlocker.Instance.WindowState = FormWindowState.Normal;
				FormSleepBlocker.Instance.TopMost = false;

				// 「にゃんトーク」有効に対応したメッセージ

				if (GlobalObject_002.Instance.SerializeVar.chkLong_ON_OFF_MusicEnabledSpeak)
				{
					string message = "音楽を再生している時など、ウィンドウズをスリープしたくない場合に使います。（機能実行中はデスクトップの周りに赤い　枠線が描画されます）";

					bool adjustSpeed = true;
					await FormSpeakSetting.Instance.SpeakMessageAsync(message, adjustSpeed);    //「にゃんトーク」発声単一
				}

			}
		}


		/// <summary>
		/// CheckBox toggles Checked before raising Click, so Checked already holds the new state
		/// here. With one monitor, ticking the box triggers the spoken notice, unticking it does
		/// not, and the tick is never undone.
		/// </summary>
		private async void cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected_Click(object sender, EventArgs e)
		{
			int curMonitorCount = 0;
			if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
			{
				curMonitorCount = FormMain.Instance.GetLastMonitorCountOrNow();
			}
			else
			{
				curMonitorCount = Screen.AllScreens.Length;
			}

			// For example, a count of 1 with the box just checked triggers the message, while a
			// count of 2 stays silent.
			if (curMonitorCount <= 1 && cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Checked)
			{
				string message = "モニターが2台以上接続されていない場合は、内蔵モニターの Escape キーによる液晶保護解除を無効にする必要はありません。Escape キーで液晶保護を解除したくない場合のみ、このチェックボックスを ＯＮ にしてください。";

				bool adjustSpeed = true;
				await FormSpeakSetting.Instance.SpeakMessageAsync(message, adjustSpeed);    //「にゃんトーク」発声単一
			}
		}

		/// <summary>
		/// Works like the hotkey handler above: the notice is spoken only when the box has just
		/// been checked and at most one monitor is counted.
		/// </summary>
		private async void cbDo_not_Reset_Display_Brightness_Click(object sender, EventArgs e)
		{
			int curMonitorCount = 0;
			if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
			{
				curMonitorCount = FormMain.Instance.GetLastMonitorCountOrNow();
			}
			else
			{
				curMonitorCount = Screen.AllScreens.Length;
			}

			if (curMonitorCount <= 1 && cbDo_not_Reset_Display_Brightness.Checked)
			{
				string message = "モニターが2台以上接続されていない場合は、スリープからの復帰時の「モニターの明るさを戻す処理」を無効にする必要はありません。";

				bool adjustSpeed = true;
				await FormSpeakSetting.Instance.SpeakMessageAsync(message, adjustSpeed);    //「にゃんトーク」発声単一
			}
		}

		//「スクリーンセーバーを終了」
		private async void btnQuit_the_Screensaver_Click(object sender, EventArgs e)
		{
			try
			{
				int curMonitorCount = 0;
				if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
				{
					curMonitorCount = FormMain.Instance.GetLastMonitorCountOrNow();
				}
				else
				{
					curMonitorCount = Screen.AllScreens.Length;
				}

				// スクリーンセーバー機能が有効かチェック
				if (GlobalObject_002.Instance.SerializeVar.FormOption_cbUseFormBlackScreenAsScreensaver_Flag)
				{
					// 外部モニターが接続されているかチェック
					if (curMonitorCount <= 1)
					{
						await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイが接続されていません。何も行われませんでした。", true);
						return;
					}

					// ユーザーFunc終了: 「使用しない」設定が ON の場合は BlackScreen + Timer + FormMonitorPanel を全部止める
					if (GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func)
					{
						try
						{
							FormBlackScreen.StopAllBlackScreensAndTimers_UserFunc(this);
						}
						catch { System.Console.Beep(); }
					}
					else
					{
						// ユーザーFunc終了: 「使用しない」設定が OFF の場合は BlackScreen と Timer だけ止め、FormMonitorPanel は維持する
						try
						{
							FormBlackScreen.StopScreensaverKeepMonitorPanels_UserFunc(this);
						}
						catch
						{
							System.Console.Beep();
						}
					}

					await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイ用のスクリーンセーバーを終了しました。", true);

				}
				else
				{
					await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイのスクリーンセーバー機能が無効です。", true);
				}
			}
			catch
			{
				// Any failure, including one from the speech calls, ends in a beep instead of
				// escaping this async void handler.
				System.Console.Beep();
			}
		}



		private async void btnSavePrefData_Click(object sender, EventArgs e)
		{
			// 保存ボタン押下時点の可視 BlackScreen 端末を、モニター単位ではなく端末単位で保持しておく
			List<string> restartOnVisibleTransitionTargetDeviceNames = GetVisibleBlackScreenDisplayDeviceNames_UserFunc();
			bool hasRestartOnVisibleTransitionTargets = restartOnVisibleTransitionTargetDeviceNames.Count > 0;

			// 電源遷移による一時停止を終了する
			try
			{
				FormBlackScreen.EndSystemPowerTransitionPause_UserFunc();
			}
			catch
			{
			}

			try
			{
				FormBlackScreen.TimeRefresh_FLG = true;
			}
			catch
			{
			}

			// 設定を保存
			SavePrefFile_GlobalObject();

			int curMonitorCount = 0;
			if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
			{
				curMonitorCount = FormMain.Instance.GetLastMonitorCountOrNow();
			}
			else
			{
				curMonitorCount = Screen.AllScreens.Length;
			}

			if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
			{

				// The tray form's own save handler runs next, with the same sender and event
				// arguments.
				FormToTaskTray.Instance.btnSavePrefData_Click(sender, e);

				// マウスカーソル処理あり
				if (GlobalObject_002.Instance.SerializeVar.FormOption_cbUseFormBlackScreenAsScreensaver_Flag)
				{
					// モニターがひとつの場合
					if (curMonitorCount <= 1)
					{
						//*****************************************************
						// 保存が終了しただけの場合

						await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイが接続されていません。設定ファイルを保存しました。", true);    //「にゃんトーク」発声単一
					}
					else
					{
						//*****************************************************
						// スクリーンセーバーをスタンバイ

						await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイ用のスクリーンセーバーをスタンバイし、設定ファイルを保存しました。", true);    //「にゃんトーク」発声単一
					}
				}
				else
				{   //設定「Ｏｆｆ」の場合の　ＭＳＧ　＊＊＊＊＊＊＊＊＊
					await FormSpeakSetting.Instance.SpeakMessageAsync("外部ディスプレイのスクリーンセーバー機能が無効です。設定ファイルを保存しました。", true);
				}
			}

			// 保存時に可視だった BlackScreen がある場合は、それらを再起動してここで終了する
			if (!GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func && hasRestartOnVisibleTransitionTargets)
			{
				try
				{
					FormBlackScreen.TimeRefresh_FLG = true;
				}
				catch
				{
				}

				try
				{
					await Task.Delay(300);
				}
				catch
				{
				}

				try
				{
					FormBlackScreen.RestartVisibleBlackScreensForSleepBlocker_UserFunc(15000);
				}
				catch
				{
				}

				// Five passes spaced 250 ms apart, about 1.25 s in total, repeatedly push the
				// monitor panels on the recorded displays behind the restarted black screens.
				for (int _restartPanelIndex = 0; _restartPanelIndex < 5; _restartPanelIndex++)
				{
					try
					{
						await Task.Delay(250);
					}
					catch
					{
					}
					try
					{
						ForceSendMatchedMonitorPanelsToBack_UserFunc(restartOnVisibleTransitionTargetDeviceNames);
					}
					catch
					{
					}
				}
				return;
			}

			try
			{
				// From here on the path runs only when no visible black screen was recorded, or
				// when the "do not use" flag is on.
				FormBlackScreen.ResumeAfterSleepBlockerStop_UserFunc();
			}
			catch
			{
			}

			// 自動生成抑止ロックを解除
			try
			{
				// The panel manager is taken from FormMain when available, otherwise from the
				// MonitorPanelManager singleton. With neither, the null-conditional call does
				// nothing.
				MonitorPanelManager panelManager = FormMain.Instance?.MonitorPanelMgr;
				if (panelManager == null)
					panelManager = MonitorPanelManager.Instance;

				// The suppression is lifted before the rebuild that follows.
				panelManager?.SuspendAutoBuild_UserFunc(false);
			}
			catch
			{
			}

			// 液晶保護を再構築
			if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
			{
				// The rebuild goes through FormMain's manager when FormMain is alive, otherwise
				// through the singleton, with its failure swallowed.
				FormMain.Instance.MonitorPanelMgr?.ReloadAndRebuild(true);
			}
			else
			{
				// 既存経路が無い場合もシングルトンで追従して復旧
				try { MonitorPanelManager.Instance?.ReloadAndRebuild(true); } catch { }
			}

			// ブラックスクリーンを再起動
			try
			{
				FormBlackScreen.Screensaver_ResetIdleFromStandbyButton(true);
			}
			catch
			{
			}

			try
			{
				FormMonitorPanel.ForceShowAllExternalPanelsByStandby();
			}
			catch
			{
			}

			// 赤枠の維持を開始
			FormSleepBlocker.StartRedFrameKeepAlive_UserFunc();
		}

		/// <summary>
		/// Returns distinct display device names, compared without regard to case, for every
		/// visible, undisposed FormBlackScreen. For example, two black screens on the same display
		/// give one entry. If an exception occurs, the names gathered so far are returned.
		/// </summary>
		private List<string> GetVisibleBlackScreenDisplayDeviceNames_UserFunc()
		{
			List<string> deviceNameList = new List<string>();

			try
			{
				foreach (Form frm in Application.OpenForms)
				{
					FormBlackScreen blackForm = frm as FormBlackScreen;
					if (blackForm == null || blackForm.IsDisposed || !blackForm.Visible)
						continue;

					// Forms whose display cannot be resolved return an empty name and are skipped.
					string deviceName = GetDisplayDeviceNameFromForm_UserFunc(blackForm);
					if (string.IsNullOrEmpty(deviceName))
						continue;

					bool alreadyExists = false;
					for (int _deviceIndex = 0; _deviceIndex < deviceNameList.Count; _deviceIndex++)
					{
						if (string.Equals(deviceNameList[_deviceIndex], deviceName, StringComparison.OrdinalIgnoreCase))
						{
							alreadyExists = true;
							break;
						}
					}

					if (!alreadyExists)
						deviceNameList.Add(deviceName);
				}
			}
			catch
			{
			}

			return deviceNameList;
		}

		private string GetDisplayDeviceNameFromForm_UserFunc(Form frm)
		{
			try
			{
				if (frm == null || frm.IsDisposed)
					return string.Empty;

				Rectangle formBounds = frm.Bounds;
				// The form's center decides its display, and Math.Max keeps zero sizes from
				// breaking the math. For example, bounds of (1920, 0, 1920, 1080) give the point
				// (2880, 540).
				int centerX = formBounds.Left + Math.Max(1, formBounds.Width) / 2;
				int centerY = formBounds.Top + Math.Max(1, formBounds.Height) / 2;

				// Screen.FromPoint returns the closest display when no display contains the point.
				Screen screen = Screen.FromPoint(new Point(centerX, centerY));
				if (screen != null && !string.IsNullOrEmpty(screen.DeviceName))
					return screen.DeviceName;
			}
			catch
			{
			}

			return string.Empty;
		}

		/// <summary>
		/// For each visible, undisposed FormMonitorPanel, finds its display by center point. If the
		/// name matches a target, case-insensitively, the panel is sent behind the black screen.
		/// </summary>
		private void ForceSendMatchedMonitorPanelsToBack_UserFunc(List<string> targetDeviceNames)
		{
			try
			{
				// A null or empty list returns at once without scanning the open forms.
				if (targetDeviceNames == null || targetDeviceNames.Count <= 0)
					return;

				foreach (Form frm in Application.OpenForms)
				{
					FormMonitorPanel panel = frm as FormMonitorPanel;
					if (panel == null || panel.IsDisposed || !panel.Visible)
						continue;

					string deviceName = GetDisplayDeviceNameFromForm_UserFunc(panel);
					if (string.IsNullOrEmpty(deviceName))
						continue;

					bool matched = false;
					for (int _targetIndex = 0; _targetIndex < targetDeviceNames.Count; _targetIndex++)
					{
						if (string.Equals(targetDeviceNames[_targetIndex], deviceName, StringComparison.OrdinalIgnoreCase))
						{
							matched = true;
							break;
						}
					}

					if (matched)
					{
						try
						{
							// A failure on one panel is swallowed so the remaining panels are
							// still processed.
							panel.ForceSendToBackByBlackScreen();
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}
	}
}

namespace AppManager
{
    // タスクバーの表示と自動的に隠す設定
    public class ShowTaskBar
    {
        public void ShowTaskBar_INIT() { }
        public void TaskBar_AutoHide_ON_Setting() { }
        public void TaskBar_AutoHide_OFF_Setting() { }
    }
}

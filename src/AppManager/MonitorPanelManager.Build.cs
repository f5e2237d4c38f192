namespace AppManager
{
    public sealed partial class MonitorPanelManager
    {
        // 接続中の画面から _monitors と _panels を作り直す
        private void BuildOrUpdate()
        {
        }
    }
}

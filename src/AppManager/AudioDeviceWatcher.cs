namespace AudioMediaManager
{
    // 音声デバイスの変化の監視
    public class AudioDeviceWatcher
    {
    }
}

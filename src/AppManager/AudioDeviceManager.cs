namespace AudioMediaManager
{
    // 音声デバイスの一覧
    public class AudioDeviceManager
    {
    }
}

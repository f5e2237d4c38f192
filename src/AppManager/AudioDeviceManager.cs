/*
 * Wraps one Core Audio device enumerator that lists active playback endpoints and is also used by
 * AudioDeviceWatcher for its callbacks, so disposing this class disposes the enumerator for both.
 */
using NAudio.CoreAudioApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioMediaManager
{
    // 音声デバイスの一覧
    public class AudioDeviceManager : IDisposable
    {
        // Core Audio のデバイス列挙（Windows 以外では作れないので、コンストラクタが例外を出す）
        public MMDeviceEnumerator Enumerator { get; }

        public AudioDeviceManager()
        {
            Enumerator = new MMDeviceEnumerator();
        }

        // 有効な出力デバイスの一覧（呼び出し側が使い終わったら Dispose する）
        public List<MMDevice> GetActiveOutputDevices()
        {
            // Render with Active leaves out disabled, unplugged and absent endpoints, and each
            // call builds a new list of MMDevice objects.
            return Enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active).ToList();
        }

        public void Dispose()
        {
            Enumerator.Dispose();
        }
    }
}

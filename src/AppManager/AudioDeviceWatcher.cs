/*
 * Turns Core Audio endpoint notifications into one DevicesChanged event with no arguments, so
 * listeners re-read the device list instead of tracking which device changed. It registers itself
 * on the enumerator owned by AudioDeviceManager. Start and Stop therefore need that manager to be
 * alive, and the watcher should be disposed before the manager.
 */
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using System;

namespace AudioMediaManager
{
    // 音声デバイスの変化の監視
    // 出力デバイスの追加・削除・状態の変化・既定の切り替えを DevicesChanged で知らせる（Core Audio のスレッドから呼ばれる）
    public class AudioDeviceWatcher : IMMNotificationClient, IDisposable
    {
        private readonly MMDeviceEnumerator _enumerator;

        /// <summary>
        /// Guards Start and Stop, so repeated calls neither register the callback twice nor
        /// unregister one that was never added.
        /// </summary>
        private bool _registered = false;

        public event Action DevicesChanged;

        public AudioDeviceWatcher(AudioDeviceManager manager)
        {
            _enumerator = manager.Enumerator;
        }

        public void Start()
        {
            if (_registered) return;
            _enumerator.RegisterEndpointNotificationCallback(this);
            _registered = true;
        }

        public void Stop()
        {
            if (!_registered) return;
            _registered = false;
            _enumerator.UnregisterEndpointNotificationCallback(this);
        }

        public void Dispose()
        {
            Stop();
            // With all handlers dropped, a notification that arrives after Dispose invokes
            // nothing.
            DevicesChanged = null;
        }

        public void OnDeviceStateChanged(string deviceId, DeviceState newState)
        {
            DevicesChanged?.Invoke();
        }

        public void OnDeviceAdded(string pwstrDeviceId)
        {
            DevicesChanged?.Invoke();
        }

        public void OnDeviceRemoved(string deviceId)
        {
            DevicesChanged?.Invoke();
        }

        public void OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
        {
            // 既定のスピーカーの切り替えだけ（マイクは関係しない）
            if (flow == DataFlow.Render)
            {
                DevicesChanged?.Invoke();
            }
        }

        public void OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key)
        {
        }
    }
}

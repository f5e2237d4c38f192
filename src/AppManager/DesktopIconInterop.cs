/*
 * Reads and restores desktop icon positions by sending messages to the desktop's list-view control
 * in explorer. List-view messages that take pointers need memory inside the owning process, so
 * RemoteBuffer opens that process and allocates one page there. LVITEM structures, positions and
 * item text are written to and read back from fixed offsets in that page. GetAllDesktopIcons
 * records each icon's name and screen point, and ApplyIconPositions takes such a list and moves
 * icons with matching names back, converting between screen and list-view client coordinates in
 * each direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace AppManager
{
    // デスクトップ（リストビュー）のアイコンの位置の取得と設定
    internal static class DesktopIconInterop
    {
        private const int LVM_FIRST = 0x1000;
        private const int LVM_GETITEMCOUNT = LVM_FIRST + 4;
        private const int LVM_SETITEMPOSITION = LVM_FIRST + 15;
        private const int LVM_GETITEMPOSITION = LVM_FIRST + 16;
        private const int LVM_GETITEMTEXTW = LVM_FIRST + 115;
        private const uint LVIF_TEXT = 0x0001;

        private const uint PROCESS_VM_OPERATION = 0x0008;
        private const uint PROCESS_VM_READ = 0x0010;
        private const uint PROCESS_VM_WRITE = 0x0020;
        private const uint PROCESS_QUERY_INFORMATION = 0x0400;
        private const uint MEM_COMMIT = 0x1000;
        private const uint MEM_RESERVE = 0x2000;
        private const uint MEM_RELEASE = 0x8000;
        private const uint PAGE_READWRITE = 0x04;

        // explorer 側に確保するバッファ：先頭に LVITEM、256 に POINT、512 からアイコン名
        private const int REMOTE_BUFFER_SIZE = 0x1000;
        /// <summary>
        /// These offsets split the 4096-byte buffer so that the LVITEM at 0 (well under 256 bytes),
        /// the 8-byte POINT at 256 and the text from 512 never overlap; the text region holds (4096
        /// - 512) / 2 = 1792 UTF-16 characters.
        /// </summary>
        private const int REMOTE_POINT_OFFSET = 256;
        private const int REMOTE_TEXT_OFFSET = 512;

        /// <summary>
        /// Name is the list-view item text and ScreenPoint is the item's position in screen
        /// coordinates, which is the same form ApplyIconPositions expects.
        /// </summary>
        public class DesktopIcon
        {
            public string Name;
            public Point ScreenPoint;
        }

        /// <summary>
        /// デスクトップのアイコンを全部、名前とスクリーン座標で返す。
        /// デスクトップのリストビューが見つからない、explorer を開けない時は空のリスト。
        /// </summary>
        public static List<DesktopIcon> GetAllDesktopIcons()
        {
            List<DesktopIcon> result = new List<DesktopIcon>();

            IntPtr listView = FindDesktopListView_UserFunc();
            if (listView == IntPtr.Zero) return result;

            using (RemoteBuffer buf = RemoteBuffer.Open_UserFunc(listView))
            {
                if (buf == null) return result;

                // The item count comes back as the message result; each index from 0 to count - 1
                // is then queried through the same buffer, which is overwritten for every item.
                int count = (int)SendMessage(listView, LVM_GETITEMCOUNT, IntPtr.Zero, IntPtr.Zero).ToInt64();
                for (int i = 0; i < count; i++)
                {
                    // 位置はリストビューのクライアント座標で返るので、スクリーン座標に直す
                    SendMessage(listView, LVM_GETITEMPOSITION, new IntPtr(i), buf.Address + REMOTE_POINT_OFFSET);
                    byte[] pt = buf.Read_UserFunc(REMOTE_POINT_OFFSET, 8);
                    // A failed read skips that icon, so the result can hold fewer entries than
                    // count.
                    if (pt == null) continue;

                    POINT p = new POINT { X = BitConverter.ToInt32(pt, 0), Y = BitConverter.ToInt32(pt, 4) };
                    ClientToScreen(listView, ref p);

                    result.Add(new DesktopIcon
                    {
                        Name = GetItemText_UserFunc(listView, buf, i),
                        ScreenPoint = new Point(p.X, p.Y)
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// 名前が一致するアイコンを指定のスクリーン座標へ移動する。
        /// 同じ名前が複数ある時は、デスクトップ上の順に一つずつ割り当てる。
        /// </summary>
        public static void ApplyIconPositions(List<DesktopIcon> icons)
        {
            if (icons == null || icons.Count == 0) return;

            IntPtr listView = FindDesktopListView_UserFunc();
            if (listView == IntPtr.Zero) return;

            // 名前 → アイテム番号（同名は出てきた順）
            Dictionary<string, Queue<int>> indexByName = new Dictionary<string, Queue<int>>();
            // Names are collected in one pass while the buffer is open, and positions are applied
            // after it is released, because setting a position passes the point in lParam and
            // needs no remote memory.
            using (RemoteBuffer buf = RemoteBuffer.Open_UserFunc(listView))
            {
                if (buf == null) return;

                int count = (int)SendMessage(listView, LVM_GETITEMCOUNT, IntPtr.Zero, IntPtr.Zero).ToInt64();
                for (int i = 0; i < count; i++)
                {
                    string name = GetItemText_UserFunc(listView, buf, i);
                    // Duplicate names queue their indices in list order; the first input icon with
                    // that name takes the first index, the second takes the next, and any input
                    // entries beyond the queue length are skipped.
                    if (!indexByName.TryGetValue(name, out Queue<int> q))
                    {
                        q = new Queue<int>();
                        indexByName[name] = q;
                    }
                    q.Enqueue(i);
                }
            }

            foreach (DesktopIcon icon in icons)
            {
                if (icon == null || icon.Name == null) continue;
                // Icons whose name is not on the desktop, or whose name has already been used up,
                // are ignored without error.
                if (!indexByName.TryGetValue(icon.Name, out Queue<int> q) || q.Count == 0) continue;

                int index = q.Dequeue();

                POINT p = new POINT { X = icon.ScreenPoint.X, Y = icon.ScreenPoint.Y };
                ScreenToClient(listView, ref p);

                // lParam の低 16 位が x、高 16 位が y（クライアント座標）
                int lParamInt = ((p.Y & 0xFFFF) << 16) | (p.X & 0xFFFF);
                // Masking with 0xFFFF fits negative client coordinates into their 16-bit halves;
                // for example, x = -10 and y = 20 pack as (20 << 16) | 0xFFF6 = 0x0014FFF6.
                SendMessage(listView, LVM_SETITEMPOSITION, new IntPtr(index), new IntPtr(lParamInt));
            }
        }

        // =========================
        // 内部処理
        // =========================

        private static string GetItemText_UserFunc(IntPtr listView, RemoteBuffer buf, int index)
        {
            // LVITEM は explorer 側に置き、pszText もその中のテキスト領域を指す
            LVITEM item = new LVITEM
            {
                mask = LVIF_TEXT,
                iItem = index,
                iSubItem = 0,
                pszText = buf.Address + REMOTE_TEXT_OFFSET,
                cchTextMax = (REMOTE_BUFFER_SIZE - REMOTE_TEXT_OFFSET) / 2
            };

            // The struct is marshalled to unmanaged memory and copied into a byte array because
            // WriteProcessMemory here takes bytes; pszText already holds the remote address, so
            // explorer writes the text into the same buffer.
            int size = Marshal.SizeOf(typeof(LVITEM));
            byte[] raw = new byte[size];
            IntPtr local = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(item, local, false);
                Marshal.Copy(local, raw, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(local);
            }

            // Every failure along the way (the write, zero-length text, the read) returns an empty
            // name rather than throwing.
            if (!buf.Write_UserFunc(0, raw)) return "";

            // The message result is the number of characters copied, without the terminator, so
            // reading len * 2 bytes gives exactly the UTF-16 text; for example, 5 characters means
            // reading 10 bytes from offset 512.
            int len = (int)SendMessage(listView, LVM_GETITEMTEXTW, new IntPtr(index), buf.Address).ToInt64();
            if (len <= 0) return "";

            byte[] text = buf.Read_UserFunc(REMOTE_TEXT_OFFSET, len * 2);
            if (text == null) return "";

            return Encoding.Unicode.GetString(text);
        }

        // デスクトップのリストビュー（探し方は DesktopIconZoomHelper_UserFunc と同じ）
        private static IntPtr FindDesktopListView_UserFunc()
        {
            return DesktopIconZoomHelper_UserFunc.FindDesktopHandles_UserFunc().ListView;
        }

        /// <summary>
        /// リストビューを持つ explorer のプロセス内に確保したメモリ。Dispose で解放して閉じる。
        /// </summary>
        private sealed class RemoteBuffer : IDisposable
        {
            private IntPtr _process;
            public IntPtr Address { get; private set; }

            // プロセスを開けない、メモリを確保できない時は null
            public static RemoteBuffer Open_UserFunc(IntPtr listView)
            {
                // A zero process id means no owner was found for the handle, so no buffer is made.
                GetWindowThreadProcessId(listView, out uint pid);
                if (pid == 0) return null;

                // The operation, read and write rights are the ones VirtualAllocEx,
                // ReadProcessMemory and WriteProcessMemory need on the remote process.
                IntPtr process = OpenProcess(PROCESS_VM_OPERATION | PROCESS_VM_READ | PROCESS_VM_WRITE | PROCESS_QUERY_INFORMATION, false, pid);
                if (process == IntPtr.Zero) return null;

                IntPtr address = VirtualAllocEx(process, IntPtr.Zero, new IntPtr(REMOTE_BUFFER_SIZE), MEM_COMMIT | MEM_RESERVE, PAGE_READWRITE);
                // On allocation failure the process handle is closed here, because no RemoteBuffer
                // exists yet whose Dispose could close it.
                if (address == IntPtr.Zero)
                {
                    CloseHandle(process);
                    return null;
                }

                return new RemoteBuffer { _process = process, Address = address };
            }

            public byte[] Read_UserFunc(int offset, int length)
            {
                byte[] data = new byte[length];
                // Returns null when the read fails; callers skip the item or give it an empty
                // name.
                if (!ReadProcessMemory(_process, Address + offset, data, new IntPtr(length), out IntPtr read)) return null;
                return data;
            }

            public bool Write_UserFunc(int offset, byte[] data)
            {
                return WriteProcessMemory(_process, Address + offset, data, new IntPtr(data.Length), out IntPtr written);
            }

            /// <summary>
            /// Frees the remote page first, while the process handle is still open, then zeroes
            /// both fields so a second Dispose does nothing.
            /// </summary>
            public void Dispose()
            {
                if (Address != IntPtr.Zero)
                {
                    VirtualFreeEx(_process, Address, IntPtr.Zero, MEM_RELEASE);
                    Address = IntPtr.Zero;
                }
                if (_process != IntPtr.Zero)
                {
                    CloseHandle(_process);
                    _process = IntPtr.Zero;
                }
            }
        }

        // =========================
        // Win32
        // =========================

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr VirtualAllocEx(IntPtr hProcess, IntPtr lpAddress, IntPtr dwSize, uint flAllocationType, uint flProtect);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool VirtualFreeEx(IntPtr hProcess, IntPtr lpAddress, IntPtr dwSize, uint dwFreeType);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, IntPtr nSize, out IntPtr lpNumberOfBytesRead);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, IntPtr nSize, out IntPtr lpNumberOfBytesWritten);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Field order follows the native list-view item structure, and the IntPtr fields take this
        /// process's pointer size; only mask, iItem, iSubItem, pszText and cchTextMax are filled
        /// in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LVITEM
        {
            public uint mask;
            public int iItem;
            public int iSubItem;
            public uint state;
            public uint stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public IntPtr lParam;
            public int iIndent;
            public int iGroupId;
            public uint cColumns;
            public IntPtr puColumns;
            public IntPtr piColFmt;
            public int iGroup;
        }
    }
}

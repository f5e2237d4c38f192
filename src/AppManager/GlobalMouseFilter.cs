/*
 * Filters application messages for left and right mouse-button presses, in both client and
 * non-client areas. Each press raises MouseDownGlobal with the matching button, and the message is
 * still passed on.
 */
using System;
using System.Windows.Forms;

namespace AppManager
{
    public sealed class GlobalMouseFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201; // 左
        private const int WM_RBUTTONDOWN = 0x0204; // 右
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;

        public event Action<MouseButtons> MouseDownGlobal;

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                // Non-client presses, such as on a title bar or border, report the same button as
                // client presses, so subscribers cannot tell them apart.
                case WM_NCLBUTTONDOWN:
                    MouseDownGlobal?.Invoke(MouseButtons.Left);
                    break;

                case WM_RBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                    MouseDownGlobal?.Invoke(MouseButtons.Right);
                    break;
            }
            return false; // メッセージは他へも通す
        }
    }

}

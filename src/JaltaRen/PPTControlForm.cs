/*
 * Hidden, minimized form that turns messages and keys into PowerPoint control calls. WndProc reads
 * the ANSI string carried by WM_COPYDATA and maps "down", "up", "cursor" and "stop" to
 * PPTController calls, each run on a new thread so WndProc returns without waiting; other strings
 * are ignored. Page and arrow keys pressed while the form has focus call NextPage and PrePage the
 * same way. commandThread keeps only the most recently started thread, and FormClosing aborts that
 * one.
 */
using System;
using System.Windows.Forms;

namespace JaltaRen
{
    public partial class PPTControlForm : Form
    {
        public PPTControlForm()
        {
            InitializeComponent();
        }

        //下一页\上一页标记
        private System.Threading.Thread commandThread = null;

        //接收数据表达定义
        public const int WM_COPYDATA = 0x4A;
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern bool ChangeWindowMessageFilter(uint msg, Int32 flags);
        
        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT layout, with lpData marshalled from a pointer to a
        /// null-terminated ANSI string.
        /// </summary>
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// 预处理消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_COPYDATA:
                    // GetLParam copies the structure that lParam points to; lpData is read up to
                    // its first null, so cbData is not consulted.
                    CopyDataStruct cdsBuffer = (CopyDataStruct)m.GetLParam(typeof(CopyDataStruct));

                    string strData = cdsBuffer.lpData;
                    if (strData != null)
                    {
                        // Matching is exact and case-sensitive, and an unmatched string is dropped
                        // without reaching base.WndProc.
                        switch (strData)
                        {
                            case "down":
                                commandThread = new System.Threading.Thread(() =>
                                {
                                    PPTController.PPTNextPage();
                                });
                                commandThread.Start();
                                break;
                            case "up":
                                commandThread = new System.Threading.Thread(() =>
                                {
                                    PPTController.PPTPrePage();
                                });
                                commandThread.Start();
                                break;
                            case "cursor":
                                commandThread = new System.Threading.Thread(() =>
                                {
                                    PPTController.SetPPTCursor();
                                });
                                commandThread.Start();
                                break;
                            case "stop":
                                commandThread = new System.Threading.Thread(() =>
                                {
                                    PPTController.ClosePPT();
                                });
                                commandThread.Start();
                                break;
                        }
                    }
                    break;
                default:
                    // Only WM_COPYDATA is kept from the default handling; every other message
                    // passes through.
                    base.WndProc(ref m);
                    break;
            }
        }

        private void PPTControlForm_Load(object sender, EventArgs e)
        {
            // The form stays hidden but keeps its window handle, so it can still receive
            // WM_COPYDATA.
            this.Hide();
        }

        private void PPTControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Threads started before the last one are no longer referenced and keep running.
            if (commandThread != null)
            {
                commandThread.Abort();
            }
        }
        private void PPTControlForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The catch covers only creating and starting the thread; exceptions raised inside
            // PPTController run on the new thread and are not caught here.
            try
            {
                // Keys.Next and Keys.Prior are Page Down and Page Up. These keys call NextPage and
                // PrePage, not the PPTNextPage and PPTPrePage used for messages.
                if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    commandThread = new System.Threading.Thread(() =>
                    {
                        PPTController.NextPage();
                    });
                    commandThread.Start();
                }
                else if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    commandThread = new System.Threading.Thread(() =>
                    {
                        PPTController.PrePage();
                    });
                    commandThread.Start();
                }
            }
            catch (Exception)
            { }
        }
    }
}

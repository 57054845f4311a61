/*
 * Runs a single instance guarded by a mutex named after the product, and while PPTControlForm's
 * message loop runs it keeps two workers going: a 14-second timer that calls
 * PPTController.WindowsCheck, and a thread that calls PPTController.check about every 100 ms.
 * After each check the thread compares PPTController's status, file path and slide index with the
 * copies kept from the previous pass. On a change it sends a text message through WM_COPYDATA to
 * the window titled "微讲师板书工具". On exit the timer is stopped and the thread aborted.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Timers;

namespace JaltaRen
{
    static class Program
    {
        public const int WM_COPYDATA = 0x004A;//系统定义的一个常量，该消息作用就是在应用程序之间传递数据

        /// <summary>
        /// Created in Main only after the timer and the polling thread have started, so it is null
        /// during their first runs.
        /// </summary>
        public static PPTControlForm form;
        /*ppt控制程序定义*/
        //当前页码
        static int slideIndex = 0;
        //当前ppt文件路径
        static string pptFilePath = null;
        //当前全屏状态
        static int status = 0;
        public static bool isWindowsInit=false;
        private static bool isPPTDraw = false;// 标识画板是否可用

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so WindowsCheck never runs
        /// on the UI thread.
        /// </summary>
        private static System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Kept so Application_ApplicationExit can abort it; it is a foreground thread whose loop
        /// never ends, so without the abort it would keep the process alive after the form closes.
        /// </summary>
        static Thread CheckThread;
        static ThreadStart r;

        //检测ppt状态的线程
        private static void PPTCheckThread()
        {
            try
            {
                CheckThread = new Thread(new System.Threading.ThreadStart(() =>
                {
                    while (true)
                    {
                        CheckPPT();
                    }
                }));
                CheckThread.Start();
            }
            catch { }

        }
        // 定义COPYDATASTRUCT结构体,该结构可以通过SendMessage来传递
        public struct CopyDataStruct
        {
            public IntPtr dwData;//可以是任意值
            public int cbData;//指定lpData内存区域的字节数
            /// <summary>
            /// Marshalled as a null-terminated ANSI string, which is why SendMessage below sets
            /// cbData to the Encoding.Default byte count plus one.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;//发送给目标窗口所在进程的数据
        }

        //调用上面的结构体定义并填充该结构体，然后发送出去
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        [STAThread]
        static void Main()
        {
            try
            {
                bool createdNew;
                // createdNew is false when another instance already holds the named mutex, and
                // Main then returns without showing anything; the using block keeps the mutex
                // owned until Application.Run returns.
                using (new System.Threading.Mutex(true, System.Windows.Forms.Application.ProductName, out createdNew))
                {
                    if (createdNew)
                    {
                        System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                        System.Windows.Forms.Application.EnableVisualStyles();
                        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                        SetupTimer();
                        PPTCheckThread();
                        form = new PPTControlForm();
                        System.Windows.Forms.Application.Run(form);
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        private static void SetupTimer()
        {
            timer.Enabled = true;
            timer.Interval = 14000;
            timer.AutoReset = true;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        //定时检测桌面窗口的变化，保持窗口置顶
        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PPTController.WindowsCheck();
        }




        /*
        * 发送ppt状态到板书和数字讲台
        */
        private static void CheckPPT()
        {
            try
            {
                // Sleeping first paces the endless loop to about ten checks per second, plus the
                // time check takes.
                Thread.Sleep(100);
                PPTController.check();


                String szResult = String.Empty; //存储要发送的字符串

                // A message is built only on a status change, or while the status stays 1 and the
                // slide or file changes. Example: previous pass 1, "a.pptx", slide 3 and now 1,
                // "a.pptx", slide 4 gives "1|a.pptx|4"; a change from 1 to 0 gives "0"; status 0
                // on both passes leaves szResult empty and nothing is sent.
                if (PPTController.status != status)
                {
                    szResult = PPTController.status + "|" + PPTController.pptFilePath + "|" + PPTController.slideIndex;
                    if (PPTController.status == 0)
                    {
                        szResult = "0";
                    }
                    if (PPTController.status == 2)
                    {
                        szResult = "2";
                    }
                }
                else if (status == 1)
                {
                    if ((PPTController.slideIndex != slideIndex) || (PPTController.pptFilePath != pptFilePath))
                    {
                        szResult = PPTController.status + "|" + PPTController.pptFilePath + "|" + PPTController.slideIndex;
                    }
                }

                // Sends only when exactly one SolreVia process exists; with none or several the
                // message is dropped, yet the values below are still saved, so the same change is
                // not sent on a later pass.
                if ((Process.GetProcessesByName("SolreVia").Length == 1) && (szResult != ""))
                {
                    SendMessage("微讲师板书工具", szResult);//发送消息 
                }

                // Saved only when the pass reaches here; if check or the send throws, the old
                // values stay and the change is detected again on the next pass.
                status = PPTController.status;
                pptFilePath = PPTController.pptFilePath;
                slideIndex = PPTController.slideIndex;
            }
            catch(Exception ex) {
                LogHelper.Info("ppt运行检测出现错误："+ex.Message);
            }

        }

        public static void SendMessage(string windowName, string strMsg)
        {
            if (strMsg == null)
                return;
            IntPtr ptrWnd = FindWindow(null, windowName);
            if (ptrWnd != IntPtr.Zero)
            {
                CopyDataStruct data= new CopyDataStruct();
                data.dwData = IntPtr.Zero;//可以是任意值
                data.lpData = strMsg;//指向要发送的字符串
                // Example: "1|a|2" is 5 bytes, so cbData is 6 to include the terminating null.
                data.cbData = System.Text.Encoding.Default.GetBytes(strMsg).Length+1;//指定lpData内存区域的字节数
                // SendMessage waits until the target window has handled the message, so the
                // polling thread is held up for that long.
                SendMessage(ptrWnd, WM_COPYDATA, 0,ref data);
            }
        }
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
     
                if (timer != null)
                {
                    timer.Stop();
                }
                if (CheckThread != null)
                {
                    // Needed because the polling loop has no exit condition; any error from
                    // stopping is ignored.
                    CheckThread.Abort();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

}

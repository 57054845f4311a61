/*
 * Watches and drives a presentation program running in another process. That program is either
 * PowerPoint, through the Office interop types, or a second program reached through the
 * WPP.Application or KWPP.Application COM objects and the PowerPoint namespace. check() is the
 * hub: it kills hidden leftover presentation processes, resets the shared static state, finds the
 * visible frame and slide-show windows with FindDesktopWindowByNameAndClass and sets status, then
 * attaches over COM to read the file path, slide count and current slide. The paging, pointer,
 * erase and close methods reuse the window handles and application objects left in the static
 * fields, so check() is expected to run before them; NextPage and PrePage instead look the windows
 * up afresh. Where COM is unavailable the code falls back to focusing the show window and sending
 * keystrokes or WM_CLOSE, and most failures are swallowed or only logged.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace JaltaRen
{
    /// <summary>
    /// All members are static, so the fields below form one shared state per process: check() and
    /// the COM attach methods fill them, and the other methods read them.
    /// </summary>
    public class PPTController
    {
        #region ppt操作相关
        /// <summary>
        /// Replaced on each COM attach by checkMSPPT, SetPPTCursor and CloseOfficePPT, and by
        /// SetPen, SetCursor and SetEraser when their cast succeeds; EraseDrawing, PPTNextPage and
        /// PPTPrePage only read whatever value was left here.
        /// </summary>
        private static Microsoft.Office.Interop.PowerPoint.Application pptApplication;//活动的ppt应用

        private static Microsoft.Office.Interop.PowerPoint.Presentation presentation;//ppt应用集合
        private static Microsoft.Office.Interop.PowerPoint.Slides slides;//幻灯片集合
        private static Microsoft.Office.Interop.PowerPoint.Slide slide;//当前页
        public static PowerPoint.Application wpsApplication;//活动的ppt应用
        public static PowerPoint.Presentation wpsPresentation;//ppt应用集合
        public static PowerPoint.Slides wpsSlides;//幻灯片集合
        public static PowerPoint.Slide wpsSlide;//当前页
        public static int slidescount;//总页数
        /// <summary>
        /// Reset to 0 by check(); afterwards it holds PowerPoint's 1-based SlideIndex of the
        /// current slide, so 0 means no slide was read.
        /// </summary>
        public static int slideIndex;//当前在第几页
        public static string pptFilePath;//打开的ppt文件路径
        /// <summary>
        /// check() starts from 2 on every call, and checkMSPPT can then move it between 0 and 1
        /// depending on how it finds the current slide.
        /// </summary>
        public static int status;//运行状态（0：幻灯片浏览；1：幻灯片放映；2：未打开；）
        /// <summary>
        /// Written only in check(); PPTNextPage, PPTPrePage and ClosePPT use it to choose the
        /// PowerPoint path, and IntPtr.Zero means no visible show window was seen on the last
        /// check.
        /// </summary>
        private static IntPtr officePPTPlayWinHandle = IntPtr.Zero;//office拉起的ppt应用窗口群句柄
        /// <summary>
        /// Written only in check(); read by the same methods to choose the wpp path when no
        /// PowerPoint show window was found.
        /// </summary>
        private static IntPtr wpsPPTWinPlayHandle = IntPtr.Zero;//WPS拉起的ppt应用窗口群句柄
        static IntPtr oldWin = IntPtr.Zero;
        /// <summary>
        /// When true, checkMSPPT only re-attaches and raises status to 1 if a show is running,
        /// leaving the path, count and slide fields as they were.
        /// </summary>
        private static bool isPPTDraw = false;
        /// <summary>
        /// Version string copied from whichever application checkMSPPT or checkWPSPPT attached to
        /// last.
        /// </summary>
        private static string pptversion = "";
        private static bool isSetHotKey = false;
        /// <summary>
        /// While a slide show is running, brings the companion window back to the front. It does
        /// not do this when focus is on that window, on the show window itself, or on any window
        /// owned by a wpp or powerpnt process.
        /// </summary>
        public static void WindowsCheck()
        {
            try
            {
                // These locals shadow the static handle fields of the same name, so this method
                // reads the windows afresh and leaves the results of check() untouched.
                IntPtr officePPTPlayWinHandle = IntPtr.Zero;
                WindowInfo[] tem = FindDesktopWindowByNameAndClass("幻灯片", "screenClass", true);
                if (tem.Length > 0)
                {
                    officePPTPlayWinHandle = tem[0].hWnd;
                }

                // PP12FrameClass is searched only when no visible PPTFrameClass window exists.
                tem = FindDesktopWindowByNameAndClass("", "PPTFrameClass", true);
                if (tem.Length == 0)
                    tem = FindDesktopWindowByNameAndClass("", "PP12FrameClass", true);

                IntPtr officePPTViewWinHandle = IntPtr.Zero;
                if (tem.Length > 0)
                {
                    officePPTViewWinHandle = tem[0].hWnd;
                }

                IntPtr wpsPPTWinPlayHandle = IntPtr.Zero;
                tem = FindDesktopWindowByNameAndClass("幻灯片", "QWidget", true);
                if (tem.Length > 0)
                {
                    wpsPPTWinPlayHandle = tem[0].hWnd;
                }

                IntPtr wpsPPTViewWinHandle = IntPtr.Zero;
                tem = FindDesktopWindowByNameAndClass("", "PP11FrameClass", true);
                if (tem.Length > 0)
                {
                    wpsPPTViewWinHandle = tem[0].hWnd;
                }

                if (officePPTPlayWinHandle != IntPtr.Zero || wpsPPTWinPlayHandle != IntPtr.Zero)
                {
                    // PowerPoint's show window is taken when both kinds are present.
                    IntPtr pptPlayWinHandle = officePPTPlayWinHandle == IntPtr.Zero ? wpsPPTWinPlayHandle : officePPTPlayWinHandle;
                    // Looked up by exact title with any class; the result is IntPtr.Zero when no
                    // such window exists.
                    IntPtr xcWin = FindWindow(null, "微讲师板书工具");
                    IntPtr hwnd = PPTController.GetForegroundWindow();//获取当前最前端应用句柄
                    StringBuilder strTitle = new StringBuilder(512);

                    int id;
                    GetWindowText(hwnd, strTitle, strTitle.Capacity);//获取当前最前端窗口标题,但有时获取的窗口并非最外面哪个标题
                    // Writes the process id that owns the foreground window into id; the returned
                    // thread id is ignored.
                    PPTController.GetWindowThreadProcessId(hwnd, out id);

                    if (hwnd != xcWin && hwnd != pptPlayWinHandle)
                    {
                        bool isSkip = false;
                        // Every running process is scanned. isSkip becomes true when the
                        // foreground window belongs to a wpp or powerpnt process, so focus inside
                        // the presentation program is left alone.
                        Process[] ps = Process.GetProcesses();
                        foreach (Process p in ps)
                        {
                            if (p.ProcessName.Equals("wpp") || p.ProcessName.Equals("powerpnt"))
                            {
                                if (p.Id == id)
                                    isSkip = true;
                            }
                        }
                        // Logged on every call where the foreground is neither window, whether or
                        // not focus is then moved.
                        LogHelper.Info("抢焦点的窗口句柄值，窗口名称，进程ID:" + hwnd + "|" + strTitle.ToString() + "|" + id.ToString());
                        if (!isSkip)
                        {
                            PPTController.SetForegroundWindow(xcWin);
                            LogHelper.Info("激活了板书工具播放窗口");
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds the shared state from scratch on each call. Example: one visible PPTFrameClass
        /// window and no show window gives status 0 with count and index still 0, because the COM
        /// reads run only while a show window exists.
        /// </summary>
        public static void check()
        {
            try
            {
                // Cleanup runs first so hidden leftover processes are gone before windows are
                // counted; a failure here does not stop the scan.
                CloseNoActiveWpp();
                CloseNoActiveofficeApp();
            }
            catch
            {

            }

            // Reset before the search so that, when nothing is found or the search throws, callers
            // see 0 pages, an empty path and status 2.
            slidescount = 0;
            slideIndex = 0;
            pptFilePath = "";
            status = 2;

            try
            {
                // Unlike WindowsCheck, these assignments update the shared fields that the paging
                // and close methods read.
                officePPTPlayWinHandle = IntPtr.Zero;
                // A PowerPoint show window must be visible, have class screenClass and have a
                // title containing 幻灯片.
                WindowInfo[] tem = FindDesktopWindowByNameAndClass("幻灯片", "screenClass", true);
                if (tem.Length > 0)
                {
                    officePPTPlayWinHandle = tem[0].hWnd;
                }

                tem = FindDesktopWindowByNameAndClass("", "PPTFrameClass", true);
                if (tem.Length == 0)
                    tem = FindDesktopWindowByNameAndClass("", "PP12FrameClass", true);

                IntPtr officePPTViewWinHandle = IntPtr.Zero;
                if (tem.Length > 0)
                {
                    officePPTViewWinHandle = tem[0].hWnd;
                }

                wpsPPTWinPlayHandle = IntPtr.Zero;
                // The wpp show window is matched by the same title text but with class QWidget.
                tem = FindDesktopWindowByNameAndClass("幻灯片", "QWidget", true);
                if (tem.Length > 0)
                {
                    wpsPPTWinPlayHandle = tem[0].hWnd;
                }

                IntPtr wpsPPTViewWinHandle = IntPtr.Zero;
                tem = FindDesktopWindowByNameAndClass("", "PP11FrameClass", true);
                if (tem.Length > 0)
                {
                    wpsPPTViewWinHandle = tem[0].hWnd;
                }

                // With no show window, status becomes 0 if either kind of editing frame is
                // visible, and stays 2 otherwise.
                if (officePPTPlayWinHandle == IntPtr.Zero && wpsPPTWinPlayHandle == IntPtr.Zero) //==================状态是浏览
                {
                    if (officePPTViewWinHandle != IntPtr.Zero)
                    {
                        status = 0;
                    }
                    else if (wpsPPTViewWinHandle != IntPtr.Zero)
                    {
                        status = 0;
                    }
                }
                else //=======================有播放的状态
                {
                    status = 1;
                    // Only one COM read runs, and PowerPoint is preferred when both kinds of show
                    // window exist.
                    if (officePPTPlayWinHandle != IntPtr.Zero) //======================MS-PPT==================
                    {
                        checkMSPPT();
                    }
                    else if (wpsPPTWinPlayHandle != IntPtr.Zero) //=======================WPS-PPT=============
                    {
                        checkWPSPPT();
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// ms-PPT状态检查
        /// </summary>
        private static void checkMSPPT()
        {
            // Attaches to the running PowerPoint instance and copies its version, file path, slide
            // count and current slide into the shared fields. Any exception not caught by an inner
            // handler ends the method with the fields set so far.
            Object obj = null;
            try
            {
                if (isPPTDraw)
                {
                    try
                    {
                        pptApplication = null;
                        // GetActiveObject throws when no PowerPoint instance is registered;
                        // pptApplication then stays null and nothing below runs.
                        obj = Marshal.GetActiveObject("PowerPoint.Application");
                        if (obj != null)
                        {
                            pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)obj;
                        }
                    }
                    catch
                    { }
                    if (pptApplication != null)
                    {
                        // This branch can only raise status to 1; it never lowers it.
                        if (pptApplication.SlideShowWindows.Count > 0)
                            status = 1;
                    }
                }
                else
                {
                    try
                    {
                        pptApplication = null;
                        obj = Marshal.GetActiveObject("PowerPoint.Application");
                        if (obj != null)
                        {
                            pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)obj;
                        }
                    }
                    catch
                    { }
                    if (pptApplication != null)
                    {
                        pptversion = pptApplication.Version;

                        try
                        {
                            // Falls back to the active window's presentation when
                            // ActivePresentation throws. If that read throws too, the outer catch
                            // ends the method.
                            pptFilePath = pptApplication.ActivePresentation.FullName;
                        }
                        catch
                        {
                            pptFilePath = pptApplication.ActiveWindow.Presentation.FullName;
                        }

                        try
                        {
                            presentation = pptApplication.ActivePresentation;
                        }
                        catch
                        {
                            presentation = pptApplication.ActiveWindow.Presentation;
                        }
                        slides = presentation.Slides;
                        slidescount = slides.Count;

                        // An editing window with a slide selection supplies that slide and sets
                        // status 0. When the selection read throws, the first slide show window
                        // (COM collections are 1-based) supplies the slide and status becomes 1.
                        try
                        {
                            slide = slides[pptApplication.ActiveWindow.Selection.SlideRange.SlideNumber];
                            slideIndex = slide.SlideIndex;
                            status = 0;
                        }
                        catch
                        {
                            slide = pptApplication.SlideShowWindows[1].View.Slide;
                            slideIndex = slide.SlideIndex;
                            status = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// wps-PPT状态检查
        /// </summary>
        private static void checkWPSPPT()
        {
            // Reads the same fields as checkMSPPT for the wpp side, but never changes status. Each
            // later read has its own try, so a failed step keeps the earlier value of its field.
            Object obj = null;
            try
            {
                try
                {
                    wpsApplication = null;
                    // KWPP.Application is tried only when WPP.Application throws; a call that
                    // returns without throwing is used as is.
                    obj = Marshal.GetActiveObject("WPP.Application");
                    if (obj != null)
                    {
                        wpsApplication = (PowerPoint.Application)obj;
                    }
                }
                catch
                {
                    try
                    {
                        obj = Marshal.GetActiveObject("KWPP.Application");
                        if (obj != null)
                        {
                            wpsApplication = (PowerPoint.Application)obj;
                        }
                    }
                    catch
                    {

                    }
                }
                if (wpsApplication != null)
                {
                    pptversion = wpsApplication.Version;
                    try
                    {
                        pptFilePath = wpsApplication.ActivePresentation.FullName;
                    }
                    catch
                    {
                        pptFilePath = wpsApplication.ActiveWindow.Presentation.FullName;
                    }

                    try
                    {
                        wpsPresentation = wpsApplication.ActivePresentation;
                    }
                    catch
                    {
                        wpsPresentation = wpsApplication.ActiveWindow.Presentation;
                    }
                    try
                    {
                        wpsSlides = wpsPresentation.Slides;
                        slidescount = wpsSlides.Count;
                    }
                    catch
                    {

                    }

                    try
                    {
                        // The current slide comes only from the first slide show window; with no
                        // show running, slideIndex keeps the 0 set by check().
                        wpsSlide = wpsApplication.SlideShowWindows[1].View.Slide;
                        slideIndex = wpsSlide.SlideIndex;
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 幻灯片下一页
        /// </summary>
        public static void PPTNextPage()
        {
            // Steps forward in the show found by the last check(). It uses the COM View when an
            // application object is held; otherwise it focuses the show window and sends Page
            // Down. Only the keystroke path also sends pgdn to the companion window through
            // Program.SendMessage. Nothing happens when both stored handles are zero.
            try
            {
                if (officePPTPlayWinHandle != IntPtr.Zero || wpsPPTWinPlayHandle != IntPtr.Zero)
                {
                    if (officePPTPlayWinHandle != IntPtr.Zero)//===========office方式
                    {
                        // A null object here means the last attach did not succeed, so keystrokes
                        // are used instead.
                        if (pptApplication == null)
                        {
                            PPTController.SetForegroundWindow(officePPTPlayWinHandle);
                            System.Windows.Forms.SendKeys.SendWait("{PGDN}");
                            Program.SendMessage("微讲师板书工具", "pgdn");
                        }
                        else
                        {
                            try
                            {
                                PPTController.SetForegroundWindow(officePPTPlayWinHandle);
                                // If this COM call throws, the exception is swallowed and no
                                // keystroke is sent as a substitute.
                                pptApplication.SlideShowWindows[1].View.Next();
                            }
                            catch { }
                        }
                    }
                    else if (wpsPPTWinPlayHandle != IntPtr.Zero)//=========wps方式
                    {
                        if (wpsApplication == null)
                        {
                            PPTController.SetForegroundWindow(wpsPPTWinPlayHandle);
                            System.Windows.Forms.SendKeys.SendWait("{PGDN}");
                            Program.SendMessage("微讲师板书工具", "pgdn");
                        }
                        else
                        {
                            try
                            {
                                PPTController.SetForegroundWindow(wpsPPTWinPlayHandle);
                                wpsApplication.SlideShowWindows[1].View.Next();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 幻灯片上一页
        /// </summary>
        public static void PPTPrePage()
        {
            // Mirror of PPTNextPage that uses Page Up, View.Previous and pgup.
            try
            {
                if (officePPTPlayWinHandle != IntPtr.Zero || wpsPPTWinPlayHandle != IntPtr.Zero)
                {
                    if (officePPTPlayWinHandle != IntPtr.Zero)//===========office方式
                    {
                        if (pptApplication == null)
                        {
                            PPTController.SetForegroundWindow(officePPTPlayWinHandle);
                            System.Windows.Forms.SendKeys.SendWait("{PGUP}");
                            Program.SendMessage("微讲师板书工具", "pgup");
                        }
                        else
                        {
                            try
                            {
                                PPTController.SetForegroundWindow(officePPTPlayWinHandle);
                                pptApplication.SlideShowWindows[1].View.Previous();
                            }
                            catch { }
                        }
                    }
                    else if (wpsPPTWinPlayHandle != IntPtr.Zero)//=========wps方式
                    {
                        if (wpsApplication == null)
                        {
                            PPTController.SetForegroundWindow(wpsPPTWinPlayHandle);
                            System.Windows.Forms.SendKeys.SendWait("{PGUP}");
                            Program.SendMessage("微讲师板书工具", "pgup");
                        }
                        else
                        {
                            try
                            {
                                PPTController.SetForegroundWindow(wpsPPTWinPlayHandle);
                                wpsApplication.SlideShowWindows[1].View.Previous();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 幻灯片下一页
        /// </summary>
        public static void NextPage()
        {
            // Steps forward without relying on check(). It looks up the show windows itself and
            // sends Page Down to whichever it finds, PowerPoint first.
            try
            {
                // FindWindow takes the first top-level screenClass window with no title check. Any Qt
                // program's windows are QWidget, so the WPS show is found by its title, as check() does.
                IntPtr officeWin = PPTController.FindWindow("screenClass", null);
                WindowInfo[] tem = FindDesktopWindowByNameAndClass("幻灯片", "QWidget", true);
                IntPtr wpsWin = tem.Length > 0 ? tem[0].hWnd : IntPtr.Zero;
                if (officeWin != IntPtr.Zero)
                {
                    PPTController.SetForegroundWindow(officeWin);
                    System.Windows.Forms.SendKeys.SendWait("{PGDN}");
                }
                else if (wpsWin != IntPtr.Zero)
                {
                    PPTController.SetForegroundWindow(wpsWin);
                    System.Windows.Forms.SendKeys.SendWait("{PGDN}");
                }

                // Runs whether or not a keystroke was sent, so the companion window is told pgdn
                // even when no show window was found; it is skipped only if an earlier step
                // throws.
                Program.SendMessage("微讲师板书工具", "pgdn");
            }
            catch (Exception ex)
            {
                LogHelper.Info("翻下一页出现错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 幻灯片上一页
        /// </summary>
        public static void PrePage()
        {
            // Same flow as NextPage with Page Up and pgup.
            try
            {
                IntPtr officeWin = PPTController.FindWindow("screenClass", null);
                WindowInfo[] tem = FindDesktopWindowByNameAndClass("幻灯片", "QWidget", true);
                IntPtr wpsWin = tem.Length > 0 ? tem[0].hWnd : IntPtr.Zero;

                if (officeWin != IntPtr.Zero)
                {
                    PPTController.SetForegroundWindow(officeWin);
                    System.Windows.Forms.SendKeys.SendWait("{PGUP}");
                }
                else if (wpsWin != IntPtr.Zero)
                {
                    PPTController.SetForegroundWindow(wpsWin);
                    System.Windows.Forms.SendKeys.SendWait("{PGUP}");
                }

                Program.SendMessage("微讲师板书工具", "pgup");
            }
            catch (Exception ex)
            {
                LogHelper.Info("翻上一页出现错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 设置为画笔
        /// </summary>
        /// <returns></returns>
        public static bool SetPen()
        {
            try
            {
                // With the as cast, an object of another type gives null, while a throw from
                // GetActiveObject leaves the previous pptApplication in place.
                pptApplication = Marshal.GetActiveObject("PowerPoint.Application") as Microsoft.Office.Interop.PowerPoint.Application;
            }
            catch
            { }
            // This local shadows the static status field, which is why the field is read as
            // PPTController.status below.
            bool status = false;
            try
            {
                LogHelper.Info("当前PPT是否全屏：" + PPTController.status.ToString());
                // The pen is chosen only when the last check saw a running show; the read-back
                // below runs either way.
                if (PPTController.status == 1)
                {
                    pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerPen;
                    pptApplication.SlideShowWindows[1].Activate();
                }

                // The result is the pointer type read back from the show, so it can be true
                // without this call changing anything. It is false when any step throws, including
                // when there is no application or show window.
                if (PPTController.pptApplication.SlideShowWindows[1].View.PointerType == Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerPen)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("设置为画笔的时候出错：" + ex.Message);
            }
            return status;
        }

        /// <summary>
        /// 设置为画笔
        /// </summary>
        /// <param name="color">画笔颜色</param>
        /// <returns></returns>
        public static bool SetPen(Color color)
        {
            // Same flow as SetPen(), but it also sets the ink colour from ParseRGB before choosing
            // the pen, activating the first show window before and after.
            try
            {
                pptApplication = Marshal.GetActiveObject("PowerPoint.Application") as Microsoft.Office.Interop.PowerPoint.Application;
            }
            catch
            { }
            bool status = false;
            try
            {
                LogHelper.Info("当前PPT是否全屏：" + PPTController.status.ToString());
                if (PPTController.status == 1)
                {
                    //设置画笔颜色
                    pptApplication.SlideShowWindows[1].Activate();
                    // The colour is written twice, first 0 and then the packed value, so the value
                    // left in place is ParseRGB(color).
                    pptApplication.SlideShowWindows[1].View.PointerColor.RGB = 0;
                    pptApplication.SlideShowWindows[1].View.PointerColor.RGB = ParseRGB(color);
                    pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerPen;
                    pptApplication.SlideShowWindows[1].Activate();
                }

                if (PPTController.pptApplication.SlideShowWindows[1].View.PointerType == Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerPen)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("设置为画笔的时候出错：" + ex.Message);
            }
            return status;
        }
        /// <summary>
        /// 设置为光标
        /// </summary>
        /// <returns></returns>
        public static bool SetCursor()
        {
            // Switches the show pointer to the automatic arrow and returns true when the pointer
            // reads back as AutoArrow, even if status was not 1.
            try
            {
                pptApplication = Marshal.GetActiveObject("PowerPoint.Application") as Microsoft.Office.Interop.PowerPoint.Application;
            }
            catch
            { }
            bool status = false;
            try
            {
                if (PPTController.status == 1)
                {
                    // Writes only when the current type differs.
                    if (pptApplication.SlideShowWindows[1].View.PointerType != Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerAutoArrow)
                        pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerAutoArrow;
                }
                if (PPTController.pptApplication.SlideShowWindows[1].View.PointerType == Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerAutoArrow)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("设置为画笔的时候出错：" + ex.Message);
            }
            return status;
        }
        /// <summary>
        /// 设置PPT光标
        /// </summary>
        public static void SetPPTCursor()
        {
            // Attaches like checkMSPPT, but when GetActiveObject throws it keeps any earlier
            // pptApplication. The pointer is set to AutoArrow and then to Arrow, with the first
            // show window activated around each write, so the final type is Arrow.
            try
            {
                object obj = Marshal.GetActiveObject("PowerPoint.Application");
                if (obj != null)
                {
                    pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)obj;
                }
            }
            catch
            { }
            if (pptApplication != null)
            {
                try
                {
                    pptApplication.SlideShowWindows[1].Activate();
                    pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerAutoArrow;
                    pptApplication.SlideShowWindows[1].Activate();
                    pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerArrow;
                    pptApplication.SlideShowWindows[1].Activate();
                }
                catch (Exception ex)
                {
                    LogHelper.Info("设置为画笔的时候出错：" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 设置为橡皮擦
        /// </summary>
        /// <returns></returns>
        public static bool SetEraser()
        {
            // Same pattern as SetPen() for the eraser pointer: the type is set only while status
            // is 1, and the result is the read-back comparison.
            try
            {
                pptApplication = Marshal.GetActiveObject("PowerPoint.Application") as Microsoft.Office.Interop.PowerPoint.Application;
            }
            catch
            { }
            bool status = false;
            try
            {
                if (PPTController.status == 1)
                {
                    pptApplication.SlideShowWindows[1].Activate();
                    pptApplication.SlideShowWindows[1].View.PointerType = Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerEraser;
                    pptApplication.SlideShowWindows[1].Activate();
                }
                if (PPTController.pptApplication.SlideShowWindows[1].View.PointerType == Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType.ppSlideShowPointerEraser)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("设置为橡皮擦的时候出错：" + ex.Message);
            }
            return status;
        }
        /// <summary>
        /// 清除墨迹
        /// </summary>
        public static void EraseDrawing()
        {
            // Clears ink on the running show using the pptApplication left by an earlier attach.
            // It does not attach itself, so when none exists the null access is caught and logged.
            try
            {
                if (PPTController.status == 1)
                {
                    pptApplication.SlideShowWindows[1].Activate();
                    // For Version strings 11.0 and 15.0, the application and show window are
                    // activated and an E keystroke is sent; the braces make SendKeys send the
                    // letter literally. Other versions call View.EraseDrawing through
                    // ActivePresentation and again through the first show window's presentation.
                    if (pptApplication.Version == "11.0" || pptApplication.Version == "15.0")
                    {
                        pptApplication.Activate();
                        pptApplication.SlideShowWindows[1].Activate();
                        System.Windows.Forms.SendKeys.SendWait("{E}");
                    }
                    else
                    {
                        pptApplication.ActivePresentation.SlideShowWindow.View.EraseDrawing();
                        pptApplication.SlideShowWindows[1].Presentation.SlideShowWindow.View.EraseDrawing();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("清除墨迹的时候出错：" + ex.Message);
            }
        }
        /// <summary>
        /// 转码(bgr)
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int ParseRGB(Color color)
        {
            // Packs the colour as 0x00BBGGRR, the layout PowerPoint's RGB property expects, so red
            // sits in the low byte. Example: Color.FromArgb(255, 0, 0) gives 0x0000FF = 255, and
            // Color.FromArgb(0, 0, 255) gives 0xFF0000 = 16711680.
            return color.B << 16 | color.G << 8 | color.R;
        }
        /// <summary>
        /// 关闭PPT放映
        /// </summary>
        public static void ClosePPT()
        {
            // Uses the handles stored by the last check(). When both are set, both shows are
            // closed, PowerPoint first.
            try
            {
                if (officePPTPlayWinHandle != IntPtr.Zero)
                {
                    CloseOfficePPT(officePPTPlayWinHandle);
                }
                if (wpsPPTWinPlayHandle != IntPtr.Zero)
                {
                    CloseWPSPPT(wpsPPTWinPlayHandle);
                }
            }
            catch { }
        }

        /// <summary>
        /// 关闭Officeppt
        /// </summary>
        /// <param name="officePPTPlayWinHandle"></param>
        static void CloseOfficePPT(IntPtr officePPTPlayWinHandle)
        {
            // The parameter shadows the static field of the same name. With a COM attach, it ends
            // the active presentation's slide show through View.Exit and leaves PowerPoint
            // running. Without one, it focuses the show window and sends WM_CLOSE.
            Object obj = null;
            try
            {
                // Cleared first so that a failed attach always leads to the WM_CLOSE path.
                pptApplication = null;
                obj = Marshal.GetActiveObject("PowerPoint.Application");
                if (obj != null)
                {
                    pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)obj;
                }
            }
            catch { }
            try
            {//关闭放映
                if (pptApplication != null)
                {
                    // If Exit throws, the error is swallowed below and WM_CLOSE is not tried.
                    pptApplication.ActivePresentation.SlideShowWindow.View.Exit();
                }
                else
                {
                    PPTController.SetForegroundWindow(officePPTPlayWinHandle);
                    // SendMessage returns only after the window procedure has handled WM_CLOSE.
                    SendMessage(officePPTPlayWinHandle, WM_CLOSE, 0, 0);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 关闭WPSppt
        /// </summary>
        /// <param name="wpsPPTPlayWinHandle"></param>
        static void CloseWPSPPT(IntPtr wpsPPTPlayWinHandle)
        {
            // Same two close paths for the wpp side, attaching through WPP.Application and then
            // KWPP.Application.
            Object obj = null;
            try
            {
                try
                {
                    wpsApplication = null;
                    obj = Marshal.GetActiveObject("WPP.Application");
                    if (obj != null)
                    {
                        wpsApplication = (PowerPoint.Application)obj;
                    }
                }
                catch
                {
                    try
                    {
                        obj = Marshal.GetActiveObject("KWPP.Application");
                        if (obj != null)
                        {
                            wpsApplication = (PowerPoint.Application)obj;
                        }
                    }
                    catch
                    {

                    }
                }
                //关闭放映
                if (wpsApplication != null)
                {
                    wpsApplication.ActivePresentation.SlideShowWindow.View.Exit();
                }
                else
                {
                    PPTController.SetForegroundWindow(wpsPPTPlayWinHandle);
                    SendMessage(wpsPPTPlayWinHandle, WM_CLOSE, 0, 0);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 关闭未使用的Wpp应用实例
        /// </summary>
        static void CloseNoActiveWpp()
        {
            // Kills every wpp process that owns a hidden PP11FrameClass window whose title is
            // neither "wpp" nor "WPS 演示".
            try
            {
                // Passing false selects hidden windows only, because the filter requires
                // visibility to equal the argument.
                WindowInfo[] wppFrames = PPTController.FindDesktopWindowByNameAndClass("", "PP11FrameClass", false);
                for (int i = 0; i < wppFrames.Length; i++)
                {
                    IntPtr win = wppFrames[i].hWnd;
                    if (win != IntPtr.Zero)
                    {
                        int id;
                        PPTController.GetWindowThreadProcessId(win, out id);
                        // This is an exact, case-sensitive comparison, so a hidden frame with a
                        // document name or an empty title leads to its process being killed.
                        if (wppFrames[i].szWindowName != "wpp" && wppFrames[i].szWindowName != "WPS 演示")
                        {
                            // The process list is fetched again for each matching window.
                            Process[] ps = Process.GetProcesses();
                            foreach (Process p in ps)
                            {
                                if (p.ProcessName.Equals("wpp"))
                                {
                                    if (p.Id == id)
                                    {
                                        LogHelper.Info("发现残留wpp程序，进程ID为" + p.Id + ",将其关闭");
                                        // Process.Kill ends the process at once, without letting
                                        // it save or close documents.
                                        p.Kill();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 关闭未使用的officeppt应用实例
        /// </summary>
        static void CloseNoActiveofficeApp()
        {
            // Applies the same cleanup to hidden PowerPoint frames of both classes, using a
            // lower-cased title test. Examples: a hidden frame titled "Microsoft PowerPoint" is
            // kept; "lesson.pptx - Microsoft PowerPoint" contains ".ppt", so its powerpnt process
            // is killed; an empty title lacks "microsoft powerpoint" and is killed too.
            try
            {
                WindowInfo[] pptFrames = PPTController.FindDesktopWindowByNameAndClass("", "PPTFrameClass", false);
                WindowInfo[] pp12Frames = PPTController.FindDesktopWindowByNameAndClass("", "PP12FrameClass", false);
                for (int i = 0; i < pptFrames.Length; i++)
                {
                    IntPtr win = pptFrames[i].hWnd;
                    if (win != IntPtr.Zero)
                    {
                        int id;
                        PPTController.GetWindowThreadProcessId(win, out id);
                        string szTitle = pptFrames[i].szWindowName.ToLower();
                        if (!szTitle.Contains("microsoft powerpoint") || szTitle.Contains(".ppt") || szTitle.Contains(".pptx"))
                        {
                            Process[] ps = Process.GetProcesses();
                            foreach (Process p in ps)
                            {
                                if (p.ProcessName.Equals("powerpnt"))
                                {
                                    if (p.Id == id)
                                    {
                                        LogHelper.Info("发现残留offic ppt程序，进程ID为" + p.Id + ",将其关闭");
                                        p.Kill();
                                    }
                                }
                            }
                        }
                    }
                }
                // The PP12FrameClass pass applies the same title rule to the second frame class.
                for (int i = 0; i < pp12Frames.Length; i++)
                {
                    IntPtr win = pp12Frames[i].hWnd;
                    if (win != IntPtr.Zero)
                    {
                        int id;
                        PPTController.GetWindowThreadProcessId(win, out id);
                        string szTitle = pp12Frames[i].szWindowName.ToLower();
                        if (!szTitle.Contains("microsoft powerpoint") || szTitle.Contains(".ppt") || szTitle.Contains(".pptx"))
                        {
                            Process[] ps = Process.GetProcesses();
                            foreach (Process p in ps)
                            {
                                if (p.ProcessName.Equals("powerpnt"))
                                {
                                    if (p.Id == id)
                                    {
                                        LogHelper.Info("发现残留offic ppt程序，进程ID为" + p.Id + ",将其关闭");
                                        p.Kill();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region 窗口操作
        //返回系统中所有的窗口列表
        private static WindowInfo[] GetAllDesktopWindows()
        {
            // Collects every top-level window EnumWindows reports, visible or not, with its
            // handle, title, class name and visibility. Titles and class names over 255 characters
            // are cut short by the 256-character buffer.
            List<WindowInfo> wndList = new List<WindowInfo>();
            EnumWindows(delegate (IntPtr hWnd, int lParam)
            {
                WindowInfo wnd = new WindowInfo();
                // One buffer is reused for title and class; each ToString copies the text before
                // the next call overwrites it.
                StringBuilder strTitle = new StringBuilder(256);

                wnd.hWnd = hWnd;
                GetWindowTextW(hWnd, strTitle, strTitle.Capacity);
                wnd.szWindowName = strTitle.ToString();
                GetClassNameW(hWnd, strTitle, strTitle.Capacity);
                wnd.szClassName = strTitle.ToString();
                wnd.isVisible = IsWindowVisible(wnd.hWnd);
                wndList.Add(wnd);
                return true;
            }, 0);
            return wndList.ToArray();
        }

        //根据窗口的title值和className值来查找窗口

        //结构体返回系统中与过滤条件匹配的窗口列表
        private static WindowInfo[] FindDesktopWindowByNameAndClass(string titleKeyWord, string winClassName, bool isVisible)
        {
            // Filters top-level windows in the order EnumWindows reports them, and callers take
            // element 0 as the match. An empty titleKeyWord or winClassName matches anything. The
            // title is a case-sensitive substring test, the class must be equal, and visibility
            // must equal isVisible, so one call cannot return both visible and hidden windows.
            List<WindowInfo> wndList = new List<WindowInfo>();
            // The delegate is held in wp for the whole synchronous EnumWindows call, so it stays
            // alive while native code calls back into it.
            WNDENUMPROC wp = new WNDENUMPROC(delegate (IntPtr hWnd, Int32 lParam)
            {
                WindowInfo wnd = new WindowInfo();
                StringBuilder strTitle = new StringBuilder(256);

                wnd.hWnd = hWnd;
                GetWindowTextW(hWnd, strTitle, strTitle.Capacity);
                wnd.szWindowName = strTitle.ToString();
                GetClassNameW(hWnd, strTitle, strTitle.Capacity);
                wnd.szClassName = strTitle.ToString();
                wnd.isVisible = IsWindowVisible(wnd.hWnd);

                // Example: titleKeyWord 幻灯片 matches any title that contains it anywhere.
                bool titleMatches = titleKeyWord == "" || wnd.szWindowName.Contains(titleKeyWord);
                bool classMatches = winClassName == "" || wnd.szClassName == winClassName;
                bool visibleMatches = IsWindowVisible(wnd.hWnd) == isVisible;
                if (titleMatches && classMatches && visibleMatches)//只查找符合条件的窗口
                {
                    wndList.Add(wnd);
                }
                return true;
            });
            try
            {
                // Errors from the enumeration are swallowed, and the windows gathered so far are
                // returned.
                EnumWindows(wp, 0);
            }
            catch { }
            return wndList.ToArray();
        }
        [DllImport("user32.dll")]   //获取类名
        private static extern int GetClassNameW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpString, int nMaxCount);
        [DllImport("user32.dll")]    //获取窗口标题
        private static extern int GetWindowTextW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)]StringBuilder lpString, int nMaxCount);
        /// <summary>
        /// CharSet.Unicode selects the wide form; a null argument matches any class or any title.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]//查找窗体函数
        private extern static IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// No CharSet is given, so the ANSI form is used, unlike the explicit W imports above.
        /// </summary>
        [DllImport("user32.dll")]
        private extern static int GetWindowText(IntPtr hWnd, StringBuilder sb, int sbleng);//获取窗体文字
        [DllImport("USER32.DLL")]
        private extern static bool SetForegroundWindow(IntPtr hWnd);//将窗口设置为活动窗口函数
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);//SHOW当前window
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hWnd);//激活指定窗口函数
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        //取得当前窗体句柄函数
        public static extern IntPtr GetForegroundWindow();//返回当前目前活动窗口

        const int SW_SHOWNORMAL = 1;
        const int SW_RESTORE = 9;
        const int SW_SHOWNOACTIVATE = 4;

        /// <summary>
        /// Standard Win32 close message, sent by the close methods when no COM object is attached.
        /// </summary>
        const int WM_CLOSE = 0x10;

        [DllImport("user32.dll")]//发送消息给窗口
        private extern static int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]//获取窗口信息，主要用来设置窗口风格
        private extern static int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]//判断窗口是否有效
        private extern static Boolean IsWindow(IntPtr hWnd);
        /// <summary>
        /// Standard Win32 values for reading a window's style with GetWindowLong and testing its
        /// visible bit.
        /// </summary>
        const int GWL_STYLE = -16;
        public const int WS_VISIBLE = 0x10000000;

        [DllImport("user32.dll")]
        private extern static int PostMessage(IntPtr hWnd, int Msg, Keys wParam, int lParam);
        /// <summary>
        /// 获取进程ID
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// Standard Win32 keyboard message codes for use with PostMessage.
        /// </summary>
        const int WM_CHAR = 0x102;
        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
        const int WM_SYSCHAR = 0x106;
        const int WM_SYSKEYUP = 0x105;
        const int WM_SYSKEYDOWN = 0x104;
        /// <summary>
        /// 回调方法用于循环遍历系统窗体
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="lParam">参数</param>
        /// <returns></returns>
        delegate bool WNDENUMPROC(IntPtr hWnd, int lParam);
        //运用委托方式调用回调
        [DllImport("user32.dll")]
        private static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, int lParam);
        /// <summary>
        /// True only when the window and all of its ancestors have the WS_VISIBLE style.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);
        #endregion
    }
}

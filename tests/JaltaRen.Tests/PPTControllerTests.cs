/*
 * Tests PPTController's static routines against StandIn windows and PowerPointStandIn objects.
 * check() must end PowerPoint and WPS processes whose titles carry a document name, while
 * processes showing only the bare application title keep running. WindowsCheck() must focus the
 * board window only when an unrelated window is in front during a show. The pen calls must set the
 * pointer of the Office show, and only while status is 1. SetApplication writes the controller's
 * static COM fields by reflection, and each test resets them afterwards.
 */
using System.Drawing;
using System.Reflection;
using Xunit;

namespace JaltaRen.Tests
{
    public class PPTControllerTests
    {
        [Fact]
        public void CheckKillsLeftoverPowerPointAndWpsProcessesAndKeepsIdleOnes()
        {
            using (var officeIdle = new StandIn("powerpnt", "PPTFrameClass", "Microsoft PowerPoint", true))
            using (var wpsIdle = new StandIn("wpp", "PP11FrameClass", "WPS 演示", true))
            {
                // One leftover per check(): Mono reads ProcessName from /proc, so a process killed
                // moments before makes the next process scan throw until it is reaped.
                foreach (var leftover in new[] { new[] { "powerpnt", "PPTFrameClass", "a.pptx - Microsoft PowerPoint" },
                    new[] { "powerpnt", "PP12FrameClass", "b.ppt - Microsoft PowerPoint" }, new[] { "wpp", "PP11FrameClass", "a.pptx - WPS 演示" } })
                    using (var stale = new StandIn(leftover[0], leftover[1], leftover[2], true))
                    {
                        PPTController.check();
                        // WaitForExit gives false if the process outlives five seconds, and the
                        // class name becomes the failure message.
                        Assert.True(stale.Process.WaitForExit(5000), leftover[1]);
                    }
                // The idle processes must survive all three check() calls.
                Assert.False(officeIdle.Process.HasExited);
                Assert.False(wpsIdle.Process.HasExited);
            }
        }

        [Fact]
        public void WindowsCheckRaisesTheBoardToolOverAnotherWindowDuringAShow()
        {
            using (var board = new StandIn("SolreVia", "SolreVia", StandIn.BoardTitle))
            using (new StandIn("powerpnt", "screenClass", "PowerPoint 幻灯片放映 - a.pptx"))
            using (var dialog = new StandIn("powerpnt", "Dialog", "演示者视图"))
            using (var other = new StandIn("window", "Other", "other"))
            {
                // With a powerpnt dialog in front, WindowsCheck leaves the board window alone;
                // with an unrelated window in front, it focuses the board window.
                dialog.Focus();
                PPTController.WindowsCheck();
                Assert.Null(board.Next(1000));

                other.Focus();
                PPTController.WindowsCheck();
                Assert.Equal("focus", board.Next());
            }
        }

        /// <summary>
        /// Puts a stand-in where COM would: wpsApplication, or the private pptApplication, whose only
        /// writer is GetActiveObject. By reflection, since the tests can't name the interop types.
        /// </summary>
        internal static void SetApplication(string field, object application)
        {
            // GetField returns null for an unknown name, so a misspelt field throws
            // NullReferenceException at SetValue.
            typeof(PPTController).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, application);
        }

        [Fact]
        public void PenToolsSetThePointerOfTheRunningOfficeShowOnly()
        {
            var office = new PowerPointStandIn.Application("16.0", @"C:\lessons\b.pptx", 3);
            var view = office.Presentation.Show.View;
            SetApplication("pptApplication", office);
            try
            {
                // Pointers as PowerPoint receives them: arrow 1, pen 2, auto arrow 4, eraser 5.
                PPTController.status = 1;
                // Color.Red gives RGB 255 and Color.Blue gives 16711680 (0xFF0000), so red is the
                // low byte of the value.
                Assert.True(PPTController.SetPen(Color.Red));
                Assert.Equal(2, view.PointerType);
                Assert.Equal(255, view.PointerColor.RGB);
                Assert.True(PPTController.SetPen(Color.Blue));
                Assert.Equal(16711680, view.PointerColor.RGB);
                Assert.True(PPTController.SetEraser());
                Assert.Equal(5, view.PointerType);
                Assert.True(PPTController.SetPen());
                Assert.Equal(2, view.PointerType);
                Assert.True(PPTController.SetCursor());
                Assert.Equal(4, view.PointerType);
                PPTController.EraseDrawing();
                Assert.Equal(2, view.Erasures);

                // With status 0, SetPen returns false and leaves pointer type 4 and the blue color
                // untouched.
                PPTController.status = 0;
                Assert.False(PPTController.SetPen(Color.Red));
                Assert.Equal(4, view.PointerType);
                Assert.Equal(16711680, view.PointerColor.RGB);
            }
            finally
            {
                // pptApplication is static, so it is reset even when an assert fails.
                SetApplication("pptApplication", null);
            }
        }
    }
}

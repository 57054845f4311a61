/*
 * Drives PPTControlForm through a subclass that calls its protected WndProc with WM_COPYDATA
 * command strings and its OnKeyDown with keys, then watches the StandIn windows and
 * PowerPointStandIn objects for the effect. Without COM applications, page commands and keys reach
 * the board window as pgdn and pgup, and stop ends the show process. With COM objects set by
 * reflection, commands move slides and set the pointer on threads of their own, so Until polls for
 * the result.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JaltaRen.Tests
{
    public class PPTControlFormTests
    {
        /// <summary>Hands the form what user32 would: WM_COPYDATA with a CopyDataStruct, and keys.</summary>
        internal sealed class BoardToolForm : PPTControlForm
        {
            public void Command(string text)
            {
                // cbData is the UTF-8 byte count plus one, so "down" gives 5.
                var data = new CopyDataStruct { lpData = text, cbData = Encoding.UTF8.GetByteCount(text) + 1 };
                IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                try
                {
                    Marshal.StructureToPtr(data, lParam, false);
                    // The message carries no window handle and goes straight to WndProc, so
                    // nothing passes through a real message queue.
                    var m = Message.Create(IntPtr.Zero, WM_COPYDATA, IntPtr.Zero, lParam);
                    WndProc(ref m);
                    // DestroyStructure frees what StructureToPtr allocated for lpData; the block
                    // itself is freed in the finally.
                    Marshal.DestroyStructure(lParam, typeof(CopyDataStruct));
                }
                finally
                {
                    Marshal.FreeHGlobal(lParam);
                }
            }

            public void Key(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void CommandsWithoutComTurnPagesThroughTheBoardToolAndCloseTheShow()
        {
            using (var board = new StandIn("SolreVia", "SolreVia", StandIn.BoardTitle))
            using (var show = new StandIn("powerpnt", "screenClass", "PowerPoint 幻灯片放映 - a.pptx"))
            using (var form = new BoardToolForm())
            {
                // check() runs once, after the board and show windows above exist and before any
                // command is sent.
                PPTController.check();

                form.Command("down");
                Assert.Equal("pgdn", board.Next());
                form.Command("up");
                Assert.Equal("pgup", board.Next());
                form.Command("next");
                // next must produce no line at the board window within one second.
                Assert.Null(board.Next(1000));
                form.Command("stop");
                // stop must end the show window's process within five seconds.
                Assert.True(show.Process.WaitForExit(5000));
            }
        }

        /// <summary>Commands run on threads of their own: waits until the condition holds.</summary>
        static void Until(Func<bool> condition)
        {
            // At most 200 tries 25 ms apart, about five seconds, then the final assert reports a
            // condition that never held.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(25);
            Assert.True(condition());
        }

        [Fact]
        public void CommandsWithComMoveTheShowAndSetTheArrow()
        {
            var wps = new PowerPointStandIn.Application("11.1", @"C:\lessons\a.pptx", 3);
            var office = new PowerPointStandIn.Application("16.0", @"C:\lessons\b.pptx", 3);
            try
            {
                using (new StandIn("wpp", "QWidget", "WPS 演示 幻灯片放映"))
                using (var form = new BoardToolForm())
                {
                    PPTController.check();
                    // As a check() would leave them had COM handed them over.
                    PPTControllerTests.SetApplication("wpsApplication", wps);
                    PPTControllerTests.SetApplication("pptApplication", office);

                    form.Command("down");
                    // Page commands go to the WPS application: down takes it to slide 2 and up
                    // back to 1.
                    Until(() => wps.Presentation.Current == 2);
                    form.Command("up");
                    Until(() => wps.Presentation.Current == 1);
                    form.Command("cursor");
                    // cursor acts on the Office application instead, setting its pointer type to
                    // 1.
                    Until(() => office.Presentation.Show.View.PointerType == 1);
                }
            }
            finally
            {
                // The fields are static, so they are cleared even after a failed assert, which
                // keeps these objects out of later tests.
                PPTControllerTests.SetApplication("wpsApplication", null);
                PPTControllerTests.SetApplication("pptApplication", null);
            }
        }

        [Fact]
        public void PageKeysTurnPagesThroughTheBoardTool()
        {
            using (var board = new StandIn("SolreVia", "SolreVia", StandIn.BoardTitle))
            using (var form = new BoardToolForm())
            {
                // With no COM objects set, PageDown and PageUp reach the board window as pgdn and
                // pgup, while A sends nothing.
                form.Key(Keys.PageDown);
                Assert.Equal("pgdn", board.Next());
                form.Key(Keys.PageUp);
                Assert.Equal("pgup", board.Next());
                form.Key(Keys.A);
                Assert.Null(board.Next(1000));
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;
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
                var data = new CopyDataStruct { lpData = text, cbData = Encoding.UTF8.GetByteCount(text) + 1 };
                IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                try
                {
                    Marshal.StructureToPtr(data, lParam, false);
                    var m = Message.Create(IntPtr.Zero, WM_COPYDATA, IntPtr.Zero, lParam);
                    WndProc(ref m);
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
                PPTController.check();

                form.Command("down");
                Assert.Equal("pgdn", board.Next());
                form.Command("up");
                Assert.Equal("pgup", board.Next());
                form.Command("next");
                Assert.Null(board.Next(1000));
                form.Command("stop");
                Assert.True(show.Process.WaitForExit(5000));
            }
        }

        [Fact]
        public void PageKeysTurnPagesThroughTheBoardTool()
        {
            using (var board = new StandIn("SolreVia", "SolreVia", StandIn.BoardTitle))
            using (var form = new BoardToolForm())
            {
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

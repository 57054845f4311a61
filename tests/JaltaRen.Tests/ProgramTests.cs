/*
 * Runs JaltaRen.exe under mono and reads what reaches a board window. It expects 2 at start, 0
 * once a PowerPoint frame appears, 1||0 while a show window exists and 0 after it closes. When the
 * frame later closes, a window with the board class and title owned by a process named window must
 * get nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace JaltaRen.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartReportsEachStateToTheBoardToolOnly()
        {
            using (var board = new StandIn("SolreVia", "SolreVia", StandIn.BoardTitle))
            {
                var program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JaltaRen.exe") + "\"") { UseShellExecute = false });
                try
                {
                    Assert.Equal("2", board.Next(30000));
                    using (var frame = new StandIn("powerpnt", "PPTFrameClass", "a.pptx - PowerPoint"))
                    {
                        Assert.Equal("0", board.Next());
                        using (new StandIn("powerpnt", "screenClass", "PowerPoint 幻灯片放映 - a.pptx"))
                            Assert.Equal("1||0", board.Next());
                        Assert.Equal("0", board.Next());

                        board.Dispose();
                        using (var other = new StandIn("window", "SolreVia", StandIn.BoardTitle))
                        {
                            frame.Dispose();
                            Assert.Null(other.Next(1500));
                        }
                    }
                }
                finally
                {
                    // The kill sits in finally so that a failed assert never leaves the program
                    // running into later tests.
                    program.Kill();
                    program.WaitForExit();
                }
            }
        }
    }
}

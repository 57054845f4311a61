using Xunit;

namespace JaltaRen.Tests
{
    public class PPTControllerTests
    {
        [Fact]
        public void CheckKillsLeftoverPowerPointAndWpsProcessesAndKeepsIdleOnes()
        {
            using (var office = new StandIn("powerpnt", "PPTFrameClass", "a.pptx - Microsoft PowerPoint", true))
            using (var office12 = new StandIn("powerpnt", "PP12FrameClass", "b.ppt - Microsoft PowerPoint", true))
            using (var officeIdle = new StandIn("powerpnt", "PPTFrameClass", "Microsoft PowerPoint", true))
            using (var wps = new StandIn("wpp", "PP11FrameClass", "a.pptx - WPS 演示", true))
            using (var wpsIdle = new StandIn("wpp", "PP11FrameClass", "WPS 演示", true))
            {
                PPTController.check();

                Assert.True(office.Process.WaitForExit(5000));
                Assert.True(office12.Process.WaitForExit(5000));
                Assert.True(wps.Process.WaitForExit(5000));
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
                dialog.Focus();
                PPTController.WindowsCheck();
                Assert.Null(board.Next(1000));

                other.Focus();
                PPTController.WindowsCheck();
                Assert.Equal("focus", board.Next());
            }
        }
    }
}

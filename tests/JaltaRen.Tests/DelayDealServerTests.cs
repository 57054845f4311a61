/*
 * Checks that DelayDealServer.DelayDeal returns at once and later calls M_Action_Progress with
 * true, on another thread, at least 190 ms after the clock starts.
 */
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace JaltaRen.Tests
{
    public class DelayDealServerTests
    {
        [Fact]
        public void DelayDealCallsBackWithTrueOnItsOwnThreadAfterAbout200Ms()
        {
            var done = new ManualResetEventSlim();
            bool? value = null;
            int thread = 0;
            long elapsed = 0;
            var clock = Stopwatch.StartNew();
            var server = new DelayDealServer();
            server.M_Action_Progress = v => { elapsed = clock.ElapsedMilliseconds; value = v; thread = Thread.CurrentThread.ManagedThreadId; done.Set(); };

            server.DelayDeal();

            // Wait gives false after 5000 ms, so a callback that never comes fails here instead of
            // hanging.
            Assert.True(done.Wait(5000));
            Assert.True(value);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.InRange(elapsed, 190, 5000);
        }
    }
}

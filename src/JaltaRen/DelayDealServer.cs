/*
 * Starts a one-off background thread that waits 200 ms, then calls M_Action_Progress with true and
 * swallows any exception, including one from an unassigned callback.
 */
using System;
using System.Threading;

namespace JaltaRen
{
    public class DelayDealServer
    {
        private Thread delayThread = null;
        public Action<bool> M_Action_Progress;

        public void DelayDeal()
        {
            delayThread = new Thread(() =>
            {
                try
                {
                    Thread.Sleep(200);
                    M_Action_Progress(true);
                }
                catch (Exception)
                {
                }
            });
            delayThread.Start();
        }
    }
}

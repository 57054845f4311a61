/*
 * StandIn starts one program from stubs/out with a window class, a title and an optional hidden
 * flag. It collects that program's standard output lines in a BlockingCollection and waits until a
 * top-level window owned by the process can be found. Tests read the lines through Next, bring the
 * window forward through Focus and end the process through Dispose. FindOut walks up from the test
 * binaries to locate stubs/out once per run.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

// The jobs share static state, the display and the process names.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaltaRen.Tests
{
    /// <summary>
    /// One window stand-in process from stubs/out (stubs/window), and the lines it prints.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        public const string BoardTitle = "微讲师板书工具";
        public static readonly string Out = FindOut();

        public readonly Process Process;
        public readonly IntPtr Hwnd;
        readonly BlockingCollection<string> lines = new BlockingCollection<string>();

        public StandIn(string name, string className, string title, bool hidden = false)
        {
            // The title is quoted so that a title with spaces arrives as one argument; hidden is
            // appended only when asked for.
            Process = Process.Start(new ProcessStartInfo(Path.Combine(Out, name), className + " \"" + title + "\"" + (hidden ? " hidden" : ""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // A null Data marks the end of output and is dropped.
            Process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
            Process.BeginOutputReadLine();
            // The stand-in sets its pid last, so its window is complete once it shows one.
            IntPtr found = IntPtr.Zero;
            // Up to 200 enumerations 25 ms apart, about five seconds; the callback returns false
            // on a match, which stops EnumWindows early.
            for (int i = 0; i < 200 && found == IntPtr.Zero; i++, Thread.Sleep(25))
                EnumWindows((hWnd, lParam) =>
                {
                    int pid;
                    PPTController.GetWindowThreadProcessId(hWnd, out pid);
                    if (pid == Process.Id)
                        found = hWnd;
                    return pid != Process.Id;
                }, 0);
            Assert.NotEqual(IntPtr.Zero, found);
            Hwnd = found;
        }

        /// <summary>The next line printed, or null when none comes within the time.</summary>
        public string Next(int milliseconds = 5000)
        {
            string line;
            return lines.TryTake(out line, milliseconds) ? line : null;
        }

        public void Focus()
        {
            SetForegroundWindow(Hwnd);
            // SetForegroundWindow must lead the process to print focus within five seconds.
            Assert.Equal("focus", Next());
        }

        public void Dispose()
        {
            // Kill runs only if the process is still alive, and WaitForExit then makes sure it has
            // ended before Dispose returns.
            if (!Process.HasExited)
                Process.Kill();
            Process.WaitForExit();
        }

        static string FindOut()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, "stubs", "out")))
                    return Path.Combine(dir.FullName, "stubs", "out");
            throw new DirectoryNotFoundException("stubs/out: run stubs/build");
        }

        delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);

        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, int lParam);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}

/*
 * Checks that LogHelper.Info writes through the first log4net appender, a RollingFileAppender,
 * under the calling class's name. It also checks that after Configure the output lands in a single
 * file inside a subfolder named by Configure's second argument.
 */
using System;
using System.IO;
using System.Linq;
using log4net.Appender;
using Xunit;

namespace JaltaRen.Tests
{
    public class LogHelperTests
    {
        static string CurrentFile()
        {
            var appender = (RollingFileAppender)log4net.LogManager.GetRepository().GetAppenders().First();
            // FileShare.ReadWrite lets the file be read while log4net still holds it open for
            // writing.
            using (var reader = new StreamReader(new FileStream(appender.File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void InfoIsNamedAfterTheCallerAndConfigureMovesTheFile()
        {
            string mark = Guid.NewGuid().ToString();
            LogHelper.Info(mark);
            Assert.Contains("INFO  JaltaRen.Tests.LogHelperTests - " + mark, CurrentFile());

            string dir = Path.Combine(Path.GetTempPath(), mark);
            LogHelper.Configure(dir, "42");
            LogHelper.Info("moved " + mark);
            string[] files = Directory.GetFiles(Path.Combine(dir, "42"));
            Assert.Single(files);
            Assert.Contains("moved " + mark, File.ReadAllText(files[0]));
        }
    }
}

/*
 * Wraps log4net in static methods. The static constructor loads configuration from the
 * application's XML config. Configure points the first appender, if it is a rolling file appender,
 * at a per-user folder. Each logging call uses a logger named after the class that called the
 * public method.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net.Appender;

namespace JaltaRen
{
    /// <summary>
    /// 日志记录类
    /// </summary>
    public class LogHelper
    {

        static LogHelper()
        {
            //log4net加载
            log4net.Config.XmlConfigurator.Configure();
        }

        public static void Configure(string dir,string userNo)
        {
            var hierarchy = log4net.LogManager.GetRepository(); //获取log
            var appenders = hierarchy.GetAppenders();    //获取logger数组

            //获取需要重新配置的Logger
            var fileAppender = appenders.FirstOrDefault() as RollingFileAppender;
            if (fileAppender != null)
            {
                //设置Logger路径
                fileAppender.File = string.Format(@"{0}\{1}\", dir, userNo);
                fileAppender.ActivateOptions();
            }
        }


        public static void Info(string message)
        {
            GetLog().Info(message);
        }
        public static void InfoFormat(string format, params object[] args)
        {
            GetLog().InfoFormat(format, args);
        }


        public static void Error(string message, Exception ex)
        {
            GetLog().Error(message, ex);
        }

        public static void Error(Exception ex)
        {
            GetLog().Error(string.Empty, ex);
        }
        
        public static void ErrorFormat(string format, params object[] args)
        {
            GetLog().ErrorFormat(format, args);
        }

        private static log4net.ILog GetLog()
        {
            //获取了堆栈的调用信息
            Type methodType = new StackTrace().GetFrame(2).GetMethod().ReflectedType; 
            return log4net.LogManager.GetLogger(methodType); 
        }
        
    }

}

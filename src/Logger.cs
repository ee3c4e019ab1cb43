/*
 * Singleton logger that appends lines to one file per day under logs. Leveled calls (FatalError 1
 * to Info 5) go through logMessage, which drops entries above LogLevel and builds a bracketed line
 * with time, level, machine, device, action, description and extra info. log writes a host-tagged
 * line only when a host record exists, and Debug(name, msg, args) writes a formatted free-form
 * line. Every write holds a lock on the instance, opens a fresh StreamWriter through
 * getStreamWriter and closes it, and skips the entry when no file can be opened.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
namespace Norvavan.Tracking
{
    public class Logger
    {
        /// <summary>
        /// Highest level number still written; lower numbers are more severe, so raising it lets
        /// less severe entries through.
        /// </summary>
        private int logLevel;

        public int LogLevel
        {
            get { return logLevel; }
            set { logLevel = value; }
        }

        private string logDirectory;
        private Utility util;

        private static Logger _instance = null;
        private static object obj = new object();  //singleton pattern
        // Action text of errors that nothing more specific describes.
        public const string ERROR_UNEXPECTED_STR = "Unexpected error";
        private Logger()
        {
            // Default 2 keeps FatalError and Error only; a Warning (3) is dropped because 3 > 2.
            logLevel = 2; //default debugLevel
            // Relative path, so the folder resolves against the process's current working
            // directory.
            logDirectory = "logs\\";
            util = new Utility();
        }


        public static Logger getInstance()
        {
            if (_instance == null)
            {
                // The null test is repeated inside the lock so two threads that both passed the
                // first test still create just one Logger.
                lock (obj)
                {
                    if (_instance == null)
                        _instance = new Logger();
                }
            }
            return _instance;
        }
        public void log(int deviceID, string action, string description)
        {
            lock (this)
            {
                StreamWriter writer = getStreamWriter();
                if (writer == null)
                {
                    return;
                }
                // The host record is keyed by this machine's MAC address; when none exists the
                // file is opened and closed with nothing written.
                RecordHost host = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress());
                if (host != null)
                {
                    writer.WriteLine("[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "][" + host.MachineName + "][" + util.FindFullDescriptionDevice(deviceID) + "][" + action + "]" + description);
                }
                writer.Close();
            }
        }
        private void logMessage(int level, int deviceID, string action, string description, string extraInfo)
        {
            lock (this)
            {
                // Example: with LogLevel 3, Debug (4) and Info (5) return here and Warning (3) is
                // written.
                if (level > logLevel)
                {   //报告的问题严重性太低，被忽略
                    return;
                }
                string message = "["+DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")+"]";
                switch (level)
                {
                    case 1:
                        message += "[FatalError]";
                        break;
                    case 2:
                        message += "[Error]";
                        break;
                    case 3:
                        message += "[Warning]";
                        break;
                    case 4:
                        message += "[Debug]";
                        break;
                    case 5:
                        message += "[Info]";
                        break;
                    // A level of 0 or below passes the filter above but is still discarded here.
                    default:
                        {
                            return;   //级别非法
                        }
                }
                message += "[" + RecordHost.GetMachineName() + "]";
                // -1 means no device; any other id is turned into its full description.
                if (deviceID != -1)
                {
                    message += "[" + util.FindFullDescriptionDevice(deviceID) + "]";
                }
                else
                {
                    message += "[No device]";
                }
                message += "[" + action + "]";
                message += "[" + description + "]";
                message += "[" + extraInfo + "]";
                StreamWriter bw = getStreamWriter();
                if (bw != null)
                {
                    // A failed write is swallowed so it does not reach the caller.
                    try
                    {
                        bw.WriteLine(message);
                        bw.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void FatalError(int deviceID, string action, string description, string extraInfo)
        {
            logMessage(1, deviceID, action, description, extraInfo);
        }

        public void Error(int deviceID, string action, string description, string extraInfo)
        {
            logMessage(2, deviceID, action, description, extraInfo);
        }

        public void Warning(int deviceID, string action, string description, string extraInfo)
        {
            logMessage(3, deviceID, action, description, extraInfo);
        }

        public void Debug(int deviceID, string action, string description, string extraInfo)
        {
            logMessage(4, deviceID, action, description, extraInfo);
        }

        /// <summary>
        /// Bypasses the LogLevel filter; args go through String.Format, so placeholders in msg must
        /// match them, and the time follows the name with no separator, e.g. "[Sync]&lt;time&gt;5
        /// rows".
        /// </summary>
        public void Debug(string name, string msg, params object[] args)
        {
            if (name == null)
                throw new Exception("Name cannot be null");
            if (msg == null)
                throw new Exception("Message cannot be null");
            string message = String.Format("[{0}]{1}{2}", name, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), String.Format(msg, args));
            writeLogMessage(message);
        }

        private void writeLogMessage(string msg)
        {
            if (msg == null)
            {
                throw new Exception("Message cannot be null");
            }
            lock (this)
            {
                StreamWriter bw = getStreamWriter();
                if (bw == null)
                {
                    return;
                }
                // Trim drops leading and trailing whitespace, including line breaks the caller put
                // in msg.
                bw.WriteLine(msg.Trim());
                bw.Close();
            }
        }

        public void Info(int deviceID, string action, string description, string extraInfo)
        {
            logMessage(5, deviceID, action, description, extraInfo);
        }

        /// <summary>
        /// Returns a StreamWriter object to write to a file
        /// if failed to open a file, it will return null value
        /// </summary>
        /// <returns></returns>
        private StreamWriter getStreamWriter()
        {
            // Callers already hold this lock; Monitor locks are re-entrant, so the same thread
            // takes it again without blocking.
            lock (this)
            {
                StreamWriter bw = null;
                // The name carries the current date, so a new file starts each day and earlier
                // days' files stay untouched.
                string filename = logDirectory + DateTime.Now.ToString("yyyyMMdd") + ".log";
                try
                {
                    if (!Directory.Exists(logDirectory))
                    {
                        Directory.CreateDirectory(logDirectory);
                    }
                    if (!File.Exists(filename))    //if the file hasn't been created
                    {
                        bw = File.CreateText(filename);   //create the log file and return a StreamWriter                     
                    }
                    else
                    {
                        bw = File.AppendText(filename);   //open the log file and return a StreamWriter
                    }
                }
                catch
                {
                    // Any failure to create the folder or open the file yields null, which each
                    // caller takes as a reason to skip the entry.
                    bw = null;
                }
                return bw;
            }
        }   //end getStreamWriter
    }
}

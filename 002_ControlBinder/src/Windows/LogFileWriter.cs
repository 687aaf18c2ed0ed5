using System;
using System.IO;

namespace ControlBinder.Windows
{
    public static class LogFileWriter
    {
        /// <summary>
        /// It will write the string passed to log file.
        /// </summary>
        public static void updateLogFile(String textToWrite)
        {
            
            try
            {
                // The folder is created on first use so AppendText does not fail on a missing
                // directory.
                if (!Directory.Exists("LogFiles\\"))
                {
                    Directory.CreateDirectory("LogFiles\\");
                }
                string filePath = "LogFiles\\" + getDate2(DateTime.Now) + ".txt";

                TextWriter sw;
                // AppendText creates the file if it is absent and otherwise writes at its end;
                // each entry is a dashed separator line followed by the stamped text.
                sw = File.AppendText(filePath);
                sw.WriteLine("------------------");
                sw.WriteLine(getDate(DateTime.Now) + " ## " + textToWrite);
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
                // The caught exception is not attached, so its type and message do not reach the
                // caller.
                throw new Exception("Error in writing Log File");
            }
        }

        /// <summary>
        /// Gives day-month-year with day and month padded to two digits plus a trailing space, so
        /// day 5 of month 3 starts "05-03-"; that space sits just before ".txt" in the file name.
        /// </summary>
        private static String getDate2(DateTime myDate)
        {
            String strDateTime = "";
            if (myDate.Day < 10)
                strDateTime = strDateTime + "0" + myDate.Day + "-";
            else
                strDateTime = strDateTime + myDate.Day + "-";

            if (myDate.Month < 10)
                strDateTime = strDateTime + "0" + myDate.Month + "-";
            else
                strDateTime = strDateTime + myDate.Month + "-";
            strDateTime = strDateTime + myDate.Year + " ";
            return strDateTime;
        }


        /// <summary>
        /// This function is to return the datetime in a string format for logging purpose only
        /// </summary>
        private static String getDate(DateTime myDate)
        {
            String strDateTime = "";
            if (myDate.Day < 10)
                strDateTime = strDateTime + "0" + myDate.Day + "-";
            else
                strDateTime = strDateTime + myDate.Day + "-";

            if (myDate.Month < 10)
                strDateTime = strDateTime + "0" + myDate.Month + "-";
            else
                strDateTime = strDateTime + myDate.Month + "-";

            strDateTime = strDateTime + myDate.Year + " ";
            int hour = myDate.Hour;
            Boolean AM = true;
            // Turns 24-hour time into 12-hour: hours 13 to 23 lose 12 (13 becomes 01 PM), 12 stays
            // 12 and is PM, and 0 stays 00 and is AM.
            if (hour >= 12)
            {
                if (hour > 12)
                    hour = hour - 12;
                AM = false;
            }
            if (hour < 10)
                strDateTime = strDateTime + "0" + hour + ":";
            else
                strDateTime = strDateTime + hour + ":";

            if (myDate.Minute < 10)
                strDateTime = strDateTime + "0" + myDate.Minute + ":";
            else
                strDateTime = strDateTime + myDate.Minute + ":";

            // The seconds also end in a colon, so the marker follows it directly, as in
            // 01:07:09:PM.
            if (myDate.Second < 10)
                strDateTime = strDateTime + "0" + myDate.Second + ":";
            else
                strDateTime = strDateTime + myDate.Second + ":";


            if (AM)
                strDateTime = strDateTime + "AM";
            else
                strDateTime = strDateTime + "PM";

            return strDateTime;
        }
    }
}

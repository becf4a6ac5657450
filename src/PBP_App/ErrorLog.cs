/*
 * Appends a message to a per-day, per-name log file in an ErrorLogging folder under the web root,
 * creating the folder and file when absent, and returns the message unchanged. A null environment
 * or name raises ArgumentException, and any I/O failure is rethrown to the caller.
 */
using System;
using Microsoft.AspNetCore.Hosting;
using System.Globalization;
using System.IO;

namespace PBP_App
{
    public class ErrorLog
    {
        public static string LogErrorToLogFile(IHostingEnvironment env, string loginid, string userFriendlyError)
        {
            try
            {
                if (env == null || loginid == null)
                {
                    throw new ArgumentException("One of the param is null!");
                }
                else
                {
                    var virtualpath = env.WebRootPath;
                    var filepath = virtualpath + @"\" + @"ErrorLogging" + @"\";
                    if (!Directory.Exists(filepath))
                    {
                        Directory.CreateDirectory(filepath);
                    }
                    // Names the file like "dd-MMM-yy_SUBMITCONTACTFORM().log"; the invariant
                    // culture keeps month abbreviations English, so each caller name gets one file
                    // per day.
                    filepath += DateTime.Today.ToString("dd-MMM-yy",
                                CultureInfo.InvariantCulture) + "_" +
                                loginid.ToUpper(CultureInfo.InvariantCulture) + ".log";
                    if (!File.Exists(filepath))
                    {
                        var createdFile = File.Create(filepath);
                        createdFile.Dispose();
                    }
                    // A separator line follows each entry so consecutive messages stay apart.
                    using (StreamWriter streamWriter = File.AppendText(filepath))
                    {
                        streamWriter.WriteLine(userFriendlyError);
                        streamWriter.WriteLine("==========================================");
                        streamWriter.Flush();
                        streamWriter.Close();
                    }
                    return userFriendlyError;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}

/*
 * Extension method that runs a string through /bin/bash -c and returns its captured standard
 * output after the process exits. Double quotes are escaped so the text stays inside one quoted
 * argument.
 */
using System;
using System.Diagnostics;

namespace PBP_App.Models
{
    public static class ShellHelper
    {
        public static string Bash(this string cmd)
        {
            var escapedArgs = cmd.Replace("\"", "\\\"");
            var process = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = "/bin/bash",
                    Arguments = "-c \"" + escapedArgs + "\"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                }
            };
            process.Start();
            // Reading all output before WaitForExit keeps a full pipe buffer from stalling the
            // child process.
            string result = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return result;
        }
    }
}

using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Repeater
{
    /// <summary>
    /// Runs the DSDPlus decoder in one mode and reads what it reports until it ends: each frame's code
    /// goes to Form1.NAC, and Form1.NACTrue says whether that code is the one set in Options. A line
    /// without a code (the signal is lost) and the decoder's end close the squelch.
    /// </summary>
    public class DSDHook
    {
        public void RunApp()
        {
            Run("-f1", @"NAC=(?<code>[0-9A-Fa-f]+)",
                m => string.Equals(m.Groups["code"].Value, Form1.NACinput, StringComparison.OrdinalIgnoreCase));
        }

        public void RunAppDMR()
        {
            Run("-fr", @"(?=.*TS=(?<slot>\d+))(?=.*CC=(?<code>\d+))",
                m => Convert.ToInt32(m.Groups["code"].Value) == Convert.ToInt32(Form1.DMRColor)
                    && (Form1.DMRTimeSlot == 0 || Convert.ToInt32(m.Groups["slot"].Value) == Form1.DMRTimeSlot));
        }

        public void RunAppNXDN48()
        {
            Run("-fi", @"RAN=(?<code>\d+)", m => m.Groups["code"].Value == Form1.NXDNRan);
        }

        public void RunAppNXDN96()
        {
            Run("-fn", @"RAN=(?<code>\d+)", m => m.Groups["code"].Value == Form1.NXDNRan);
        }

        private void Run(string mode, string pattern, Func<Match, bool> isOurs)
        {
            var start = new ProcessStartInfo("DSDPlus.exe", mode);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.CreateNoWindow = true;
            Process decoder = Process.Start(start);
            string line;
            while ((line = decoder.StandardOutput.ReadLine()) != null)
            {
                Match match = Regex.Match(line, pattern);
                if (match.Success)
                    Form1.NAC = match.Groups["code"].Value;
                Form1.NACTrue = match.Success && isOurs(match);
            }
            Form1.NACTrue = false;
        }
    }
}

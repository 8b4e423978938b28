// Stand-in for the DSDPlus digital voice decoder, which can't be had here; it decodes nothing. Started
// with a mode flag (-f1 P25 Phase 1, -fr DMR, -fi NXDN48, -fn NXDN96), it prints, one every 250 ms,
// those lines of the text file named by the environment variable DSDPLUS_FRAMES whose first word names
// that mode (P25, DMR, NXDN48, NXDN96), as the decoder reports only its own mode's frames; then it exits.
using System;
using System.IO;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        string[] flags = { "-f1", "-fr", "-fi", "-fn" };
        string[] modes = { "P25", "DMR", "NXDN48", "NXDN96" };
        int mode = Array.FindIndex(flags, flag => Array.IndexOf(args, flag) >= 0);
        if (mode < 0)
        {
            Console.Error.WriteLine("usage: DSDPlus.exe -f1|-fr|-fi|-fn");
            return 1;
        }
        string frames = Environment.GetEnvironmentVariable("DSDPLUS_FRAMES");
        if (File.Exists(frames))
        {
            foreach (string line in File.ReadLines(frames))
            {
                if (line.Split(' ')[0] != modes[mode])
                    continue;
                Console.WriteLine(line);
                Thread.Sleep(250);
            }
        }
        return 0;
    }
}

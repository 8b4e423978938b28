// Stand-in for NAudio.WinMM's WaveIn, which records from the sound card through Windows' winmm.dll.
// The card's input is the 16-bit WAV named by the environment variable WAVE_IN_FILE, in the WaveFormat
// asked for, played at real-time pace in BufferMilliseconds chunks; silence when there is no such file
// or it has ended. DataAvailable is raised on the thread that called StartRecording, by a Windows Forms
// timer, as the real one raises it through its window.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace NAudio.Wave
{
    public class WaveIn
    {
        WaveFileReader input;
        Stopwatch clock;
        long recorded;

        public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1);

        public int BufferMilliseconds { get; set; } = 100;

        public event EventHandler<WaveInEventArgs> DataAvailable;

        public void StartRecording()
        {
            string path = Environment.GetEnvironmentVariable("WAVE_IN_FILE");
            if (File.Exists(path))
                input = new WaveFileReader(path);
            var timer = new Timer { Interval = BufferMilliseconds };
            timer.Tick += RecordDue;
            clock = Stopwatch.StartNew();
            timer.Start();
        }

        void RecordDue(object sender, EventArgs e)
        {
            int chunk = WaveFormat.AverageBytesPerSecond / 1000 * BufferMilliseconds / WaveFormat.BlockAlign * WaveFormat.BlockAlign;
            while (recorded + chunk <= clock.ElapsedMilliseconds * WaveFormat.AverageBytesPerSecond / 1000)
            {
                byte[] buffer = new byte[chunk];
                if (input != null)
                    input.Read(buffer, 0, chunk);
                recorded += chunk;
                DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, chunk));
            }
        }
    }
}

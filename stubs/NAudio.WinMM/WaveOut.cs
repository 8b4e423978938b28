// Stand-in for NAudio.WinMM's WaveOut, which plays to the sound card through Windows' winmm.dll. It
// reads its provider at real-time pace, DesiredLatency milliseconds at a time, and writes what it plays
// to the WAV named by the environment variable WAVE_OUT_FILE (to nothing when that is unset).
using System;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOut
    {
        IWaveProvider source;

        public int DesiredLatency { get; set; } = 300;

        public void Init(IWaveProvider waveProvider)
        {
            source = waveProvider;
        }

        public void Play()
        {
            string path = Environment.GetEnvironmentVariable("WAVE_OUT_FILE");
            WaveFormat format = source.WaveFormat;
            WaveFileWriter output = string.IsNullOrEmpty(path) ? null : new WaveFileWriter(path, format);
            var clock = Stopwatch.StartNew();
            new Thread(() =>
            {
                byte[] buffer = new byte[format.AverageBytesPerSecond];
                for (long played = 0; ; Thread.Sleep(DesiredLatency))
                {
                    long due = clock.ElapsedMilliseconds * format.AverageBytesPerSecond / 1000 - played;
                    int count = source.Read(buffer, 0, (int)Math.Min(due, buffer.Length) / format.BlockAlign * format.BlockAlign);
                    played += count;
                    output?.Write(buffer, 0, count);
                    output?.Flush();
                }
            }) { IsBackground = true }.Start();
        }
    }
}

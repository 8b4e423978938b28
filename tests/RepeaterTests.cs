/*
 * Runs the Repeater program's entry point on an STA thread of its own for each test and finds its
 * Form1 through Application.OpenForms. The tests drive that form only through Invoke, reading and
 * setting its private controls by reflection. Before pressing Go, a test points environment
 * variables at the sound card's input WAV and at the decoder's frame file. It then polls label
 * texts until the expected status appears or a deadline passes. Dispose closes the window, waits
 * for the program thread to end and restores Form1's static settings, which outlive each form and
 * would otherwise carry over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using Repeater;
using Xunit;

// The Repeater program, started as its Main starts it, with the stand-ins that test.sh provides: the
// serial port /dev/ttyUSB-repeater, whose far end is run/serial-far-end, and DSDPlus.exe on PATH.
public class RepeaterTests : IDisposable
{
    /// <summary>
    /// This directory is four levels above the test binaries' folder. The tone WAVs, the played
    /// WAVs, the frames file and the serial far end are all kept in it.
    /// </summary>
    static readonly string Run = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../run"));
    readonly Thread program;
    readonly Form1 form;

    public RepeaterTests()
    {
        // Invoking EntryPoint runs Main as a normal start would, and Application.Run blocks this
        // thread until the main form closes. STA has to be set here before Start, because Main's
        // [STAThread] applies only to a process's first thread.
        program = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
        program.SetApartmentState(ApartmentState.STA);
        program.IsBackground = true;
        program.Start();
        form = WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault());
    }

    // Each test ends with the program settled: a window closed while lblStatus_TextChanged waits keeps Mono's Application.Run from ending.
    public void Dispose()
    {
        // Close has to run on the program's thread. Join then shows that Application.Run returned
        // within ten seconds.
        form.Invoke((Action)form.Close);
        Assert.True(program.Join(10000));
        // The tests rely on these values. OutputLatency 200 is checked after a failed save, and
        // NACinput "293" is read back by the Options test and matched by the P25 frames.
        Form1.NACinput = "293";
        Form1.DMRTimeSlot = 0;
        Form1.DMRColor = "0";
        Form1.NXDNRan = "0";
        Form1.OutputLatency = 200;
        Form1.RecordingBuffer = 100;
        Form1.AudioThresholdSign = 0;
    }

    /// <summary>
    /// Returns the first non-default value, checking every 20 ms, or the default once the deadline
    /// passes. For a bool, false means the condition never held in time.
    /// </summary>
    static T WaitFor<T>(Func<T> found, int milliseconds = 8000)
    {
        for (var deadline = DateTime.Now.AddMilliseconds(milliseconds); ; Thread.Sleep(20))
        {
            T value = found();
            if (!Equals(value, default(T)) || DateTime.Now > deadline)
                return value;
        }
    }

    static T Field<T>(object owner, string name)
    {
        // A wrong field name makes GetField return null, which then gives a NullReferenceException
        // here.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    string Text(string label)
    {
        return (string)form.Invoke((Func<string>)(() => Field<Control>(form, label).Text));
    }

    // A 48 kHz stereo WAV of a 440 Hz tone at the given peak, as the sound card's input.
    static string Tone(double peak, double seconds)
    {
        string path = Path.Combine(Run, Guid.NewGuid() + ".wav");
        using (var writer = new WaveFileWriter(path, new WaveFormat(48000, 2)))
            for (int i = 0; i < 48000 * seconds; i++)
            {
                // For example, peak 0.8 gives 0.8 * 32767 ≈ 26213 at the top of the sine wave. The
                // sample is scaled back to a float in -1..1 and written twice, once for each
                // channel.
                short sample = (short)(peak * 32767 * Math.Sin(2 * Math.PI * 440 * i / 48000));
                writer.WriteSample(sample / 32768f);
                writer.WriteSample(sample / 32768f);
            }
        return path;
    }

    // Each text that lblStatus shows from now on.
    List<string> Statuses()
    {
        var statuses = new List<string>();
        // The handler is attached on the UI thread and also runs there, so the list collects, in
        // order, each text set after this call and none set before it.
        form.Invoke((Action)(() => Field<Label>(form, "lblStatus").TextChanged += (s, e) => statuses.Add(((Label)s).Text)));
        return statuses;
    }

    // Chooses the stand-in port and the mode, and presses Go with that input; what is played goes to the returned WAV.
    string Go(string mode, string input)
    {
        string played = Path.Combine(Run, Guid.NewGuid() + ".wav");
        // WaveIn reads WAVE_IN_FILE when recording starts, so both variables have to be set before
        // Go is pressed.
        Environment.SetEnvironmentVariable("WAVE_IN_FILE", input);
        Environment.SetEnvironmentVariable("WAVE_OUT_FILE", played);
        form.Invoke((Action)(() =>
        {
            Field<ListBox>(form, "listboxComPorts").SelectedItem = "/dev/ttyUSB-repeater";
            Field<RadioButton>(form, mode).Checked = true;
            Field<Button>(form, "btnGo").PerformClick();
        }));
        return played;
    }

    [Fact]
    public void LoudInputKeysTheTransmitterAndPassesTheAudioOn()
    {
        // The far end's length before the run marks where this test's serial output starts, so the
        // EndsWith check below looks only at bytes written after that point.
        long farEnd = new FileInfo(Path.Combine(Run, "serial-far-end")).Length;
        string played = Go("radbtnModeAnalog", Tone(0.8, 1));
        Assert.True(WaitFor(() => Text("lblStatus") == "Transmitting..."));
        Assert.Equal("1", Text("lblRTSStatusBit"));
        Assert.EndsWith("1", File.ReadAllText(Path.Combine(Run, "serial-far-end")).Substring((int)farEnd));
        Assert.True(WaitFor(() => Text("lblStatus") == "Listening..." && Text("lblRTSStatusBit") == "0"));
        using (var wav = new FileStream(played, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            byte[] bytes = new byte[wav.Length];
            wav.Read(bytes, 0, bytes.Length);
            // Skipping the 44-byte WAV header, any non-zero byte shows that the input was played
            // out rather than silence.
            Assert.Contains(bytes.Skip(44), b => b != 0);
        }
    }

    [Fact]
    public void QuietInputDoesNotKey()
    {
        var statuses = Statuses();
        Go("radbtnModeAnalog", Tone(0.02, 1));
        Thread.Sleep(2000);
        Assert.Contains("Listening...", statuses);
        Assert.DoesNotContain("Transmitting...", statuses);
        Assert.Equal("0", Text("lblRTSStatusBit"));
    }

    // Presses the owner's button and closes the window that this opens.
    static Form PressForMessage(Form owner, string button)
    {
        // BeginInvoke is used because a click that shows a modal message box returns only once
        // that box is closed.
        owner.BeginInvoke((Action)(() => Field<Button>(owner, button).PerformClick()));
        // Any open form other than Form1 and Options counts as the message. The callers assert
        // that it is not a ThreadExceptionDialog, which Windows Forms shows when a click throws.
        Form message = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1) && !(f is Options)));
        message.Invoke((Action)message.Close);
        return message;
    }

    [Fact]
    public void SetThresholdLetsAQuieterInputKey()
    {
        form.Invoke((Action)(() =>
        {
            Field<RadioButton>(form, "radbtnModeAnalog").Checked = true;
            Field<TextBox>(form, "txtbxAudioThreshold").Text = "abc";
        }));
        Assert.IsNotType<ThreadExceptionDialog>(PressForMessage(form, "btnSetAudioThreshold"));
        // The test expects "abc" to leave AudioThresh at 0.65 and expects 0.01 to let a tone with
        // a 0.02 peak key the transmitter. QuietInputDoesNotKey shows that the same tone does not
        // key it at the default setting.
        Assert.Equal(0.65, (double)form.Invoke((Func<double>)(() => Field<double>(form, "AudioThresh"))));
        form.Invoke((Action)(() => Field<TextBox>(form, "txtbxAudioThreshold").Text = "0.01"));
        PressForMessage(form, "btnSetAudioThreshold");
        Go("radbtnModeAnalog", Tone(0.02, 1));
        Assert.True(WaitFor(() => Text("lblStatus") == "Transmitting..."));
        Assert.True(WaitFor(() => Text("lblStatus") == "Listening..." && Text("lblRTSStatusBit") == "0"));
    }

    [Fact]
    public void OptionsSetTheSettingsThatTheNextGoUses()
    {
        form.Invoke((Action)(() => Field<ToolStripMenuItem>(form, "optionsToolStripMenuItem").PerformClick()));
        Options options = WaitFor(() => Application.OpenForms.OfType<Options>().FirstOrDefault());
        options.Invoke((Action)(() => Field<TextBox>(options, "txtbxOutputLatency").Text = "abc"));
        Assert.IsNotType<ThreadExceptionDialog>(PressForMessage(options, "btnSave"));
        Assert.Equal(200, Form1.OutputLatency);
        options.Invoke((Action)(() =>
        {
            Assert.Equal("293", Field<TextBox>(options, "txtbxNACinput").Text);
            Field<TextBox>(options, "txtbxNACinput").Text = "1A4";
            Field<TextBox>(options, "txtbxDMRTimeSlot").Text = "2";
            Field<TextBox>(options, "txtbxDMRColor").Text = "3";
            Field<TextBox>(options, "txtbxNXDNRan").Text = "5";
            Field<TextBox>(options, "txtbxOutputLatency").Text = "150";
            Field<TextBox>(options, "txtbxRecordingBuffer").Text = "50";
            Field<TextBox>(options, "txtbxAudioThresholdSign").Text = "1";
            Field<Button>(options, "btnSave").PerformClick();
        }));
        Assert.Equal(new object[] { "1A4", 2, "3", "5", 150, 50, (short)1 }, new object[] { Form1.NACinput, Form1.DMRTimeSlot,
            Form1.DMRColor, Form1.NXDNRan, Form1.OutputLatency, Form1.RecordingBuffer, Form1.AudioThresholdSign });
        // The same 0.02 tone that does not key the transmitter when AudioThresholdSign is 0 is
        // expected to key it once the sign is 1.
        Go("radbtnModeAnalog", Tone(0.02, 1));
        Assert.True(WaitFor(() => Text("lblStatus") == "Transmitting..."));
    }

    // The decoder reports the frames before, then the given frame count times, then one for each other mode, which a decoder in the right mode leaves out.
    static void Frames(string frame, int count, params string[] before)
    {
        string path = Path.Combine(Run, "frames.txt");
        string[] others = { "P25 NAC=777", "DMR TS=1 CC=7", "NXDN48 RAN=7", "NXDN96 RAN=7" };
        // For example, frame "P25 NAC=293", count 12, with two "P25 NAC=777" lines before it,
        // writes those two lines, then twelve lines of the frame, then the DMR, NXDN48 and NXDN96
        // lines. Leaving out the other line of the frame's own mode makes the frame the last line
        // the decoder prints.
        File.WriteAllLines(path, before.Concat(Enumerable.Repeat(frame, count)).Concat(others.Where(o => o.Split(' ')[0] != frame.Split(' ')[0])));
        Environment.SetEnvironmentVariable("DSDPLUS_FRAMES", path);
    }

    [Theory]
    [InlineData("RunApp", "P25 NAC=293", "293", true)]
    [InlineData("RunApp", "P25 NAC=1a4", "1a4", false)]
    [InlineData("RunAppDMR", "DMR TS=2 CC=3", "3", true)]
    [InlineData("RunAppDMR", "DMR TS=1 CC=3", "3", false)]
    [InlineData("RunAppDMR", "DMR TS=2 CC=4", "4", false)]
    [InlineData("RunAppNXDN48", "NXDN48 RAN=5", "5", true)]
    [InlineData("RunAppNXDN96", "NXDN96 RAN=6", "6", false)]
    public void DecoderFramesSetTheNACAndWhetherItIsOurs(string run, string frame, string nac, bool ours)
    {
        // "03" matches CC=3 because DSDHook converts both to integers. The other rows cover a
        // wrong slot, a wrong color code, a NAC other than 293 and a RAN other than 5.
        Form1.DMRColor = "03";
        Form1.DMRTimeSlot = 2;
        Form1.NXDNRan = "5";
        Frames(frame, 1);
        var hook = new Thread(() => typeof(DSDHook).GetMethod(run).Invoke(new DSDHook(), null));
        hook.Start();
        bool opened = false;
        // The loop busy-polls NACTrue so that even a short true between lines is caught. Once the
        // hook ends, NACTrue has to be false again.
        while (hook.IsAlive)
            opened |= Form1.NACTrue;
        Assert.Equal(nac, Form1.NAC);
        Assert.Equal(ours, opened);
        Assert.False(Form1.NACTrue);
    }

    [Fact]
    public void P25FramesWithOurNACKeyTheTransmitterUntilTheDecoderEnds()
    {
        // Fourteen P25 lines at 250 ms each keep the decoder running for about 3.5 s, which is
        // longer than the 3 s tone.
        Frames("P25 NAC=293", 12, "P25 NAC=777", "P25 NAC=777");
        var statuses = Statuses();
        Go("radbtnModeP25", Tone(0.02, 3));
        Assert.True(WaitFor(() => Text("lblStatus") == "Transmitting..." && Text("lblCurrentNac") == "293"));
        Assert.Equal("1", Text("lblRTSStatusBit"));
        Assert.True(WaitFor(() => Text("lblStatus") == "Listening..." && Text("lblCurrentNac") == "000" && Text("lblRTSStatusBit") == "0"));
        // The Listening... that the frames with another NAC leave pending does not break the transmission.
        Assert.Single(statuses, "Transmitting...");
    }
}

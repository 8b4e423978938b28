using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Repeater
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static so other classes can reach these settings without a Form1 reference. Volatile so
        /// a write made on another thread is seen here without locking.
        /// </summary>
        public static volatile string NACinput = "293";
        public static volatile string NAC;
        public static volatile bool NACTrue = false;
        public static volatile int DMRTimeSlot = 0;
        public static volatile string DMRColor = "0";
        public static volatile string NXDNRan = "0";
        /// <summary>
        /// Both are milliseconds. OutputLatency also sets the keying delay in the data handler, so
        /// it must stay at least 1, the smallest interval a Timer accepts.
        /// </summary>
        public static volatile int OutputLatency = 200;
        public static volatile int RecordingBuffer = 100;
        public static volatile short AudioThresholdSign = 0;

        private NAudio.Wave.BufferedWaveProvider bwp;
        private System.IO.Ports.SerialPort serialPort1;
        private System.IO.Ports.SerialPort comPort;
        private System.Windows.Forms.ListBox listboxComPorts;
        private System.Windows.Forms.Label lblComPorts;
        private System.Windows.Forms.Button btnTestTransmit;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnStopTX;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Label lblRTSStatus;
        private System.Windows.Forms.Label lblRTSStatusBit;
        /// <summary>
        /// A fraction of full scale, tested against both the peak sample and the mean square of a
        /// buffer.
        /// </summary>
        double AudioThresh = .65;
        private System.Windows.Forms.Label lblCurrentNacText;
        private System.Windows.Forms.Label lblCurrentNac;
        private System.Windows.Forms.Label lblAudioThresholdText;
        private System.Windows.Forms.TextBox txtbxAudioThreshold;
        private System.Windows.Forms.Button btnSetAudioThreshold;
        private System.Windows.Forms.RadioButton radbtnDSDPlus;
        private System.Windows.Forms.RadioButton radbtnAudioThresh;
        private System.Windows.Forms.GroupBox groupBoxSquelch;
        private System.Windows.Forms.GroupBox groupBoxMode;
        private System.Windows.Forms.RadioButton radbtnModeAnalog;
        private System.Windows.Forms.RadioButton radbtnModeNXDN96;
        private System.Windows.Forms.RadioButton radbtnModeNXDN48;
        private System.Windows.Forms.RadioButton radbtnModeDMR;
        private System.Windows.Forms.RadioButton radbtnModeP25;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuOptions;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;

        private System.ComponentModel.IContainer components = null;
        public Form1()
        {
            InitializeComponent();
            lblAudioThresholdText.Visible = false;
            txtbxAudioThreshold.Visible = false;
            FillComPortListBox(listboxComPorts);
            try
            {
                // On an empty list, index 0 throws, and that exception is the only signal that no
                // port exists.
                listboxComPorts.SelectedIndex = 0;
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("No COM Ports Available");
            }
            txtbxAudioThreshold.Text = AudioThresh.ToString();
        }
        private void FillComPortListBox(System.Windows.Forms.ListBox Comlist)
        {
            GetComPorts s = new GetComPorts();
            List<string> comPorts = s.AvailableComPorts();
            foreach (string f in comPorts)
            {
                Comlist.Items.Add(f);
            }
        }
        private void btnTestTX_Click(object sender, EventArgs e)
        {
            string portName = listboxComPorts.SelectedItem.ToString();
            comPort = new System.IO.Ports.SerialPort(portName);
            comPort.Open();
            comPort.RtsEnable = true;
            comPort.Write("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
            lblStatus.Text = "TRANSMITTING";
            btnStopTX.Enabled = true;
            btnTestTransmit.Enabled = false;

        }
        private void btnStopTX_Click(object sender, EventArgs e)
        {
            comPort.RtsEnable = false;
            comPort.Close();
            lblStatus.Text = "Receiving";
            btnStopTX.Enabled = false;
            btnTestTransmit.Enabled = true;
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            btnGo.Enabled = false;
            // The mode radios share one group box, so at most one decoder thread starts.
            if (radbtnDSDPlus.Checked)
            {
                if (radbtnModeDMR.Checked)
                {
                    DSDHook digdmrapp = new DSDHook();
                    System.Threading.Thread digdmrthread;
                    digdmrthread = new System.Threading.Thread(digdmrapp.RunAppDMR);
                    digdmrthread.Start();
                }
                if (radbtnModeP25.Checked)
                {
                    DSDHook digp25app = new DSDHook();
                    System.Threading.Thread digp25thread;
                    digp25thread = new System.Threading.Thread(digp25app.RunApp);
                    digp25thread.Start();
                }
                if (radbtnModeNXDN48.Checked)
                {
                    DSDHook digNXDN48app = new DSDHook();
                    System.Threading.Thread digNXDNthread;
                    digNXDNthread = new System.Threading.Thread(digNXDN48app.RunAppNXDN48);
                    digNXDNthread.Start();
                }
                if (radbtnModeNXDN96.Checked)
                {
                    DSDHook digNXDN96app = new DSDHook();
                    System.Threading.Thread digNXDNthread96;
                    digNXDNthread96 = new System.Threading.Thread(digNXDN96app.RunAppNXDN96);
                    digNXDNthread96.Start();
                }
            }
            try
            {
                // With nothing selected, SelectedItem is null and this throws. The catch leaves
                // serialPort1 null, and status changes then key nothing.
                serialPort1 = new System.IO.Ports.SerialPort(listboxComPorts.SelectedItem.ToString());
                serialPort1.PortName=(listboxComPorts.SelectedItem.ToString());
                serialPort1.Open();
            }
            catch (Exception)
            {
                serialPort1 = null;
                System.Windows.Forms.MessageBox.Show("COM Error - No port selected");
            }

            // 48 kHz stereo 16-bit PCM. The recording device should match, as the form's note
            // says.
            var waveInSteam = new NAudio.Wave.WaveIn();
            NAudio.Wave.WaveFormat waveFormat = new NAudio.Wave.WaveFormat(48000, 2);
            waveInSteam.WaveFormat = waveFormat;
            waveInSteam.BufferMilliseconds = RecordingBuffer;
            var waveOut = new NAudio.Wave.WaveOut();
            waveOut.DesiredLatency = OutputLatency;
            waveInSteam.DataAvailable += waveInSteam_DataAvailable;
            // Same format as the input, so recorded bytes are queued without conversion.
            bwp = new NAudio.Wave.BufferedWaveProvider(waveInSteam.WaveFormat);
            // If playback falls behind, excess samples are dropped instead of throwing.
            bwp.DiscardOnBufferOverflow = true;
            waveOut.Init(bwp);
            waveInSteam.StartRecording();
            waveOut.Play();
            lblStatus.Text = "Listening";
            



        }
        /// <summary>
        /// Sets labels directly. This relies on a default-constructed WaveIn raising the event on
        /// the thread that created it.
        /// </summary>
        private void waveInSteam_DataAvailable(object sender, NAudio.Wave.WaveInEventArgs e)
        {

            bool shouldRoger = false;
            if (radbtnAudioThresh.Checked)
            {
                shouldRoger = ProcessData(e);
                if (shouldRoger == true)
                {
                    // Only keyed buffers are queued, so the output carries audio only while keyed.
                    bwp.AddSamples(e.Buffer, 0, e.BytesRecorded);
                    // Keying waits OutputLatency ms, the delay the output device adds before the
                    // queued audio sounds.
                    Delayed(OutputLatency, () => lblStatus.Text = "Transmitting...");
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                    lblCurrentNac.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblStatus.Text = "Listening...";
                    lblStatus.ForeColor = System.Drawing.Color.Lime;
                    lblCurrentNac.ForeColor = System.Drawing.Color.Lime;
                }
            }
            if (radbtnDSDPlus.Checked)
            {
                shouldRoger = Processp25NACData(e);
                if (shouldRoger == true)
                {
                    bwp.AddSamples(e.Buffer, 0, e.BytesRecorded);
                    Delayed(OutputLatency, () => lblStatus.Text = "Transmitting...");
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                    lblCurrentNac.Text = NAC;
                    lblCurrentNac.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    // Unkeying waits 300 ms longer and happens only if NACTrue is still false, so
                    // short gaps do not drop the carrier.
                    Delayed(OutputLatency + 300, () => { if (!NACTrue) lblStatus.Text = "Listening..."; });
                    lblStatus.ForeColor = System.Drawing.Color.Lime;
                    lblCurrentNac.Text = "000";
                    lblCurrentNac.ForeColor = System.Drawing.Color.Lime;
                }
            }
        }
        private bool ProcessData(NAudio.Wave.WaveInEventArgs e)
        {
            bool shouldRoger = false;
            bool pegged = false;
            double sum = 0;
            // Counts samples across both channels. A 100 ms buffer is 48000 × 2 channels × 2 bytes
            // × 0.1 = 19200 bytes, or 9600 samples. With 0 bytes, meanSquare is NaN, every
            // comparison is false, and only pegged can key.
            int availableSamples = e.BytesRecorded / 2;

            for (int index = 0; index < e.BytesRecorded; index += 2)
            {
                // Little-endian signed 16-bit, scaled into [-1, 1). For example, 16384 becomes
                // 0.5. Left and right samples alternate.
                double amplitude = BitConverter.ToInt16(e.Buffer, index) / 32768.0;
                sum += amplitude * amplitude;
                // Only positive excursions set pegged. A sample at -0.9 does not.
                if (amplitude > AudioThresh) pegged = true;
            }
            // For a full-scale sine, the mean square is 0.5, below the default 0.65, but its peak
            // of 1.0 still pegs.
            double meanSquare = sum / availableSamples;
            // Sign 0 keys on loud audio and any other value keys on quiet audio. A peak over the
            // threshold keys in both cases.
            if (AudioThresholdSign == 0)
            {
                if (pegged == true || meanSquare > AudioThresh)
                {
                    shouldRoger = true;
                }
            }
            else 
            {
                if (pegged == true || meanSquare < AudioThresh)
                {
                    shouldRoger = true;
                }
            }
            return shouldRoger;
        }
        private bool Processp25NACData(NAudio.Wave.WaveInEventArgs e)
        {
            // The buffer is ignored; the decision is the shared flag alone.
            return NACTrue;
        }
        /// <summary>
        /// The status text drives the serial control lines. Text containing "Trans" raises RTS and
        /// DTR, and any other text lowers them. Contains is case-sensitive, so "TRANSMITTING" does
        /// not match.
        /// </summary>
        private void lblStatus_TextChanged(object sender, EventArgs e)
        {
            if (serialPort1 == null)
            {
                return;
            }
            if (lblStatus.Text.Contains("Trans")) {
                if (!(serialPort1.IsOpen.Equals(true)))
                {
                    serialPort1.Open();
                }
                serialPort1.RtsEnable = true;
                serialPort1.DtrEnable = true;
                serialPort1.Write("1");
                lblRTSStatusBit.Text = "1";
            }
            
            else 
            {
                // Pumps messages for half a second. Status changes made meanwhile run this handler
                // again inside the wait.
                var stopby = DateTime.Now ;
                do
                {
                    Application.DoEvents();
                }
                while (stopby.AddSeconds(.5) > DateTime.Now);
                // Rechecks the text because a "Trans" status set during the wait must keep the
                // line up.
                if (serialPort1.IsOpen.Equals(true) && !lblStatus.Text.Contains("Trans"))
                {
                    serialPort1.RtsEnable = false;
                    serialPort1.DtrEnable = false;
                    lblRTSStatusBit.Text = "0";
                }
            }
        }

        /// <summary>
        /// Parsed with the current culture and not range-checked. For example, 0.65 is reported as
        /// 65%.
        /// </summary>
        private void btnSetAudioThreshold_Click(object sender, EventArgs e)
        {
            double threshold;
            if (!double.TryParse(txtbxAudioThreshold.Text, out threshold))
            {
                System.Windows.Forms.MessageBox.Show("Audio Threshold must be a number");
                return;
            }
            AudioThresh = threshold;
             System.Windows.Forms.MessageBox.Show("Audio Threshold is now: " + ((AudioThresh * 100).ToString()) + "%");
        }

        private void radbtnDSDPlus_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnDSDPlus.Checked)
            {
                txtbxAudioThreshold.Enabled = false;
                txtbxAudioThreshold.Visible = false;
                btnSetAudioThreshold.Visible = false;
                lblAudioThresholdText.Visible = false;
            }
        }

        private void radbtnAudioThresh_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnAudioThresh.Checked)
            {
                txtbxAudioThreshold.Enabled = true;
                txtbxAudioThreshold.Visible = true;
                btnSetAudioThreshold.Visible = true;
                lblAudioThresholdText.Visible = true;

            }
        }

        /// <summary>
        /// Each digital mode forces DSDPlus squelch and analog forces the audio threshold, so the
        /// mode and squelch choices stay paired.
        /// </summary>
        private void radbtnModeP25_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnModeP25.Checked)
            {
                radbtnDSDPlus.Checked = true;
            }
        }

        private void radbtnModeDMR_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnModeDMR.Checked)
            {
                radbtnDSDPlus.Checked = true;
            }
        }

        private void radbtnModeNXDN48_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnModeNXDN48.Checked)
            {
                radbtnDSDPlus.Checked = true;
            }
        }

        private void radbtnModeNXDN96_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnModeNXDN96.Checked)
            {
                radbtnDSDPlus.Checked = true;
            }
        }

        private void radbtnModeAnalog_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtnModeAnalog.Checked)
            {
                radbtnAudioThresh.Checked = true;
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Options openoptions = new Options();
            openoptions.Show();
        }
        /// <summary>
        /// A one-shot WinForms timer. It ticks on the UI thread, runs the action once and stops.
        /// The delay must be at least 1 ms.
        /// </summary>
        public void Delayed(int delay, Action action)
        {
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = delay;
            timer.Tick += (s, e) =>
            {
                action();
                timer.Stop();
            };
            timer.Start();
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About openabout = new About();
            openabout.Show();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            listboxComPorts = new System.Windows.Forms.ListBox();
            lblComPorts = new System.Windows.Forms.Label();
            btnTestTransmit = new System.Windows.Forms.Button();
            lblStatus = new System.Windows.Forms.Label();
            btnStopTX = new System.Windows.Forms.Button();
            btnGo = new System.Windows.Forms.Button();
            lblRTSStatus = new System.Windows.Forms.Label();
            lblRTSStatusBit = new System.Windows.Forms.Label();
            lblCurrentNacText = new System.Windows.Forms.Label();
            lblCurrentNac = new System.Windows.Forms.Label();
            lblAudioThresholdText = new System.Windows.Forms.Label();
            txtbxAudioThreshold = new System.Windows.Forms.TextBox();
            btnSetAudioThreshold = new System.Windows.Forms.Button();
            radbtnDSDPlus = new System.Windows.Forms.RadioButton();
            radbtnAudioThresh = new System.Windows.Forms.RadioButton();
            groupBoxSquelch = new System.Windows.Forms.GroupBox();
            groupBoxMode = new System.Windows.Forms.GroupBox();
            radbtnModeAnalog = new System.Windows.Forms.RadioButton();
            radbtnModeNXDN96 = new System.Windows.Forms.RadioButton();
            radbtnModeNXDN48 = new System.Windows.Forms.RadioButton();
            radbtnModeDMR = new System.Windows.Forms.RadioButton();
            radbtnModeP25 = new System.Windows.Forms.RadioButton();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            toolStripMenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            groupBoxSquelch.SuspendLayout();
            groupBoxMode.SuspendLayout();
            menuStrip1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // listboxComPorts
            // 
            listboxComPorts.FormattingEnabled = true;
            listboxComPorts.Location = new System.Drawing.Point(16, 49);
            listboxComPorts.Name = "listboxComPorts";
            listboxComPorts.Size = new System.Drawing.Size(120, 95);
            listboxComPorts.TabIndex = 0;
            // 
            // lblComPorts
            // 
            lblComPorts.AutoSize = true;
            lblComPorts.Location = new System.Drawing.Point(36, 33);
            lblComPorts.Name = "lblComPorts";
            lblComPorts.Size = new System.Drawing.Size(58, 13);
            lblComPorts.TabIndex = 1;
            lblComPorts.Text = "COM Ports";
            // 
            // btnTestTransmit
            // 
            btnTestTransmit.Location = new System.Drawing.Point(246, 327);
            btnTestTransmit.Name = "btnTestTransmit";
            btnTestTransmit.Size = new System.Drawing.Size(75, 23);
            btnTestTransmit.TabIndex = 2;
            btnTestTransmit.Text = "Transmit";
            btnTestTransmit.UseVisualStyleBackColor = true;
            btnTestTransmit.Visible = false;
            btnTestTransmit.Click += btnTestTX_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblStatus.ForeColor = System.Drawing.Color.Black;
            lblStatus.Location = new System.Drawing.Point(24, 120);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(92, 31);
            lblStatus.TabIndex = 3;
            lblStatus.Text = "Status";
            lblStatus.TextChanged += lblStatus_TextChanged;
            // 
            // btnStopTX
            // 
            btnStopTX.Location = new System.Drawing.Point(246, 356);
            btnStopTX.Name = "btnStopTX";
            btnStopTX.Size = new System.Drawing.Size(75, 23);
            btnStopTX.TabIndex = 4;
            btnStopTX.Text = "Stop";
            btnStopTX.UseVisualStyleBackColor = true;
            btnStopTX.Visible = false;
            btnStopTX.Click += btnStopTX_Click;
            // 
            // btnGo
            // 
            btnGo.Location = new System.Drawing.Point(248, 261);
            btnGo.Name = "btnGo";
            btnGo.Size = new System.Drawing.Size(75, 23);
            btnGo.TabIndex = 5;
            btnGo.Text = "Go!";
            btnGo.UseVisualStyleBackColor = true;
            btnGo.Click += btnGo_Click;
            // 
            // lblRTSStatus
            // 
            lblRTSStatus.AutoSize = true;
            lblRTSStatus.Location = new System.Drawing.Point(249, 291);
            lblRTSStatus.Name = "lblRTSStatus";
            lblRTSStatus.Size = new System.Drawing.Size(65, 13);
            lblRTSStatus.TabIndex = 6;
            lblRTSStatus.Text = "RTS Status:";
            // 
            // lblRTSStatusBit
            // 
            lblRTSStatusBit.AutoSize = true;
            lblRTSStatusBit.Location = new System.Drawing.Point(321, 291);
            lblRTSStatusBit.Name = "lblRTSStatusBit";
            lblRTSStatusBit.Size = new System.Drawing.Size(0, 13);
            lblRTSStatusBit.TabIndex = 7;
            // 
            // lblCurrentNacText
            // 
            lblCurrentNacText.AutoSize = true;
            lblCurrentNacText.Location = new System.Drawing.Point(245, 33);
            lblCurrentNacText.Name = "lblCurrentNacText";
            lblCurrentNacText.Size = new System.Drawing.Size(69, 13);
            lblCurrentNacText.TabIndex = 8;
            lblCurrentNacText.Text = "Current NAC:";
            // 
            // lblCurrentNac
            // 
            lblCurrentNac.AutoSize = true;
            lblCurrentNac.BackColor = System.Drawing.Color.Black;
            lblCurrentNac.Font = new System.Drawing.Font("Microsoft Sans Serif", 60F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCurrentNac.ForeColor = System.Drawing.Color.Lime;
            lblCurrentNac.Location = new System.Drawing.Point(14, 4);
            lblCurrentNac.Name = "lblCurrentNac";
            lblCurrentNac.Size = new System.Drawing.Size(120, 91);
            lblCurrentNac.TabIndex = 9;
            lblCurrentNac.Text = "---";
            // 
            // lblAudioThresholdText
            // 
            lblAudioThresholdText.AutoSize = true;
            lblAudioThresholdText.Location = new System.Drawing.Point(26, 373);
            lblAudioThresholdText.Name = "lblAudioThresholdText";
            lblAudioThresholdText.Size = new System.Drawing.Size(84, 13);
            lblAudioThresholdText.TabIndex = 10;
            lblAudioThresholdText.Text = "Audio Threshold";
            // 
            // txtbxAudioThreshold
            // 
            txtbxAudioThreshold.Location = new System.Drawing.Point(116, 370);
            txtbxAudioThreshold.Name = "txtbxAudioThreshold";
            txtbxAudioThreshold.Size = new System.Drawing.Size(100, 20);
            txtbxAudioThreshold.TabIndex = 11;
            // 
            // btnSetAudioThreshold
            // 
            btnSetAudioThreshold.Location = new System.Drawing.Point(161, 396);
            btnSetAudioThreshold.Name = "btnSetAudioThreshold";
            btnSetAudioThreshold.Size = new System.Drawing.Size(55, 23);
            btnSetAudioThreshold.TabIndex = 12;
            btnSetAudioThreshold.Text = "Set";
            btnSetAudioThreshold.UseVisualStyleBackColor = true;
            btnSetAudioThreshold.Visible = false;
            btnSetAudioThreshold.Click += btnSetAudioThreshold_Click;
            // 
            // radbtnDSDPlus
            // 
            radbtnDSDPlus.AutoSize = true;
            radbtnDSDPlus.Location = new System.Drawing.Point(25, 19);
            radbtnDSDPlus.Name = "radbtnDSDPlus";
            radbtnDSDPlus.Size = new System.Drawing.Size(68, 17);
            radbtnDSDPlus.TabIndex = 16;
            radbtnDSDPlus.TabStop = true;
            radbtnDSDPlus.Text = "DSDPlus";
            radbtnDSDPlus.UseVisualStyleBackColor = true;
            radbtnDSDPlus.CheckedChanged += radbtnDSDPlus_CheckedChanged;
            // 
            // radbtnAudioThresh
            // 
            radbtnAudioThresh.AutoSize = true;
            radbtnAudioThresh.Location = new System.Drawing.Point(25, 42);
            radbtnAudioThresh.Name = "radbtnAudioThresh";
            radbtnAudioThresh.Size = new System.Drawing.Size(102, 17);
            radbtnAudioThresh.TabIndex = 17;
            radbtnAudioThresh.TabStop = true;
            radbtnAudioThresh.Text = "Audio Threshold";
            radbtnAudioThresh.UseVisualStyleBackColor = true;
            radbtnAudioThresh.CheckedChanged += radbtnAudioThresh_CheckedChanged;
            // 
            // groupBoxSquelch
            // 
            groupBoxSquelch.Controls.Add(radbtnDSDPlus);
            groupBoxSquelch.Controls.Add(radbtnAudioThresh);
            groupBoxSquelch.Location = new System.Drawing.Point(16, 150);
            groupBoxSquelch.Name = "groupBoxSquelch";
            groupBoxSquelch.Size = new System.Drawing.Size(138, 64);
            groupBoxSquelch.TabIndex = 18;
            groupBoxSquelch.TabStop = false;
            groupBoxSquelch.Text = "Squelch Control";
            // 
            // groupBoxMode
            // 
            groupBoxMode.Controls.Add(radbtnModeAnalog);
            groupBoxMode.Controls.Add(radbtnModeNXDN96);
            groupBoxMode.Controls.Add(radbtnModeNXDN48);
            groupBoxMode.Controls.Add(radbtnModeDMR);
            groupBoxMode.Controls.Add(radbtnModeP25);
            groupBoxMode.Location = new System.Drawing.Point(16, 220);
            groupBoxMode.Name = "groupBoxMode";
            groupBoxMode.Size = new System.Drawing.Size(200, 145);
            groupBoxMode.TabIndex = 19;
            groupBoxMode.TabStop = false;
            groupBoxMode.Text = "Mode";
            // 
            // radbtnModeAnalog
            // 
            radbtnModeAnalog.AutoSize = true;
            radbtnModeAnalog.Location = new System.Drawing.Point(14, 113);
            radbtnModeAnalog.Name = "radbtnModeAnalog";
            radbtnModeAnalog.Size = new System.Drawing.Size(95, 17);
            radbtnModeAnalog.TabIndex = 4;
            radbtnModeAnalog.TabStop = true;
            radbtnModeAnalog.Text = "Other / Analog";
            radbtnModeAnalog.UseVisualStyleBackColor = true;
            radbtnModeAnalog.CheckedChanged += radbtnModeAnalog_CheckedChanged;
            // 
            // radbtnModeNXDN96
            // 
            radbtnModeNXDN96.AutoSize = true;
            radbtnModeNXDN96.Location = new System.Drawing.Point(13, 90);
            radbtnModeNXDN96.Name = "radbtnModeNXDN96";
            radbtnModeNXDN96.Size = new System.Drawing.Size(83, 17);
            radbtnModeNXDN96.TabIndex = 3;
            radbtnModeNXDN96.TabStop = true;
            radbtnModeNXDN96.Text = "NXDN 9600";
            radbtnModeNXDN96.UseVisualStyleBackColor = true;
            radbtnModeNXDN96.CheckedChanged += radbtnModeNXDN96_CheckedChanged;
            // 
            // radbtnModeNXDN48
            // 
            radbtnModeNXDN48.AutoSize = true;
            radbtnModeNXDN48.Location = new System.Drawing.Point(13, 67);
            radbtnModeNXDN48.Name = "radbtnModeNXDN48";
            radbtnModeNXDN48.Size = new System.Drawing.Size(83, 17);
            radbtnModeNXDN48.TabIndex = 2;
            radbtnModeNXDN48.TabStop = true;
            radbtnModeNXDN48.Text = "NXDN 4800";
            radbtnModeNXDN48.UseVisualStyleBackColor = true;
            radbtnModeNXDN48.CheckedChanged += radbtnModeNXDN48_CheckedChanged;
            // 
            // radbtnModeDMR
            // 
            radbtnModeDMR.AutoSize = true;
            radbtnModeDMR.Location = new System.Drawing.Point(13, 44);
            radbtnModeDMR.Name = "radbtnModeDMR";
            radbtnModeDMR.Size = new System.Drawing.Size(115, 17);
            radbtnModeDMR.TabIndex = 1;
            radbtnModeDMR.TabStop = true;
            radbtnModeDMR.Text = "MotoTRBO / DMR";
            radbtnModeDMR.UseVisualStyleBackColor = true;
            radbtnModeDMR.CheckedChanged += radbtnModeDMR_CheckedChanged;
            // 
            // radbtnModeP25
            // 
            radbtnModeP25.AutoSize = true;
            radbtnModeP25.Location = new System.Drawing.Point(13, 20);
            radbtnModeP25.Name = "radbtnModeP25";
            radbtnModeP25.Size = new System.Drawing.Size(86, 17);
            radbtnModeP25.TabIndex = 0;
            radbtnModeP25.TabStop = true;
            radbtnModeP25.Text = "P25 Phase 1";
            radbtnModeP25.UseVisualStyleBackColor = true;
            radbtnModeP25.CheckedChanged += radbtnModeP25_CheckedChanged;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuOptions, aboutToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(431, 24);
            menuStrip1.TabIndex = 20;
            menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuOptions
            // 
            toolStripMenuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { optionsToolStripMenuItem });
            toolStripMenuOptions.Name = "toolStripMenuOptions";
            toolStripMenuOptions.Size = new System.Drawing.Size(61, 20);
            toolStripMenuOptions.Text = "Options";
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            optionsToolStripMenuItem.Text = "Options";
            optionsToolStripMenuItem.Click += optionsToolStripMenuItem_Click;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Black;
            panel1.Controls.Add(lblCurrentNac);
            panel1.Controls.Add(lblStatus);
            panel1.Location = new System.Drawing.Point(205, 49);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(210, 160);
            panel1.TabIndex = 21;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(16, 427);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(233, 13);
            label1.TabIndex = 22;
            label1.Text = "Make sure your recoding device is set to 48khz!";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { aboutToolStripMenuItem1 });
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            aboutToolStripMenuItem.Text = "About";
            // 
            // aboutToolStripMenuItem1
            // 
            aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            aboutToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            aboutToolStripMenuItem1.Text = "About";
            aboutToolStripMenuItem1.Click += aboutToolStripMenuItem1_Click;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(431, 452);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(groupBoxMode);
            Controls.Add(groupBoxSquelch);
            Controls.Add(btnSetAudioThreshold);
            Controls.Add(txtbxAudioThreshold);
            Controls.Add(lblAudioThresholdText);
            Controls.Add(lblCurrentNacText);
            Controls.Add(lblRTSStatusBit);
            Controls.Add(lblRTSStatus);
            Controls.Add(btnGo);
            Controls.Add(btnStopTX);
            Controls.Add(btnTestTransmit);
            Controls.Add(lblComPorts);
            Controls.Add(listboxComPorts);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            Text = "WinDigiPeater - N0CALL";
            groupBoxSquelch.ResumeLayout(false);
            groupBoxSquelch.PerformLayout();
            groupBoxMode.ResumeLayout(false);
            groupBoxMode.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Returns a copy of the system port names, or an empty list when there are none.
    /// </summary>
    internal class GetComPorts
    {
        public List<string> AvailableComPorts()
        {
            List<string> comPortsList = new List<string>();
            if (System.IO.Ports.SerialPort.GetPortNames() != null)
            {
                foreach (string availableComPort in System.IO.Ports.SerialPort.GetPortNames())
                {
                    comPortsList.Add(availableComPort);
                }
            }
            return comPortsList;
        }
    }
}

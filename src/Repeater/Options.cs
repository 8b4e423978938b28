/*
 * Edits the static settings that Form1 holds. The constructor copies each current value into its
 * text box. Save first parses the four numeric boxes and writes settings back only when all four
 * parse, then closes the window. If a number is bad, a message appears, every setting stays
 * unchanged and the window stays open. NAC, color code and RAN are stored exactly as typed.
 */
using System;
using System.Windows.Forms;

namespace Repeater
{
    /// <summary>
    /// Shows Form1's settings and sets them when Save is pressed; the next Go uses them.
    /// </summary>
    public class Options : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblNACinput;
        private System.Windows.Forms.TextBox txtbxNACinput;
        private System.Windows.Forms.Label lblDMRTimeSlot;
        private System.Windows.Forms.TextBox txtbxDMRTimeSlot;
        private System.Windows.Forms.Label lblDMRColor;
        private System.Windows.Forms.TextBox txtbxDMRColor;
        private System.Windows.Forms.Label lblNXDNRan;
        private System.Windows.Forms.TextBox txtbxNXDNRan;
        private System.Windows.Forms.Label lblOutputLatency;
        private System.Windows.Forms.TextBox txtbxOutputLatency;
        private System.Windows.Forms.Label lblRecordingBuffer;
        private System.Windows.Forms.TextBox txtbxRecordingBuffer;
        private System.Windows.Forms.Label lblAudioThresholdSign;
        private System.Windows.Forms.TextBox txtbxAudioThresholdSign;
        private System.Windows.Forms.Button btnSave;

        public Options()
        {
            // The boxes are filled only after InitializeComponent has created them.
            InitializeComponent();
            txtbxNACinput.Text = Form1.NACinput;
            txtbxDMRTimeSlot.Text = Form1.DMRTimeSlot.ToString();
            txtbxDMRColor.Text = Form1.DMRColor;
            txtbxNXDNRan.Text = Form1.NXDNRan;
            txtbxOutputLatency.Text = Form1.OutputLatency.ToString();
            txtbxRecordingBuffer.Text = Form1.RecordingBuffer.ToString();
            txtbxAudioThresholdSign.Text = Form1.AudioThresholdSign.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int dmrTimeSlot, outputLatency, recordingBuffer;
            short audioThresholdSign;
            // Every parse runs before any assignment, so text such as "abc" in one box writes none
            // of the settings. short.TryParse also rejects a threshold outside -32768..32767 or
            // one with a decimal point.
            if (!int.TryParse(txtbxDMRTimeSlot.Text, out dmrTimeSlot) || !int.TryParse(txtbxOutputLatency.Text, out outputLatency)
                || !int.TryParse(txtbxRecordingBuffer.Text, out recordingBuffer) || !short.TryParse(txtbxAudioThresholdSign.Text, out audioThresholdSign))
            {
                MessageBox.Show("DMR Time Slot, Output Latency, Recording Buffer and Threshold must be whole numbers");
                return;
            }
            // These three strings are stored without any check. DSDHook later compares NACinput
            // case-insensitively, DMRColor as an integer and NXDNRan as exact text against what
            // the decoder reports.
            Form1.NACinput = txtbxNACinput.Text;
            Form1.DMRTimeSlot = dmrTimeSlot;
            Form1.DMRColor = txtbxDMRColor.Text;
            Form1.NXDNRan = txtbxNXDNRan.Text;
            Form1.OutputLatency = outputLatency;
            Form1.RecordingBuffer = recordingBuffer;
            Form1.AudioThresholdSign = audioThresholdSign;
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblNACinput = new System.Windows.Forms.Label();
            txtbxNACinput = new System.Windows.Forms.TextBox();
            lblDMRTimeSlot = new System.Windows.Forms.Label();
            txtbxDMRTimeSlot = new System.Windows.Forms.TextBox();
            lblDMRColor = new System.Windows.Forms.Label();
            txtbxDMRColor = new System.Windows.Forms.TextBox();
            lblNXDNRan = new System.Windows.Forms.Label();
            txtbxNXDNRan = new System.Windows.Forms.TextBox();
            lblOutputLatency = new System.Windows.Forms.Label();
            txtbxOutputLatency = new System.Windows.Forms.TextBox();
            lblRecordingBuffer = new System.Windows.Forms.Label();
            txtbxRecordingBuffer = new System.Windows.Forms.TextBox();
            lblAudioThresholdSign = new System.Windows.Forms.Label();
            txtbxAudioThresholdSign = new System.Windows.Forms.TextBox();
            btnSave = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblNACinput
            // 
            lblNACinput.AutoSize = true;
            lblNACinput.Location = new System.Drawing.Point(12, 15);
            lblNACinput.Name = "lblNACinput";
            lblNACinput.TabIndex = 0;
            lblNACinput.Text = "P25 NAC";
            // 
            // txtbxNACinput
            // 
            txtbxNACinput.Location = new System.Drawing.Point(190, 12);
            txtbxNACinput.Name = "txtbxNACinput";
            txtbxNACinput.Size = new System.Drawing.Size(80, 20);
            txtbxNACinput.TabIndex = 1;
            // 
            // lblDMRTimeSlot
            // 
            lblDMRTimeSlot.AutoSize = true;
            lblDMRTimeSlot.Location = new System.Drawing.Point(12, 41);
            lblDMRTimeSlot.Name = "lblDMRTimeSlot";
            lblDMRTimeSlot.TabIndex = 2;
            lblDMRTimeSlot.Text = "DMR Time Slot (0 = any)";
            // 
            // txtbxDMRTimeSlot
            // 
            txtbxDMRTimeSlot.Location = new System.Drawing.Point(190, 38);
            txtbxDMRTimeSlot.Name = "txtbxDMRTimeSlot";
            txtbxDMRTimeSlot.Size = new System.Drawing.Size(80, 20);
            txtbxDMRTimeSlot.TabIndex = 3;
            // 
            // lblDMRColor
            // 
            lblDMRColor.AutoSize = true;
            lblDMRColor.Location = new System.Drawing.Point(12, 67);
            lblDMRColor.Name = "lblDMRColor";
            lblDMRColor.TabIndex = 4;
            lblDMRColor.Text = "DMR Color Code";
            // 
            // txtbxDMRColor
            // 
            txtbxDMRColor.Location = new System.Drawing.Point(190, 64);
            txtbxDMRColor.Name = "txtbxDMRColor";
            txtbxDMRColor.Size = new System.Drawing.Size(80, 20);
            txtbxDMRColor.TabIndex = 5;
            // 
            // lblNXDNRan
            // 
            lblNXDNRan.AutoSize = true;
            lblNXDNRan.Location = new System.Drawing.Point(12, 93);
            lblNXDNRan.Name = "lblNXDNRan";
            lblNXDNRan.TabIndex = 6;
            lblNXDNRan.Text = "NXDN RAN";
            // 
            // txtbxNXDNRan
            // 
            txtbxNXDNRan.Location = new System.Drawing.Point(190, 90);
            txtbxNXDNRan.Name = "txtbxNXDNRan";
            txtbxNXDNRan.Size = new System.Drawing.Size(80, 20);
            txtbxNXDNRan.TabIndex = 7;
            // 
            // lblOutputLatency
            // 
            lblOutputLatency.AutoSize = true;
            lblOutputLatency.Location = new System.Drawing.Point(12, 119);
            lblOutputLatency.Name = "lblOutputLatency";
            lblOutputLatency.TabIndex = 8;
            lblOutputLatency.Text = "Output Latency (ms)";
            // 
            // txtbxOutputLatency
            // 
            txtbxOutputLatency.Location = new System.Drawing.Point(190, 116);
            txtbxOutputLatency.Name = "txtbxOutputLatency";
            txtbxOutputLatency.Size = new System.Drawing.Size(80, 20);
            txtbxOutputLatency.TabIndex = 9;
            // 
            // lblRecordingBuffer
            // 
            lblRecordingBuffer.AutoSize = true;
            lblRecordingBuffer.Location = new System.Drawing.Point(12, 145);
            lblRecordingBuffer.Name = "lblRecordingBuffer";
            lblRecordingBuffer.TabIndex = 10;
            lblRecordingBuffer.Text = "Recording Buffer (ms)";
            // 
            // txtbxRecordingBuffer
            // 
            txtbxRecordingBuffer.Location = new System.Drawing.Point(190, 142);
            txtbxRecordingBuffer.Name = "txtbxRecordingBuffer";
            txtbxRecordingBuffer.Size = new System.Drawing.Size(80, 20);
            txtbxRecordingBuffer.TabIndex = 11;
            // 
            // lblAudioThresholdSign
            // 
            lblAudioThresholdSign.AutoSize = true;
            lblAudioThresholdSign.Location = new System.Drawing.Point(12, 171);
            lblAudioThresholdSign.Name = "lblAudioThresholdSign";
            lblAudioThresholdSign.TabIndex = 12;
            lblAudioThresholdSign.Text = "Threshold (0 = above, 1 = below)";
            // 
            // txtbxAudioThresholdSign
            // 
            txtbxAudioThresholdSign.Location = new System.Drawing.Point(190, 168);
            txtbxAudioThresholdSign.Name = "txtbxAudioThresholdSign";
            txtbxAudioThresholdSign.Size = new System.Drawing.Size(80, 20);
            txtbxAudioThresholdSign.TabIndex = 13;
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(195, 197);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 14;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // Options
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 232);
            Controls.Add(lblNACinput);
            Controls.Add(txtbxNACinput);
            Controls.Add(lblDMRTimeSlot);
            Controls.Add(txtbxDMRTimeSlot);
            Controls.Add(lblDMRColor);
            Controls.Add(txtbxDMRColor);
            Controls.Add(lblNXDNRan);
            Controls.Add(txtbxNXDNRan);
            Controls.Add(lblOutputLatency);
            Controls.Add(txtbxOutputLatency);
            Controls.Add(lblRecordingBuffer);
            Controls.Add(txtbxRecordingBuffer);
            Controls.Add(lblAudioThresholdSign);
            Controls.Add(txtbxAudioThresholdSign);
            Controls.Add(btnSave);
            Name = "Options";
            Text = "Options";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}

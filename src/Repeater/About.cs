/*
 * Shows a window with two labels that the constructor fills with this assembly's own name and
 * version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Repeater
{
    /// <summary>
    /// Shows the program's name and version as its assembly gives them.
    /// </summary>
    public class About : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVersion;

        public About()
        {
            // This must come first, because the labels stay null until InitializeComponent creates
            // them and the next lines set their Text.
            InitializeComponent();
            AssemblyName assembly = typeof(About).Assembly.GetName();
            lblName.Text = assembly.Name;
            lblVersion.Text = "Version " + assembly.Version;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblName = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblName.Location = new System.Drawing.Point(12, 15);
            lblName.Name = "lblName";
            lblName.TabIndex = 0;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(14, 50);
            lblVersion.Name = "lblVersion";
            lblVersion.TabIndex = 1;
            // 
            // About
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(260, 80);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Name = "About";
            Text = "About";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}

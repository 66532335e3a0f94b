/*
 * Shows a fixed-size, always-on-top dialog with disclaimer text in a rich text box, an accept
 * checkbox, and OK and Cancel buttons. Its layout and text come from the form's resources, and
 * both buttons only close it.
 */
using System;
using System.Windows.Forms;

namespace Quadaria.src._Grasshopper.Licenses {
    public class FormDisclaimer : Form {

        public FormDisclaimer() {
            InitializeComponent();
        }

        /// <summary>
        /// OK stays usable only while the accept box is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            this.buttonOK.Enabled = this.checkBox_accept.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDisclaimer));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBox_accept = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBox_accept
            // 
            resources.ApplyResources(this.checkBox_accept, "checkBox_accept");
            this.checkBox_accept.Name = "checkBox_accept";
            this.checkBox_accept.UseVisualStyleBackColor = true;
            this.checkBox_accept.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.AcceptsTab = true;
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            // 
            // FormDisclaimer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.checkBox_accept);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisclaimer";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public CheckBox checkBox_accept;
        public RichTextBox richTextBox1;
        private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
    }
}

namespace HDDLed7___CSharp
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The About box that Form1's About item opens, closed by its OK button.
    /// </summary>
    public class AboutBoxDLT : Form
    {
        internal Label Label1;
        internal Button OKButton;
        private IContainer components = null;

        public AboutBoxDLT()
        {
            this.InitializeComponent();
        }

        private void OKButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless something registers with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.Label1.Location = new System.Drawing.Point(12, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(276, 60);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Drive Led Tool\r\n\r\nShows a light in the notification area for each fixed or removable drive, lit while the drive reads or writes.";
            this.OKButton.Location = new System.Drawing.Point(213, 80);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButtonClick);
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 115);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxDLT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About Drive Led Tool";
            this.ResumeLayout(false);
        }
    }
}

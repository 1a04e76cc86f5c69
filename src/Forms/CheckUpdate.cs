/*
 * A topmost window showing a loading image is shared through the static Get. The instance behind
 * it is created when the type is first used. ThreadSafeClose lets other threads close it by
 * running Close on the window's own thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LazyLauncher.Forms
{
    public class CheckUpdate : Form
    {
        /// <summary>
        /// The setter lets callers swap in a fresh instance, for example after the previous one was
        /// closed.
        /// </summary>
        internal static CheckUpdate Get { get { return instance; } set {instance = value; } }
        private static CheckUpdate instance = new CheckUpdate();

        private IContainer components;
        private PictureBox pictureBox1;
        internal CheckUpdate()
        {
            InitializeComponent();
        }

        private void CheckUpdate_Load(object sender, EventArgs e)
        {

        }

        public void ThreadSafeClose()
        {
            Action close = new Action(Close);
            // Invoke blocks until Close has run on the owning thread.
            if (this.InvokeRequired) this.Invoke(close);
            else close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // pictureBox1
            this.pictureBox1.Image = global::LazyLauncher.Properties.Resources.load;
            this.pictureBox1.Location = new System.Drawing.Point(33, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(84, 83);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // CheckUpdate
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(149, 131);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckUpdate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Launching ...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CheckUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

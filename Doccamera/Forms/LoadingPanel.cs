/*
 * A white, single-bordered 234×45 panel whose only content is a label that fills it and centres a
 * wait message.
 */
using System.Windows.Forms;

namespace Doccamera.Forms
{
    /// <summary>
    /// The small panel shown over a window while a long operation runs on the UI thread.
    /// </summary>
    public class LoadingPanel : Panel
    {
        private Label lblText;

        public LoadingPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Name = "lblText";
            this.lblText.Text = "正在处理，请稍候...";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LoadingPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblText);
            this.Size = new System.Drawing.Size(234, 45);
            this.ResumeLayout(false);
        }
    }
}

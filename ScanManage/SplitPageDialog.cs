/*
 * Splits each scanned two-page image in a list into two JPEG files through the native gogo
 * routine, writing them to one output folder derived from the first input. The user picks an order
 * with the radio buttons, which set IsPositive. Clicking OK hides the choices, shows a progress
 * bar and processes every path synchronously, pumping messages after each one so the label and bar
 * repaint. DoublePageHandle marshals the three BookPara values into unmanaged memory for each
 * call. The dialog result reports failure only when a single file's split returned -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ScanManage.Utils;

namespace ScanManage
{
    public class SplitPageDialog : Form
    {
        private List<string> listPath;
        private int listPathCount;

        /// <summary>
        /// Three ints in declaration order, marshalled as one 12-byte block that gogo receives as a
        /// pointer.
        /// </summary>
        private struct sBookPara
        {
            public int x;
            public int y;
            public int z;
        }
        /// <summary>
        /// Copied into an sBookPara field by field, as x, y and z, before every call.
        /// </summary>
        private int[] BookPara = { 1, 75, 0 };

        /// <summary>
        /// Set only by the positive-order loop, to the _1 output of the last input; the reverse
        /// order leaves earlier values in place.
        /// </summary>
        public static string CurSplitName;
        public static string CurSplitFullName;

        private bool IsPositive = true;

        private IContainer components;
        private Label label1;
        private RadioButton rdoPositive;
        private RadioButton rdoNegative;
        private ProgressBar progressBar1;
        private Label lblPoints;
        private Label lblStatus;
        private Button btnOK;

        [DllImport("ppdll.dll", EntryPoint = "gogo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int gogo(string source, string destination, string ldes, string rdes, IntPtr p, Int32 nParam, int CutModify);

        public SplitPageDialog(List<string> list)
        {
            InitializeComponent();

            this.listPath = new List<string>(list);
            this.listPathCount = this.listPath.Count();

            // One progress step per input path, so the bar reaches Maximum after the last file.
            progressBar1.Maximum = listPathCount;
            progressBar1.Value = 0;
            progressBar1.Step = 1;

            // Setting Checked in code raises no Click, but IsPositive already starts true, so the
            // two agree.
            rdoPositive.Checked = true;
        }

        private void rdoPositive_Click(object sender, EventArgs e)
        {
            this.IsPositive = true;
        }

        private void rdoNegative_Click(object sender, EventArgs e)
        {
            this.IsPositive = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.EnableVisible();

            // The folder is element 0 of PathUtils.SplitPath for the first path, with 分页 appended.
            // Every output goes there, even when inputs come from several folders.
            var firstFolder = PathUtils.SplitPath(this.listPath[0])[0];
            var destFolder = firstFolder + "分页";

            //文件夹是否存在
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }
            
            int i = 1;
            int nRet = -1;

            string filePathL = "";//左页
            string filePathR = "";//右页
            
            if (this.IsPositive)
            {
				foreach (string currPath in listPath)
				{
					lblStatusShow(i.ToString() + " / " + listPathCount.ToString());

					filePathL = destFolder + "\\" + PathUtils.GetName(currPath) + "_1.jpg";
					filePathR = destFolder + "\\" + PathUtils.GetName(currPath) + "_2.jpg";
					nRet = DoublePageHandle(currPath, filePathL, filePathR);
					i++;

					CurSplitName = PathUtils.GetName(filePathL) + ".jpg";
					CurSplitFullName = filePathL;
				}
			}
            else
            {
                foreach (string currPath in listPath)
                {
                    lblStatusShow(i.ToString() + " / " + listPathCount.ToString());

                    filePathL = destFolder + "\\" + PathUtils.GetName(currPath) + "_1.jpg";
                    filePathR = destFolder + "\\" + PathUtils.GetName(currPath) + "_2.jpg";
                    // Swapping the two destination arguments sends the half gogo writes through
                    // its third argument to _2 and the other half to _1, so page order in the file
                    // names reverses.
                    nRet = DoublePageHandle(currPath, filePathR, filePathL);
                    i++;
                }
            }

            // nRet holds only the last call's result, so with several files the result is always
            // OK. For one file, -1 from gogo or from a caught exception gives No. Setting
            // DialogResult closes a modal dialog.
            if (listPath.Count == 1 && nRet == -1)
            {
                this.DialogResult = DialogResult.No;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void lblStatusShow(string show)
        {
            // Advances by Step, which is 1, per file. DoEvents lets the label and bar repaint
            // while the click handler's loop is still running.
            this.progressBar1.Value += progressBar1.Step;
            this.lblStatus.Text = show;
            this.lblStatus.AutoSize = true;
            Application.DoEvents();
        }

        private void EnableVisible()
        {
            this.rdoPositive.Visible = false;
            this.rdoNegative.Visible = false;
            this.btnOK.Visible = false;

            this.lblPoints.Visible = true;
            this.lblStatus.Visible = true;
            this.progressBar1.Visible = true;

            // Flushes the visibility changes to the screen before the long loop starts.
            Application.DoEvents();
        }

        private unsafe int DoublePageHandle(string filePath, string filePathL, string filePathR)
        {
            sBookPara m_InPut;
            m_InPut.x = BookPara[0];
            m_InPut.y = BookPara[1];
            m_InPut.z = BookPara[2];
            // The unmanaged block is freed after the call on both the normal and the exception
            // path. gogo reads this copy, not the BookPara array.
            IntPtr point = Marshal.AllocHGlobal(Marshal.SizeOf(m_InPut));
            Marshal.StructureToPtr(m_InPut, point, true);
            try
            {
                fixed (int* p_int32 = &BookPara[0])
                {
                    ;
                }
                int retvalue = gogo(filePath, null, filePathL, filePathR, point, 1, 0);
                Marshal.FreeHGlobal(point);
                return retvalue;
            }
            catch (Exception)
            {
                Marshal.FreeHGlobal(point);
                return -1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The progress bar and both status labels start hidden and sit in the radio buttons' area;
        /// EnableVisible swaps them in.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitPageDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.rdoPositive = new System.Windows.Forms.RadioButton();
            this.rdoNegative = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblPoints = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "智能分页：";
            // 
            // rdoPositive
            // 
            this.rdoPositive.AutoSize = true;
            this.rdoPositive.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoPositive.Location = new System.Drawing.Point(33, 54);
            this.rdoPositive.Name = "rdoPositive";
            this.rdoPositive.Size = new System.Drawing.Size(236, 25);
            this.rdoPositive.TabIndex = 1;
            this.rdoPositive.TabStop = true;
            this.rdoPositive.Text = "正序（左页在前、右页在后）";
            this.rdoPositive.UseVisualStyleBackColor = true;
            this.rdoPositive.Click += new System.EventHandler(this.rdoPositive_Click);
            // 
            // rdoNegative
            // 
            this.rdoNegative.AutoSize = true;
            this.rdoNegative.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoNegative.Location = new System.Drawing.Point(311, 54);
            this.rdoNegative.Name = "rdoNegative";
            this.rdoNegative.Size = new System.Drawing.Size(236, 25);
            this.rdoNegative.TabIndex = 2;
            this.rdoNegative.TabStop = true;
            this.rdoNegative.Text = "逆序（右页在前、左页在后）";
            this.rdoNegative.UseVisualStyleBackColor = true;
            this.rdoNegative.Click += new System.EventHandler(this.rdoNegative_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(45, 59);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(383, 20);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // lblPoints
            // 
            this.lblPoints.AutoSize = true;
            this.lblPoints.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPoints.Location = new System.Drawing.Point(41, 92);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(214, 21);
            this.lblPoints.TabIndex = 0;
            this.lblPoints.Text = "正在进行智能分页，请稍等...";
            this.lblPoints.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Location = new System.Drawing.Point(460, 56);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 21);
            this.lblStatus.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(159, 209, 255);
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(440, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 42);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SplitPageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 246, 255);
            this.ClientSize = new System.Drawing.Size(582, 160);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.rdoNegative);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.rdoPositive);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplitPageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "seldelia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

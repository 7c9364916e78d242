using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DrawPanel.ShapeObj;
using DrawForm;

namespace DrawPanel
{
    partial class DrawPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNo = new System.Windows.Forms.Label();
            this.btnBlank = new System.Windows.Forms.Button();
            this.btnSelImage = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.lblNo);
            this.panel1.Controls.Add(this.btnBlank);
            this.panel1.Controls.Add(this.btnSelImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(342, 272);
            this.panel1.TabIndex = 0;
            this.panel1.ClientSizeChanged += new System.EventHandler(this.panel1_ClientSizeChanged);
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            //
            // lblNo
            //
            this.lblNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.Location = new System.Drawing.Point(320, 250);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(20, 20);
            this.lblNo.TabIndex = 2;
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnBlank
            //
            this.btnBlank.Location = new System.Drawing.Point(125, 84);
            this.btnBlank.Name = "btnBlank";
            this.btnBlank.Size = new System.Drawing.Size(75, 23);
            this.btnBlank.TabIndex = 1;
            this.btnBlank.Text = "新建白板";
            this.btnBlank.UseVisualStyleBackColor = true;
            this.btnBlank.Click += new System.EventHandler(this.btnBlank_Click);
            //
            // btnSelImage
            //
            this.btnSelImage.Location = new System.Drawing.Point(125, 113);
            this.btnSelImage.Name = "btnSelImage";
            this.btnSelImage.Size = new System.Drawing.Size(75, 23);
            this.btnSelImage.TabIndex = 0;
            this.btnSelImage.Text = "选择图像";
            this.btnSelImage.UseVisualStyleBackColor = true;
            this.btnSelImage.Click += new System.EventHandler(this.btnSelImage_Click);
            //
            // DrawPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DrawPanel";
            this.Size = new System.Drawing.Size(342, 272);
            this.Load += new System.EventHandler(this.DrawPanel_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanel_Paint);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelImage;
        private System.Windows.Forms.Button btnBlank;
        private System.Windows.Forms.Label lblNo;
        private int _no;
        private ScanManage.Draw.DrawToolInfo _drawToolInfo;
        private PictureBox _pictureBox;
        private string _imageFile;
        private int _zoomValue = 10;
        private Bitmap _originBitmap;
        private Bitmap _displayBitmap;
        private Bitmap _resizeBitmap;
        private Point _originalPoint;
        private Point _picOriginalPoint;
        private bool _picMove;
        private bool _drawMove;
        private bool _shapeMove;
        private bool _shapeResize;
        private bool _eraseMove;
        private int _resizeIndex = -1;
        private List<Shape> _shapeList;
        private Shape _selectedShape;
        private DrawRichTextBox rtbText;

        private Bitmap _eraserBmp;
        private Cursor _earserCursor;
        private List<Point> _eraserPoints = new List<Point>();
        private List<Point> _curvePoints = new List<Point>();
    }
}

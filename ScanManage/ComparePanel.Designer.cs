namespace ScanManage
{
    partial class ComparePanel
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLineWidth = new System.Windows.Forms.Label();
            this.lblOpenImage = new System.Windows.Forms.Label();
            this.btnFour = new System.Windows.Forms.Label();
            this.btnTwo = new System.Windows.Forms.Label();
            this.btnOne = new System.Windows.Forms.Label();
            this.btnZoomin = new System.Windows.Forms.Label();
            this.trackBarZoomValue = new System.Windows.Forms.TrackBar();
            this.btnZoomout = new System.Windows.Forms.Label();
            this.lblZoomValue = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Label();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnSelectShape = new System.Windows.Forms.Label();
            this.btnCurve = new System.Windows.Forms.Label();
            this.btnLine = new System.Windows.Forms.Label();
            this.btnRect = new System.Windows.Forms.Label();
            this.btnEllipse = new System.Windows.Forms.Label();
            this.btnTriangle = new System.Windows.Forms.Label();
            this.btnText = new System.Windows.Forms.Label();
            this.btnEraser = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoomValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1101, 430);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(69)))));
            this.panel1.Controls.Add(this.btnLineWidth);
            this.panel1.Controls.Add(this.lblOpenImage);
            this.panel1.Controls.Add(this.btnFour);
            this.panel1.Controls.Add(this.btnTwo);
            this.panel1.Controls.Add(this.btnOne);
            this.panel1.Controls.Add(this.btnZoomin);
            this.panel1.Controls.Add(this.trackBarZoomValue);
            this.panel1.Controls.Add(this.btnZoomout);
            this.panel1.Controls.Add(this.lblZoomValue);
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.lblFont);
            this.panel1.Controls.Add(this.lblColor);
            this.panel1.Controls.Add(this.btnSelectShape);
            this.panel1.Controls.Add(this.btnCurve);
            this.panel1.Controls.Add(this.btnLine);
            this.panel1.Controls.Add(this.btnRect);
            this.panel1.Controls.Add(this.btnEllipse);
            this.panel1.Controls.Add(this.btnTriangle);
            this.panel1.Controls.Add(this.btnText);
            this.panel1.Controls.Add(this.btnEraser);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 380);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1101, 50);
            this.panel1.TabIndex = 3;
            // 
            // btnLineWidth
            // 
            this.btnLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnLineWidth.Image = global::ScanManage.Properties.Resources.draw_line_width;
            this.btnLineWidth.Location = new System.Drawing.Point(422, 4);
            this.btnLineWidth.Name = "btnLineWidth";
            this.btnLineWidth.Size = new System.Drawing.Size(36, 36);
            this.btnLineWidth.TabIndex = 26;
            this.btnLineWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLineWidth.Click += new System.EventHandler(this.btnLineWidth_Click);
            this.btnLineWidth.MouseEnter += new System.EventHandler(this.btnLineWidth_MouseEnter);
            this.btnLineWidth.MouseLeave += new System.EventHandler(this.btnLineWidth_MouseLeave);
            // 
            // lblOpenImage
            // 
            this.lblOpenImage.Image = global::ScanManage.Properties.Resources.draw_open_image;
            this.lblOpenImage.Location = new System.Drawing.Point(932, 15);
            this.lblOpenImage.Name = "lblOpenImage";
            this.lblOpenImage.Size = new System.Drawing.Size(24, 16);
            this.lblOpenImage.TabIndex = 23;
            this.lblOpenImage.Click += new System.EventHandler(this.lblOpenImage_Click);
            this.lblOpenImage.MouseEnter += new System.EventHandler(this.lblOpenImage_MouseEnter);
            this.lblOpenImage.MouseLeave += new System.EventHandler(this.lblOpenImage_MouseLeave);
            // 
            // btnFour
            // 
            this.btnFour.Image = global::ScanManage.Properties.Resources.draw_panel_four;
            this.btnFour.Location = new System.Drawing.Point(869, 14);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(24, 16);
            this.btnFour.TabIndex = 23;
            this.btnFour.Click += new System.EventHandler(this.btnFour_Click);
            this.btnFour.MouseEnter += new System.EventHandler(this.btnFour_MouseEnter);
            this.btnFour.MouseLeave += new System.EventHandler(this.btnFour_MouseLeave);
            // 
            // btnTwo
            // 
            this.btnTwo.Image = global::ScanManage.Properties.Resources.draw_panel_two;
            this.btnTwo.Location = new System.Drawing.Point(838, 14);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(24, 16);
            this.btnTwo.TabIndex = 25;
            this.btnTwo.Click += new System.EventHandler(this.btnTwo_Click);
            this.btnTwo.MouseEnter += new System.EventHandler(this.btnTwo_MouseEnter);
            this.btnTwo.MouseLeave += new System.EventHandler(this.btnTwo_MouseLeave);
            // 
            // btnOne
            // 
            this.btnOne.Image = global::ScanManage.Properties.Resources.draw_panel_one;
            this.btnOne.Location = new System.Drawing.Point(808, 14);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new System.Drawing.Size(24, 16);
            this.btnOne.TabIndex = 24;
            this.btnOne.Click += new System.EventHandler(this.btnOne_Click);
            this.btnOne.MouseEnter += new System.EventHandler(this.btnOne_MouseEnter);
            this.btnOne.MouseLeave += new System.EventHandler(this.btnOne_MouseLeave);
            // 
            // btnZoomin
            // 
            this.btnZoomin.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN;
            this.btnZoomin.Location = new System.Drawing.Point(755, 14);
            this.btnZoomin.Name = "btnZoomin";
            this.btnZoomin.Size = new System.Drawing.Size(24, 16);
            this.btnZoomin.TabIndex = 22;
            this.btnZoomin.Click += new System.EventHandler(this.btnZoomin_Click);
            this.btnZoomin.MouseEnter += new System.EventHandler(this.btnZoomin_MouseEnter);
            this.btnZoomin.MouseLeave += new System.EventHandler(this.btnZoomin_MouseLeave);
            // 
            // trackBarZoomValue
            // 
            this.trackBarZoomValue.Location = new System.Drawing.Point(647, 0);
            this.trackBarZoomValue.Maximum = 800;
            this.trackBarZoomValue.Minimum = 10;
            this.trackBarZoomValue.Name = "trackBarZoomValue";
            this.trackBarZoomValue.Size = new System.Drawing.Size(104, 45);
            this.trackBarZoomValue.SmallChange = 20;
            this.trackBarZoomValue.TabIndex = 21;
            this.trackBarZoomValue.TickFrequency = 50;
            this.trackBarZoomValue.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarZoomValue.Value = 10;
            this.trackBarZoomValue.Scroll += new System.EventHandler(this.trackBarZoomValue_Scroll);
            // 
            // btnZoomout
            // 
            this.btnZoomout.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT;
            this.btnZoomout.Location = new System.Drawing.Point(618, 14);
            this.btnZoomout.Name = "btnZoomout";
            this.btnZoomout.Size = new System.Drawing.Size(24, 16);
            this.btnZoomout.TabIndex = 20;
            this.btnZoomout.Click += new System.EventHandler(this.btnZoomout_Click);
            this.btnZoomout.MouseEnter += new System.EventHandler(this.btnZoomout_MouseEnter);
            this.btnZoomout.MouseLeave += new System.EventHandler(this.btnZoomout_MouseLeave);
            // 
            // lblZoomValue
            // 
            this.lblZoomValue.AutoSize = true;
            this.lblZoomValue.ForeColor = System.Drawing.Color.White;
            this.lblZoomValue.Location = new System.Drawing.Point(588, 16);
            this.lblZoomValue.Name = "lblZoomValue";
            this.lblZoomValue.Size = new System.Drawing.Size(23, 12);
            this.lblZoomValue.TabIndex = 19;
            this.lblZoomValue.Text = "10%";
            // 
            // btnSelect
            // 
            this.btnSelect.Image = global::ScanManage.Properties.Resources.draw_select_d;
            this.btnSelect.Location = new System.Drawing.Point(5, 4);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(36, 36);
            this.btnSelect.TabIndex = 18;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.btnSelect.MouseEnter += new System.EventHandler(this.btnSelect_MouseEnter);
            this.btnSelect.MouseLeave += new System.EventHandler(this.btnSelect_MouseLeave);
            // 
            // lblFont
            // 
            this.lblFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFont.ForeColor = System.Drawing.Color.White;
            this.lblFont.Location = new System.Drawing.Point(506, 4);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(36, 36);
            this.lblFont.TabIndex = 17;
            this.lblFont.Text = "字";
            this.lblFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFont.Click += new System.EventHandler(this.lblFont_Click);
            // 
            // lblColor
            // 
            this.lblColor.BackColor = System.Drawing.Color.Black;
            this.lblColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColor.Location = new System.Drawing.Point(464, 4);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(36, 36);
            this.lblColor.TabIndex = 16;
            this.lblColor.Click += new System.EventHandler(this.lblColor_Click);
            // 
            // btnSelectShape
            // 
            this.btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            this.btnSelectShape.Location = new System.Drawing.Point(47, 4);
            this.btnSelectShape.Name = "btnSelectShape";
            this.btnSelectShape.Size = new System.Drawing.Size(36, 36);
            this.btnSelectShape.TabIndex = 4;
            this.btnSelectShape.Click += new System.EventHandler(this.btnSelectShape_Click);
            this.btnSelectShape.MouseEnter += new System.EventHandler(this.btnSelectShape_MouseEnter);
            this.btnSelectShape.MouseLeave += new System.EventHandler(this.btnSelectShape_MouseLeave);
            // 
            // btnCurve
            // 
            this.btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            this.btnCurve.Location = new System.Drawing.Point(86, 4);
            this.btnCurve.Name = "btnCurve";
            this.btnCurve.Size = new System.Drawing.Size(36, 36);
            this.btnCurve.TabIndex = 6;
            this.btnCurve.Click += new System.EventHandler(this.btnCurve_Click);
            this.btnCurve.MouseEnter += new System.EventHandler(this.btnCurve_MouseEnter);
            this.btnCurve.MouseLeave += new System.EventHandler(this.btnCurve_MouseLeave);
            // 
            // btnLine
            // 
            this.btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            this.btnLine.Location = new System.Drawing.Point(128, 4);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(36, 36);
            this.btnLine.TabIndex = 5;
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            this.btnLine.MouseEnter += new System.EventHandler(this.btnLine_MouseEnter);
            this.btnLine.MouseLeave += new System.EventHandler(this.btnLine_MouseLeave);
            // 
            // btnRect
            // 
            this.btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            this.btnRect.Location = new System.Drawing.Point(170, 4);
            this.btnRect.Name = "btnRect";
            this.btnRect.Size = new System.Drawing.Size(36, 36);
            this.btnRect.TabIndex = 7;
            this.btnRect.Click += new System.EventHandler(this.btnRect_Click);
            this.btnRect.MouseEnter += new System.EventHandler(this.btnRect_MouseEnter);
            this.btnRect.MouseLeave += new System.EventHandler(this.btnRect_MouseLeave);
            // 
            // btnEllipse
            // 
            this.btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            this.btnEllipse.Location = new System.Drawing.Point(212, 4);
            this.btnEllipse.Name = "btnEllipse";
            this.btnEllipse.Size = new System.Drawing.Size(36, 36);
            this.btnEllipse.TabIndex = 11;
            this.btnEllipse.Click += new System.EventHandler(this.btnEllipse_Click);
            this.btnEllipse.MouseEnter += new System.EventHandler(this.btnEllipse_MouseEnter);
            this.btnEllipse.MouseLeave += new System.EventHandler(this.btnEllipse_MouseLeave);
            // 
            // btnTriangle
            // 
            this.btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            this.btnTriangle.Location = new System.Drawing.Point(254, 4);
            this.btnTriangle.Name = "btnTriangle";
            this.btnTriangle.Size = new System.Drawing.Size(36, 36);
            this.btnTriangle.TabIndex = 12;
            this.btnTriangle.Click += new System.EventHandler(this.btnTriangle_Click);
            this.btnTriangle.MouseEnter += new System.EventHandler(this.btnTriangle_MouseEnter);
            this.btnTriangle.MouseLeave += new System.EventHandler(this.btnTriangle_MouseLeave);
            // 
            // btnText
            // 
            this.btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            this.btnText.Location = new System.Drawing.Point(296, 4);
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(36, 36);
            this.btnText.TabIndex = 13;
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            this.btnText.MouseEnter += new System.EventHandler(this.btnText_MouseEnter);
            this.btnText.MouseLeave += new System.EventHandler(this.btnText_MouseLeave);
            // 
            // btnEraser
            // 
            this.btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
            this.btnEraser.Location = new System.Drawing.Point(338, 4);
            this.btnEraser.Name = "btnEraser";
            this.btnEraser.Size = new System.Drawing.Size(36, 36);
            this.btnEraser.TabIndex = 9;
            this.btnEraser.Click += new System.EventHandler(this.btnEraser_Click);
            this.btnEraser.MouseEnter += new System.EventHandler(this.btnEraser_MouseEnter);
            this.btnEraser.MouseLeave += new System.EventHandler(this.btnEraser_MouseLeave);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::ScanManage.Properties.Resources.draw_del;
            this.btnDelete.Location = new System.Drawing.Point(380, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(36, 36);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.MouseEnter += new System.EventHandler(this.btnDelete_MouseEnter);
            this.btnDelete.MouseLeave += new System.EventHandler(this.btnDelete_MouseLeave);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1095, 374);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ComparePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ComparePanel";
            this.Size = new System.Drawing.Size(1101, 430);
            this.ClientSizeChanged += new System.EventHandler(this.ComparePanel_ClientSizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ComparePanel_Paint);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoomValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label btnSelectShape;
        private System.Windows.Forms.Label btnCurve;
        private System.Windows.Forms.Label btnLine;
        private System.Windows.Forms.Label btnRect;
        private System.Windows.Forms.Label btnEllipse;
        private System.Windows.Forms.Label btnTriangle;
        private System.Windows.Forms.Label btnText;
        private System.Windows.Forms.Label btnEraser;
        private System.Windows.Forms.Label btnDelete;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Label btnSelect;
        private System.Windows.Forms.Label btnFour;
        private System.Windows.Forms.Label btnTwo;
        private System.Windows.Forms.Label btnOne;
        private System.Windows.Forms.Label btnZoomin;
        private System.Windows.Forms.TrackBar trackBarZoomValue;
        private System.Windows.Forms.Label btnZoomout;
        private System.Windows.Forms.Label lblZoomValue;
        private System.Windows.Forms.Label btnLineWidth;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblOpenImage;
        private System.Windows.Forms.ContextMenuStrip _lineWidthMenuStrip;
    }
}

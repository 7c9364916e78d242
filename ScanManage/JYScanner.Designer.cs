namespace ScanManage
{
    partial class JYScanner
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label ReCheckAllItem;
        private System.Windows.Forms.Label CheckAllItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panelPicture;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label btnApply;
        private System.Windows.Forms.Label btnUndo;
        private System.Windows.Forms.Label btnRedo;
        private System.Windows.Forms.Label btnCorrect;
        private System.Windows.Forms.Label btnFlipV;
        private System.Windows.Forms.Label btnGray;
        private System.Windows.Forms.Label btnBinaryzation;
        private System.Windows.Forms.Label btnInvert;
        private System.Windows.Forms.Label btnRelief;
        private System.Windows.Forms.Label btnSharpen;
        private System.Windows.Forms.Label btnLeftRotate;
        private System.Windows.Forms.Label btnRightRotate;
        private System.Windows.Forms.Label btnRealSize;
        private System.Windows.Forms.Label btnScreenSize;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label btnScreenWidthSize;
        private System.Windows.Forms.TreeView treeViewSavePath;
        private System.Windows.Forms.Label btnClip;
        private System.Windows.Forms.Label btnFlipH;
        private System.Windows.Forms.Label btnOpenSavePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label btnBatchDelete;
        private System.Windows.Forms.Label btnReName;
        private System.Windows.Forms.Label btnSplittingPage;
        private System.Windows.Forms.Label btnBatchRotationa;
        private System.Windows.Forms.Label btnBatchOCR;
        private System.Windows.Forms.Label btnConvertTIFF;
        private System.Windows.Forms.Label btnOneKeyPDF;
        private System.Windows.Forms.Label btnDoubleDeckPDF;
        private System.Windows.Forms.Label btnColorMode;
        private System.Windows.Forms.Label btnBatchProcess;
        private System.Windows.Forms.Label btnPdfControl;
        private System.Windows.Forms.Label btnImageCapture;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label btnSelectOpenPath;
        private System.Windows.Forms.Label resizeButton;
        private System.Windows.Forms.Label btnFormatConversion;
        private System.Windows.Forms.Label IsCheckBox;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label btnColorType;
        private System.Windows.Forms.Label btnPictureType;
        private System.Windows.Forms.Label btnPrint;
        private System.Windows.Forms.PrintDialog printDialog2;
        private System.Drawing.Printing.PrintDocument printDocument2;
        private System.Windows.Forms.Label btnUpload;
        private System.Windows.Forms.Label BtnSize;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JYScanner));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUpload = new System.Windows.Forms.Label();
            this.btnFormatConversion = new System.Windows.Forms.Label();
            this.btnBatchDelete = new System.Windows.Forms.Label();
            this.btnReName = new System.Windows.Forms.Label();
            this.btnSplittingPage = new System.Windows.Forms.Label();
            this.btnBatchRotationa = new System.Windows.Forms.Label();
            this.btnBatchOCR = new System.Windows.Forms.Label();
            this.btnConvertTIFF = new System.Windows.Forms.Label();
            this.btnDoubleDeckPDF = new System.Windows.Forms.Label();
            this.btnColorMode = new System.Windows.Forms.Label();
            this.btnBatchProcess = new System.Windows.Forms.Label();
            this.btnPdfControl = new System.Windows.Forms.Label();
            this.btnImageCapture = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOneKeyPDF = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSelectOpenPath = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnOpenSavePath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewSavePath = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.IsCheckBox = new System.Windows.Forms.Label();
            this.ReCheckAllItem = new System.Windows.Forms.Label();
            this.CheckAllItem = new System.Windows.Forms.Label();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.BtnSize = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Label();
            this.btnColorType = new System.Windows.Forms.Label();
            this.btnPictureType = new System.Windows.Forms.Label();
            this.btnClip = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUndo = new System.Windows.Forms.Label();
            this.btnRedo = new System.Windows.Forms.Label();
            this.btnScreenWidthSize = new System.Windows.Forms.Label();
            this.btnCorrect = new System.Windows.Forms.Label();
            this.btnScreenSize = new System.Windows.Forms.Label();
            this.btnFlipH = new System.Windows.Forms.Label();
            this.btnRealSize = new System.Windows.Forms.Label();
            this.btnFlipV = new System.Windows.Forms.Label();
            this.btnRightRotate = new System.Windows.Forms.Label();
            this.btnGray = new System.Windows.Forms.Label();
            this.btnLeftRotate = new System.Windows.Forms.Label();
            this.btnBinaryzation = new System.Windows.Forms.Label();
            this.btnSharpen = new System.Windows.Forms.Label();
            this.btnInvert = new System.Windows.Forms.Label();
            this.btnRelief = new System.Windows.Forms.Label();
            this.resizeButton = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.printDialog2 = new System.Windows.Forms.PrintDialog();
            this.printDocument2 = new System.Drawing.Printing.PrintDocument();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeViewSavePath, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelPicture, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.resizeButton, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1049, 742);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Controls.Add(this.btnUpload);
            this.panel1.Controls.Add(this.btnFormatConversion);
            this.panel1.Controls.Add(this.btnBatchDelete);
            this.panel1.Controls.Add(this.btnReName);
            this.panel1.Controls.Add(this.btnSplittingPage);
            this.panel1.Controls.Add(this.btnBatchRotationa);
            this.panel1.Controls.Add(this.btnBatchOCR);
            this.panel1.Controls.Add(this.btnConvertTIFF);
            this.panel1.Controls.Add(this.btnDoubleDeckPDF);
            this.panel1.Controls.Add(this.btnColorMode);
            this.panel1.Controls.Add(this.btnBatchProcess);
            this.panel1.Controls.Add(this.btnPdfControl);
            this.panel1.Controls.Add(this.btnImageCapture);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnOneKeyPDF);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1049, 80);
            this.panel1.TabIndex = 0;
            // 
            // btnUpload
            // 
            this.btnUpload.Image = global::ScanManage.Properties.Resources.JYPrevMenu_14;
            this.btnUpload.Location = new System.Drawing.Point(922, 10);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(60, 60);
            this.btnUpload.TabIndex = 26;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            this.btnUpload.MouseLeave += new System.EventHandler(this.btnUpload_MouseLeave);
            this.btnUpload.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnUpload_MouseMove);
            // 
            // btnFormatConversion
            // 
            this.btnFormatConversion.Image = global::ScanManage.Properties.Resources.JYPrevMenu_13;
            this.btnFormatConversion.Location = new System.Drawing.Point(840, 10);
            this.btnFormatConversion.Name = "btnFormatConversion";
            this.btnFormatConversion.Size = new System.Drawing.Size(60, 60);
            this.btnFormatConversion.TabIndex = 25;
            this.btnFormatConversion.Click += new System.EventHandler(this.btnFormatConversion_Click);
            this.btnFormatConversion.MouseEnter += new System.EventHandler(this.btnFormatConversion_MouseEnter);
            this.btnFormatConversion.MouseLeave += new System.EventHandler(this.btnFormatConversion_MouseLeave);
            // 
            // btnBatchDelete
            // 
            this.btnBatchDelete.Image = global::ScanManage.Properties.Resources.JYPrevMenu_8;
            this.btnBatchDelete.Location = new System.Drawing.Point(430, 10);
            this.btnBatchDelete.Name = "btnBatchDelete";
            this.btnBatchDelete.Size = new System.Drawing.Size(60, 60);
            this.btnBatchDelete.TabIndex = 24;
            this.btnBatchDelete.Click += new System.EventHandler(this.btnBatchDelete_Click);
            this.btnBatchDelete.MouseEnter += new System.EventHandler(this.btnBatchDelete_MouseEnter);
            this.btnBatchDelete.MouseLeave += new System.EventHandler(this.btnBatchDelete_MouseLeave);
            // 
            // btnReName
            // 
            this.btnReName.Image = global::ScanManage.Properties.Resources.JYPrevMenu_10;
            this.btnReName.Location = new System.Drawing.Point(512, 10);
            this.btnReName.Name = "btnReName";
            this.btnReName.Size = new System.Drawing.Size(60, 60);
            this.btnReName.TabIndex = 23;
            this.btnReName.Click += new System.EventHandler(this.btnReName_Click);
            this.btnReName.MouseEnter += new System.EventHandler(this.btnReName_MouseEnter);
            this.btnReName.MouseLeave += new System.EventHandler(this.btnReName_MouseLeave);
            // 
            // btnSplittingPage
            // 
            this.btnSplittingPage.Image = global::ScanManage.Properties.Resources.JYPrevMenu_5;
            this.btnSplittingPage.Location = new System.Drawing.Point(594, 10);
            this.btnSplittingPage.Name = "btnSplittingPage";
            this.btnSplittingPage.Size = new System.Drawing.Size(60, 60);
            this.btnSplittingPage.TabIndex = 22;
            this.btnSplittingPage.Click += new System.EventHandler(this.btnSplittingPage_Click);
            this.btnSplittingPage.MouseEnter += new System.EventHandler(this.btnSplittingPage_MouseEnter);
            this.btnSplittingPage.MouseLeave += new System.EventHandler(this.btnSplittingPage_MouseLeave);
            // 
            // btnBatchRotationa
            // 
            this.btnBatchRotationa.Image = global::ScanManage.Properties.Resources.JYPrevMenu_6;
            this.btnBatchRotationa.Location = new System.Drawing.Point(348, 10);
            this.btnBatchRotationa.Name = "btnBatchRotationa";
            this.btnBatchRotationa.Size = new System.Drawing.Size(60, 60);
            this.btnBatchRotationa.TabIndex = 21;
            this.btnBatchRotationa.Click += new System.EventHandler(this.btnBatchRotation_Click);
            this.btnBatchRotationa.MouseEnter += new System.EventHandler(this.btnBatchRotationa_MouseEnter);
            this.btnBatchRotationa.MouseLeave += new System.EventHandler(this.btnBatchRotationa_MouseLeave);
            // 
            // btnBatchOCR
            // 
            this.btnBatchOCR.Image = global::ScanManage.Properties.Resources.JYPrevMenu_7;
            this.btnBatchOCR.Location = new System.Drawing.Point(758, 10);
            this.btnBatchOCR.Name = "btnBatchOCR";
            this.btnBatchOCR.Size = new System.Drawing.Size(60, 60);
            this.btnBatchOCR.TabIndex = 20;
            this.btnBatchOCR.Click += new System.EventHandler(this.btnBatchOCR_Click);
            this.btnBatchOCR.MouseEnter += new System.EventHandler(this.btnBatchOCR_MouseEnter);
            this.btnBatchOCR.MouseLeave += new System.EventHandler(this.btnBatchOCR_MouseLeave);
            // 
            // btnConvertTIFF
            // 
            this.btnConvertTIFF.Image = global::ScanManage.Properties.Resources.JYPrevMenu_9;
            this.btnConvertTIFF.Location = new System.Drawing.Point(676, 10);
            this.btnConvertTIFF.Name = "btnConvertTIFF";
            this.btnConvertTIFF.Size = new System.Drawing.Size(60, 60);
            this.btnConvertTIFF.TabIndex = 19;
            this.btnConvertTIFF.Click += new System.EventHandler(this.btnConvertTIFF_Click);
            this.btnConvertTIFF.MouseEnter += new System.EventHandler(this.btnConvertTIFF_MouseEnter);
            this.btnConvertTIFF.MouseLeave += new System.EventHandler(this.btnConvertTIFF_MouseLeave);
            // 
            // btnDoubleDeckPDF
            // 
            this.btnDoubleDeckPDF.Image = global::ScanManage.Properties.Resources.JYPrevMenu_12;
            this.btnDoubleDeckPDF.Location = new System.Drawing.Point(184, 10);
            this.btnDoubleDeckPDF.Name = "btnDoubleDeckPDF";
            this.btnDoubleDeckPDF.Size = new System.Drawing.Size(60, 60);
            this.btnDoubleDeckPDF.TabIndex = 17;
            this.btnDoubleDeckPDF.Click += new System.EventHandler(this.btnDoubleDeckPDF_Click);
            this.btnDoubleDeckPDF.MouseEnter += new System.EventHandler(this.btnDoubleDeckPDF_MouseEnter);
            this.btnDoubleDeckPDF.MouseLeave += new System.EventHandler(this.btnDoubleDeckPDF_MouseLeave);
            // 
            // btnColorMode
            // 
            this.btnColorMode.Image = global::ScanManage.Properties.Resources.JYPrevMenu_4;
            this.btnColorMode.Location = new System.Drawing.Point(266, 10);
            this.btnColorMode.Name = "btnColorMode";
            this.btnColorMode.Size = new System.Drawing.Size(60, 60);
            this.btnColorMode.TabIndex = 16;
            this.btnColorMode.Click += new System.EventHandler(this.btnColorMode_Click);
            this.btnColorMode.MouseEnter += new System.EventHandler(this.btnColorMode_MouseEnter);
            this.btnColorMode.MouseLeave += new System.EventHandler(this.btnColorMode_MouseLeave);
            // 
            // btnBatchProcess
            // 
            this.btnBatchProcess.Image = global::ScanManage.Properties.Resources.JYPrevMenu_3;
            this.btnBatchProcess.Location = new System.Drawing.Point(1170, 9);
            this.btnBatchProcess.Name = "btnBatchProcess";
            this.btnBatchProcess.Size = new System.Drawing.Size(60, 60);
            this.btnBatchProcess.TabIndex = 15;
            this.btnBatchProcess.Visible = false;
            this.btnBatchProcess.Click += new System.EventHandler(this.btnBatchProcess_Click);
            this.btnBatchProcess.MouseEnter += new System.EventHandler(this.btnBatchProcess_MouseEnter);
            this.btnBatchProcess.MouseLeave += new System.EventHandler(this.btnBatchProcess_MouseLeave);
            // 
            // btnPdfControl
            // 
            this.btnPdfControl.Image = global::ScanManage.Properties.Resources.JYPrevMenu_2;
            this.btnPdfControl.Location = new System.Drawing.Point(1102, 9);
            this.btnPdfControl.Name = "btnPdfControl";
            this.btnPdfControl.Size = new System.Drawing.Size(60, 60);
            this.btnPdfControl.TabIndex = 14;
            this.btnPdfControl.Visible = false;
            this.btnPdfControl.Click += new System.EventHandler(this.btnPdfControl_Click);
            this.btnPdfControl.MouseEnter += new System.EventHandler(this.btnPdfControl_MouseEnter);
            this.btnPdfControl.MouseLeave += new System.EventHandler(this.btnPdfControl_MouseLeave);
            // 
            // btnImageCapture
            // 
            this.btnImageCapture.Image = global::ScanManage.Properties.Resources.JYPrevMenu_1;
            this.btnImageCapture.Location = new System.Drawing.Point(20, 10);
            this.btnImageCapture.Name = "btnImageCapture";
            this.btnImageCapture.Size = new System.Drawing.Size(60, 60);
            this.btnImageCapture.TabIndex = 13;
            this.btnImageCapture.Click += new System.EventHandler(this.btnImageCapture_Click);
            this.btnImageCapture.MouseEnter += new System.EventHandler(this.btnImageCapture_MouseEnter);
            this.btnImageCapture.MouseLeave += new System.EventHandler(this.btnImageCapture_MouseLeave);
            this.btnImageCapture.Resize += new System.EventHandler(this.btnImageCapture_Resize);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(1249, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(3, 68);
            this.label2.TabIndex = 12;
            this.label2.Visible = false;
            // 
            // btnOneKeyPDF
            // 
            this.btnOneKeyPDF.Image = global::ScanManage.Properties.Resources.JYPrevMenu_11;
            this.btnOneKeyPDF.Location = new System.Drawing.Point(102, 10);
            this.btnOneKeyPDF.Name = "btnOneKeyPDF";
            this.btnOneKeyPDF.Size = new System.Drawing.Size(60, 60);
            this.btnOneKeyPDF.TabIndex = 18;
            this.btnOneKeyPDF.Click += new System.EventHandler(this.btnOneKeyPDF_Click);
            this.btnOneKeyPDF.MouseEnter += new System.EventHandler(this.btnOneKeyPDF_MouseEnter);
            this.btnOneKeyPDF.MouseLeave += new System.EventHandler(this.btnOneKeyPDF_MouseLeave);
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.HideSelection = false;
            this.treeView.ItemHeight = 20;
            this.treeView.LabelEdit = true;
            this.treeView.Location = new System.Drawing.Point(3, 80);
            this.treeView.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.treeView.Name = "treeView";
            this.tableLayoutPanel1.SetRowSpan(this.treeView, 3);
            this.treeView.Size = new System.Drawing.Size(147, 662);
            this.treeView.TabIndex = 1;
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.btnSelectOpenPath);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.btnOpenSavePath);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(889, 80);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 40);
            this.panel2.TabIndex = 2;
            // 
            // btnSelectOpenPath
            // 
            this.btnSelectOpenPath.Image = global::ScanManage.Properties.Resources.JYPrevManage_3;
            this.btnSelectOpenPath.Location = new System.Drawing.Point(80, 8);
            this.btnSelectOpenPath.Name = "btnSelectOpenPath";
            this.btnSelectOpenPath.Size = new System.Drawing.Size(20, 20);
            this.btnSelectOpenPath.TabIndex = 6;
            this.btnSelectOpenPath.Click += new System.EventHandler(this.btnSelectOpenPath_Click);
            this.btnSelectOpenPath.MouseEnter += new System.EventHandler(this.btnSelectOpenPath_MouseEnter);
            this.btnSelectOpenPath.MouseLeave += new System.EventHandler(this.btnSelectOpenPath_MouseLeave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Location = new System.Drawing.Point(-1, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 2);
            this.label6.TabIndex = 5;
            this.label6.Text = "label6";
            // 
            // btnOpenSavePath
            // 
            this.btnOpenSavePath.Image = global::ScanManage.Properties.Resources.JYPrevManage_4;
            this.btnOpenSavePath.Location = new System.Drawing.Point(112, 8);
            this.btnOpenSavePath.Name = "btnOpenSavePath";
            this.btnOpenSavePath.Size = new System.Drawing.Size(20, 20);
            this.btnOpenSavePath.TabIndex = 4;
            this.btnOpenSavePath.Click += new System.EventHandler(this.btnOpenSavePath_Click);
            this.btnOpenSavePath.MouseEnter += new System.EventHandler(this.btnOpenSavePath_MouseEnter);
            this.btnOpenSavePath.MouseLeave += new System.EventHandler(this.btnOpenSavePath_MouseLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "文件列表";
            // 
            // treeViewSavePath
            // 
            this.treeViewSavePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.treeViewSavePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewSavePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewSavePath.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewSavePath.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewSavePath.HideSelection = false;
            this.treeViewSavePath.ItemHeight = 25;
            this.treeViewSavePath.Location = new System.Drawing.Point(889, 120);
            this.treeViewSavePath.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewSavePath.Name = "treeViewSavePath";
            this.treeViewSavePath.ShowLines = false;
            this.treeViewSavePath.Size = new System.Drawing.Size(160, 582);
            this.treeViewSavePath.TabIndex = 3;
            this.treeViewSavePath.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewSavePath_BeforeCheck);
            this.treeViewSavePath.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSavePath_AfterCheck);
            this.treeViewSavePath.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSavePath_AfterSelect);
            this.treeViewSavePath.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSavePath_MouseClick);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.panel3.Controls.Add(this.IsCheckBox);
            this.panel3.Controls.Add(this.ReCheckAllItem);
            this.panel3.Controls.Add(this.CheckAllItem);
            this.panel3.Location = new System.Drawing.Point(889, 702);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(160, 40);
            this.panel3.TabIndex = 4;
            // 
            // IsCheckBox
            // 
            this.IsCheckBox.Image = global::ScanManage.Properties.Resources.JYPrevManage_9;
            this.IsCheckBox.Location = new System.Drawing.Point(7, 11);
            this.IsCheckBox.Name = "IsCheckBox";
            this.IsCheckBox.Size = new System.Drawing.Size(58, 20);
            this.IsCheckBox.TabIndex = 3;
            this.IsCheckBox.Click += new System.EventHandler(this.IsCheckBox_Click);
            this.IsCheckBox.MouseEnter += new System.EventHandler(this.IsCheckBox_MouseEnter);
            this.IsCheckBox.MouseLeave += new System.EventHandler(this.IsCheckBox_MouseLeave);
            // 
            // ReCheckAllItem
            // 
            this.ReCheckAllItem.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ReCheckAllItem.Image = global::ScanManage.Properties.Resources.JYPrevManage_8;
            this.ReCheckAllItem.Location = new System.Drawing.Point(111, 11);
            this.ReCheckAllItem.Name = "ReCheckAllItem";
            this.ReCheckAllItem.Size = new System.Drawing.Size(34, 20);
            this.ReCheckAllItem.TabIndex = 1;
            this.ReCheckAllItem.Click += new System.EventHandler(this.ReCheckAllItem_Click);
            this.ReCheckAllItem.MouseEnter += new System.EventHandler(this.ReCheckAllItem_MouseEnter);
            this.ReCheckAllItem.MouseLeave += new System.EventHandler(this.ReCheckAllItem_MouseLeave);
            // 
            // CheckAllItem
            // 
            this.CheckAllItem.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckAllItem.Image = global::ScanManage.Properties.Resources.JYPrevManage_7;
            this.CheckAllItem.Location = new System.Drawing.Point(70, 11);
            this.CheckAllItem.Name = "CheckAllItem";
            this.CheckAllItem.Size = new System.Drawing.Size(34, 20);
            this.CheckAllItem.TabIndex = 0;
            this.CheckAllItem.Click += new System.EventHandler(this.CheckAllItem_Click);
            this.CheckAllItem.MouseEnter += new System.EventHandler(this.CheckAllItem_MouseEnter);
            this.CheckAllItem.MouseLeave += new System.EventHandler(this.CheckAllItem_MouseLeave);
            // 
            // panelPicture
            // 
            this.panelPicture.BackColor = System.Drawing.Color.White;
            this.panelPicture.Controls.Add(this.pictureBox);
            this.panelPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPicture.Location = new System.Drawing.Point(162, 80);
            this.panelPicture.Margin = new System.Windows.Forms.Padding(0);
            this.panelPicture.Name = "panelPicture";
            this.tableLayoutPanel1.SetRowSpan(this.panelPicture, 2);
            this.panelPicture.Size = new System.Drawing.Size(727, 622);
            this.panelPicture.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox.Location = new System.Drawing.Point(115, 78);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(534, 273);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(162, 702);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(727, 40);
            this.panel4.TabIndex = 6;
            this.panel4.Resize += new System.EventHandler(this.panel4_Resize);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.panel5.Controls.Add(this.BtnSize);
            this.panel5.Controls.Add(this.btnPrint);
            this.panel5.Controls.Add(this.btnColorType);
            this.panel5.Controls.Add(this.btnPictureType);
            this.panel5.Controls.Add(this.btnClip);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.btnApply);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.btnUndo);
            this.panel5.Controls.Add(this.btnRedo);
            this.panel5.Controls.Add(this.btnScreenWidthSize);
            this.panel5.Controls.Add(this.btnCorrect);
            this.panel5.Controls.Add(this.btnScreenSize);
            this.panel5.Controls.Add(this.btnFlipH);
            this.panel5.Controls.Add(this.btnRealSize);
            this.panel5.Controls.Add(this.btnFlipV);
            this.panel5.Controls.Add(this.btnRightRotate);
            this.panel5.Controls.Add(this.btnGray);
            this.panel5.Controls.Add(this.btnLeftRotate);
            this.panel5.Controls.Add(this.btnBinaryzation);
            this.panel5.Controls.Add(this.btnSharpen);
            this.panel5.Controls.Add(this.btnInvert);
            this.panel5.Controls.Add(this.btnRelief);
            this.panel5.Location = new System.Drawing.Point(10, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(692, 40);
            this.panel5.TabIndex = 19;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // BtnSize
            // 
            this.BtnSize.Image = global::ScanManage.Properties.Resources.JYPrevTool_20;
            this.BtnSize.Location = new System.Drawing.Point(508, 11);
            this.BtnSize.Name = "BtnSize";
            this.BtnSize.Size = new System.Drawing.Size(20, 20);
            this.BtnSize.TabIndex = 1;
            this.BtnSize.Click += new System.EventHandler(this.BtnSize_Click);
            this.BtnSize.MouseEnter += new System.EventHandler(this.BtnSize_MouseEnter);
            this.BtnSize.MouseLeave += new System.EventHandler(this.BtnSize_MouseLeave);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::ScanManage.Properties.Resources.JYPrevTool_19;
            this.btnPrint.Location = new System.Drawing.Point(657, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(20, 20);
            this.btnPrint.TabIndex = 21;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.MouseEnter += new System.EventHandler(this.btnPrint_MouseEnter);
            this.btnPrint.MouseLeave += new System.EventHandler(this.btnPrint_MouseLeave);
            // 
            // btnColorType
            // 
            this.btnColorType.Image = global::ScanManage.Properties.Resources.JYPrevTool_17;
            this.btnColorType.Location = new System.Drawing.Point(330, 11);
            this.btnColorType.Name = "btnColorType";
            this.btnColorType.Size = new System.Drawing.Size(20, 20);
            this.btnColorType.TabIndex = 20;
            this.btnColorType.Click += new System.EventHandler(this.btnColorType_Click);
            this.btnColorType.MouseEnter += new System.EventHandler(this.btnColorType_MouseEnter);
            this.btnColorType.MouseLeave += new System.EventHandler(this.btnColorType_MouseLeave);
            // 
            // btnPictureType
            // 
            this.btnPictureType.Image = global::ScanManage.Properties.Resources.JYPrevTool_18;
            this.btnPictureType.Location = new System.Drawing.Point(293, 11);
            this.btnPictureType.Name = "btnPictureType";
            this.btnPictureType.Size = new System.Drawing.Size(20, 20);
            this.btnPictureType.TabIndex = 19;
            this.btnPictureType.Click += new System.EventHandler(this.btnPictureType_Click);
            this.btnPictureType.MouseEnter += new System.EventHandler(this.btnPictureType_MouseEnter);
            this.btnPictureType.MouseLeave += new System.EventHandler(this.btnPictureType_MouseLeave);
            // 
            // btnClip
            // 
            this.btnClip.Image = global::ScanManage.Properties.Resources.JYPrevTool_4;
            this.btnClip.Location = new System.Drawing.Point(108, 11);
            this.btnClip.Name = "btnClip";
            this.btnClip.Size = new System.Drawing.Size(20, 20);
            this.btnClip.TabIndex = 16;
            this.btnClip.Click += new System.EventHandler(this.btnClip_Click);
            this.btnClip.MouseEnter += new System.EventHandler(this.btnClip_MouseEnter);
            this.btnClip.MouseLeave += new System.EventHandler(this.btnClip_MouseLeave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(539, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(3, 30);
            this.label4.TabIndex = 18;
            this.label4.Text = "label4";
            // 
            // btnApply
            // 
            this.btnApply.Image = global::ScanManage.Properties.Resources.JYPrevTool_1;
            this.btnApply.Location = new System.Drawing.Point(4, 11);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(20, 20);
            this.btnApply.TabIndex = 0;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnApply.MouseEnter += new System.EventHandler(this.btnApply_MouseEnter);
            this.btnApply.MouseLeave += new System.EventHandler(this.btnApply_MouseLeave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(93, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(3, 30);
            this.label3.TabIndex = 17;
            this.label3.Text = "label3";
            // 
            // btnUndo
            // 
            this.btnUndo.Image = global::ScanManage.Properties.Resources.JYPrevTool_2;
            this.btnUndo.Location = new System.Drawing.Point(63, 11);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(20, 20);
            this.btnUndo.TabIndex = 1;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            this.btnUndo.MouseEnter += new System.EventHandler(this.btnUndo_MouseEnter);
            this.btnUndo.MouseLeave += new System.EventHandler(this.btnUndo_MouseLeave);
            // 
            // btnRedo
            // 
            this.btnRedo.Image = global::ScanManage.Properties.Resources.JYPrevTool_3;
            this.btnRedo.Location = new System.Drawing.Point(34, 11);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(20, 20);
            this.btnRedo.TabIndex = 2;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            this.btnRedo.MouseEnter += new System.EventHandler(this.btnRedo_MouseEnter);
            this.btnRedo.MouseLeave += new System.EventHandler(this.btnRedo_MouseLeave);
            // 
            // btnScreenWidthSize
            // 
            this.btnScreenWidthSize.Image = global::ScanManage.Properties.Resources.JYPrevTool_16;
            this.btnScreenWidthSize.Location = new System.Drawing.Point(586, 11);
            this.btnScreenWidthSize.Name = "btnScreenWidthSize";
            this.btnScreenWidthSize.Size = new System.Drawing.Size(20, 20);
            this.btnScreenWidthSize.TabIndex = 15;
            this.btnScreenWidthSize.Click += new System.EventHandler(this.btnScreenWidthSize_Click);
            this.btnScreenWidthSize.MouseEnter += new System.EventHandler(this.btnScreenWidthSize_MouseEnter);
            this.btnScreenWidthSize.MouseLeave += new System.EventHandler(this.btnScreenWidthSize_MouseLeave);
            // 
            // btnCorrect
            // 
            this.btnCorrect.Image = global::ScanManage.Properties.Resources.JYPrevTool_5;
            this.btnCorrect.Location = new System.Drawing.Point(145, 11);
            this.btnCorrect.Name = "btnCorrect";
            this.btnCorrect.Size = new System.Drawing.Size(20, 20);
            this.btnCorrect.TabIndex = 3;
            this.btnCorrect.Visible = false;
            this.btnCorrect.Click += new System.EventHandler(this.btnCorrect_Click);
            this.btnCorrect.MouseEnter += new System.EventHandler(this.btnCorrect_MouseEnter);
            this.btnCorrect.MouseLeave += new System.EventHandler(this.btnCorrect_MouseLeave);
            // 
            // btnScreenSize
            // 
            this.btnScreenSize.Image = global::ScanManage.Properties.Resources.JYPrevTool_15;
            this.btnScreenSize.Location = new System.Drawing.Point(622, 11);
            this.btnScreenSize.Name = "btnScreenSize";
            this.btnScreenSize.Size = new System.Drawing.Size(20, 20);
            this.btnScreenSize.TabIndex = 14;
            this.btnScreenSize.Click += new System.EventHandler(this.btnScreenSize_Click);
            this.btnScreenSize.MouseEnter += new System.EventHandler(this.btnScreenSize_MouseEnter);
            this.btnScreenSize.MouseLeave += new System.EventHandler(this.btnScreenSize_MouseLeave);
            // 
            // btnFlipH
            // 
            this.btnFlipH.Image = global::ScanManage.Properties.Resources.JYPrevTool_6;
            this.btnFlipH.Location = new System.Drawing.Point(219, 11);
            this.btnFlipH.Name = "btnFlipH";
            this.btnFlipH.Size = new System.Drawing.Size(20, 20);
            this.btnFlipH.TabIndex = 4;
            this.btnFlipH.Click += new System.EventHandler(this.btnFlipH_Click);
            this.btnFlipH.MouseEnter += new System.EventHandler(this.btnFlipH_MouseEnter);
            this.btnFlipH.MouseLeave += new System.EventHandler(this.btnFlipH_MouseLeave);
            // 
            // btnRealSize
            // 
            this.btnRealSize.Image = global::ScanManage.Properties.Resources.JYPrevTool_14;
            this.btnRealSize.Location = new System.Drawing.Point(551, 11);
            this.btnRealSize.Name = "btnRealSize";
            this.btnRealSize.Size = new System.Drawing.Size(20, 20);
            this.btnRealSize.TabIndex = 13;
            this.btnRealSize.Click += new System.EventHandler(this.btnRealSize_Click);
            this.btnRealSize.MouseEnter += new System.EventHandler(this.btnRealSize_MouseEnter);
            this.btnRealSize.MouseLeave += new System.EventHandler(this.btnRealSize_MouseLeave);
            // 
            // btnFlipV
            // 
            this.btnFlipV.Image = global::ScanManage.Properties.Resources.JYPrevTool_7;
            this.btnFlipV.Location = new System.Drawing.Point(256, 11);
            this.btnFlipV.Name = "btnFlipV";
            this.btnFlipV.Size = new System.Drawing.Size(20, 20);
            this.btnFlipV.TabIndex = 5;
            this.btnFlipV.Click += new System.EventHandler(this.btnFlipV_Click);
            this.btnFlipV.MouseEnter += new System.EventHandler(this.btnFlipV_MouseEnter);
            this.btnFlipV.MouseLeave += new System.EventHandler(this.btnFlipV_MouseLeave);
            // 
            // btnRightRotate
            // 
            this.btnRightRotate.Image = global::ScanManage.Properties.Resources.JYPrevTool_13;
            this.btnRightRotate.Location = new System.Drawing.Point(154, 11);
            this.btnRightRotate.Name = "btnRightRotate";
            this.btnRightRotate.Size = new System.Drawing.Size(20, 20);
            this.btnRightRotate.TabIndex = 12;
            this.btnRightRotate.Click += new System.EventHandler(this.btnRightRotate_Click);
            this.btnRightRotate.MouseEnter += new System.EventHandler(this.btnRightRotate_MouseEnter);
            this.btnRightRotate.MouseLeave += new System.EventHandler(this.btnRightRotate_MouseLeave);
            // 
            // btnGray
            // 
            this.btnGray.Image = global::ScanManage.Properties.Resources.JYPrevTool_8;
            this.btnGray.Location = new System.Drawing.Point(367, 11);
            this.btnGray.Name = "btnGray";
            this.btnGray.Size = new System.Drawing.Size(20, 20);
            this.btnGray.TabIndex = 6;
            this.btnGray.Click += new System.EventHandler(this.label2_Click);
            this.btnGray.MouseEnter += new System.EventHandler(this.btnGray_MouseEnter);
            this.btnGray.MouseLeave += new System.EventHandler(this.btnGray_MouseLeave);
            // 
            // btnLeftRotate
            // 
            this.btnLeftRotate.Image = global::ScanManage.Properties.Resources.JYPrevTool_12;
            this.btnLeftRotate.Location = new System.Drawing.Point(182, 11);
            this.btnLeftRotate.Name = "btnLeftRotate";
            this.btnLeftRotate.Size = new System.Drawing.Size(20, 20);
            this.btnLeftRotate.TabIndex = 11;
            this.btnLeftRotate.Click += new System.EventHandler(this.btnLeftRotate_Click);
            this.btnLeftRotate.MouseEnter += new System.EventHandler(this.btnLeftRotate_MouseEnter);
            this.btnLeftRotate.MouseLeave += new System.EventHandler(this.btnLeftRotate_MouseLeave);
            // 
            // btnBinaryzation
            // 
            this.btnBinaryzation.Image = global::ScanManage.Properties.Resources.JYPrevTool_9;
            this.btnBinaryzation.Location = new System.Drawing.Point(404, 11);
            this.btnBinaryzation.Name = "btnBinaryzation";
            this.btnBinaryzation.Size = new System.Drawing.Size(20, 20);
            this.btnBinaryzation.TabIndex = 7;
            this.btnBinaryzation.Click += new System.EventHandler(this.label2_Click_1);
            this.btnBinaryzation.MouseEnter += new System.EventHandler(this.btnBinaryzation_MouseEnter);
            this.btnBinaryzation.MouseLeave += new System.EventHandler(this.btnBinaryzation_MouseLeave);
            // 
            // btnSharpen
            // 
            this.btnSharpen.Image = ((System.Drawing.Image)(resources.GetObject("btnSharpen.Image")));
            this.btnSharpen.Location = new System.Drawing.Point(441, 11);
            this.btnSharpen.Name = "btnSharpen";
            this.btnSharpen.Size = new System.Drawing.Size(20, 20);
            this.btnSharpen.TabIndex = 10;
            this.btnSharpen.Click += new System.EventHandler(this.btnSharpen_Click);
            this.btnSharpen.MouseEnter += new System.EventHandler(this.btnSharpen_MouseEnter);
            this.btnSharpen.MouseLeave += new System.EventHandler(this.btnSharpen_MouseLeave);
            // 
            // btnInvert
            // 
            this.btnInvert.Image = global::ScanManage.Properties.Resources.JYPrevTool_10;
            this.btnInvert.Location = new System.Drawing.Point(478, 11);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(20, 20);
            this.btnInvert.TabIndex = 8;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            this.btnInvert.MouseEnter += new System.EventHandler(this.btnInvert_MouseEnter);
            this.btnInvert.MouseLeave += new System.EventHandler(this.btnInvert_MouseLeave);
            // 
            // btnRelief
            // 
            this.btnRelief.Location = new System.Drawing.Point(31, 11);
            this.btnRelief.Name = "btnRelief";
            this.btnRelief.Size = new System.Drawing.Size(20, 20);
            this.btnRelief.TabIndex = 9;
            this.btnRelief.Text = "浮雕";
            this.btnRelief.Visible = false;
            this.btnRelief.Click += new System.EventHandler(this.btnRelief_Click);
            // 
            // resizeButton
            // 
            this.resizeButton.AutoSize = true;
            this.resizeButton.BackColor = System.Drawing.Color.LightCyan;
            this.resizeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resizeButton.Image = global::ScanManage.Properties.Resources.JYPrevManage_6;
            this.resizeButton.Location = new System.Drawing.Point(150, 80);
            this.resizeButton.Margin = new System.Windows.Forms.Padding(0);
            this.resizeButton.Name = "resizeButton";
            this.tableLayoutPanel1.SetRowSpan(this.resizeButton, 3);
            this.resizeButton.Size = new System.Drawing.Size(12, 662);
            this.resizeButton.TabIndex = 7;
            this.resizeButton.Tag = "R";
            this.resizeButton.Click += new System.EventHandler(this.resizeButton_Click);
            // 
            // printDialog2
            // 
            this.printDialog2.UseEXDialog = true;
            // 
            // JYScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1049, 742);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 726);
            this.Name = "JYScanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "捷宇Doccamera";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JYScanner_FormClosed);
            this.Load += new System.EventHandler(this.JYScanner_Load);
            this.SizeChanged += new System.EventHandler(this.JYScanner_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JYScanner_KeyDown);
            this.Resize += new System.EventHandler(this.JYScanner_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}

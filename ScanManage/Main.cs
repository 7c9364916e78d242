/*
 * Main is the application window. It hosts a tab control with a fixed image library tab and opens
 * further tabs on demand. It observes a TabDataModel, which lists the tabs that should be open and
 * which one is current, and a ScanTreeModel, which holds the scanned items. Buttons on the library
 * panel act on the scan tree model and report its result codes in message boxes. Opening a tab
 * only adds an entry to the tab model; the pages themselves are built, selected and disposed in
 * update when that model notifies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScanManage.Model;
using ScanManage.Utils;
using Doccamera.Forms;
using System.Runtime.InteropServices;

namespace ScanManage
{
	public partial class Main : System.Windows.Forms.Form, IObserver
	{
		/// <summary>
		/// Native call used only by Main_Load and Main_Disposed, bound to the ANSI entry point.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Main attaches itself here, so every change to this model comes back through update with
		/// ModelType.TabData.
		/// </summary>
		private TabDataModel tabDataModel;

		/// <summary>
		/// Shared with the library panel and with most tab panels built in update; those panels are
		/// attached to it as observers.
		/// </summary>
		private ScanTreeModel scanTreeModel;

		/// <summary>
		/// The folder name is appended directly to this path, so the folder lands inside it only if
		/// the path ends with a separator.
		/// </summary>
		private string workDirectory;

		private ImageLibraryPanel imageLibPanel;

		public Main()
		{
			InitializeComponent();
			// Mono sizes an auto-sized form to its empty preferred size, so Main keeps the size
			// of its maximized window.
			AutoSize = false;

			tabDataModel = new TabDataModel();
			tabDataModel.Attach(this);

			workDirectory = PathUtils.GetSavePath();

			string scanPath = workDirectory + "案卷";
			// The folder must exist before ScanTreeModel is built on it.
			if (!System.IO.Directory.Exists(scanPath))
			{
				System.IO.Directory.CreateDirectory(scanPath);
			}

			scanTreeModel = new ScanTreeModel(scanPath);
			scanTreeModel.Attach(this);

			imageLibPanel = new ImageLibraryPanel(scanTreeModel, tabDataModel);
			imageLibPanel.Dock = DockStyle.Fill;
			imageLibTab.Controls.Add(imageLibPanel);
			// The library panel's buttons are wired here, so their handlers run on the form and
			// use the form's models.
			imageLibPanel.btnImageCapture.Click += btnImageCapture_Click;
			imageLibPanel.btnDel.Click += btnDel_Click;
			imageLibPanel.btnExport.Click += btnExport_Click;
			imageLibPanel.btnPdf.Click += btnPdf_Click;
			imageLibPanel.btnBinding.Click += btnBinding_Click;
			imageLibPanel.btnUnBinding.Click += btnUnBinding_Click;
			// Each page added in update also appends one selected and one unselected image, in the
			// same order the pages are added; the library tab's pair comes first.
			mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_LIB_S);
			mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_LIB);

			mainTabCtrl.RemoveTab += mainTabCtrl_RemoveTab;

			imageLibTab.Margin = new Padding { All = -10 };

			this.Disposed += Main_Disposed;
		}

		/// <summary>
		/// Closing a tab only removes its entry from the model; the page is disposed by the sweep
		/// at the end of update.
		/// </summary>
		private void mainTabCtrl_RemoveTab(object sender, RemoveTabEventArgs e)
		{
			String title = e.TabTitle;
			String data = e.TabData;
			tabDataModel.RemoveTabData(title, data);
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			// A result of 0 means nothing was deleted; any other value is reported as success.
			int ret = scanTreeModel.DelCheckedScanItems();
			if (ret == 0)
			{
				MessageBox.Show("请选择要删除的项目", "提示");
				return;
			}
			else
			{
				MessageBox.Show("删除成功", "提示");
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			DialogResult result = dialog.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				string destPath = dialog.SelectedPath;
				// Each checked item is copied into the chosen folder. With no checked items the
				// loop does nothing and the success message still appears.
				List<ScanItem> scanItemList = scanTreeModel.CheckedScanItems;
				foreach (ScanItem scanItem in scanItemList)
				{
					scanTreeModel.copyItemTo(scanItem, destPath);
				}
				MessageBox.Show("导出成功", "提示");
			}
		}

		private void btnPdf_Click(object sender, EventArgs e)
		{
			// Codes: 0 means nothing checked, 1 means success, and any other value means failure.
			int ret = scanTreeModel.PDFCheckedScanItems();
			if (ret == 0)
			{
				MessageBox.Show("请选择要生成PDF的项目", "提示");
				return;
			}
			else if (ret == 1)
			{
				MessageBox.Show("生成PDF成功", "提示");
			}
			else
			{
				MessageBox.Show("生成PDF失败", "提示");
			}

		}

		private void btnBinding_Click(object sender, EventArgs e)
		{
			// Only 0 is treated as failure; every other value is success.
			int ret = scanTreeModel.BindingCheckedScanItems();
			if (ret == 0)
			{
				MessageBox.Show("装订失败", "提示");
			}
			else
			{
				MessageBox.Show("装订成功", "提示");
			}
		}

		private void btnUnBinding_Click(object sender, EventArgs e)
		{
			// Codes 0, 1 and 2 each have a message; any other value shows nothing.
			int ret = scanTreeModel.UnBindingCheckedScanItems();
			if (ret == 0)
			{
				MessageBox.Show("请选择要解订的项目", "提示");
			}
			else if (ret == 1)
			{
				MessageBox.Show("解订成功", "提示");
			}
			else if (ret == 2)
			{
				MessageBox.Show("未选择装订项目", "提示");
			}

		}

		private void btnImageCapture_Click(object sender, EventArgs e)
		{
			// Data is left unset, so this entry is matched by title and an unset Data when update
			// builds or finds its page.
			TabData tabData = new TabData();
			tabData.Title = "图像采集";
			tabData.Type = "ImageCaptureTabPanel";
			tabDataModel.AddTabData(tabData);
		}

		#region TAB PAGE处理

		/// <summary>
		/// A page matches when its Text equals the title and its Name equals the data. Only OCR
		/// pages get a Name from the data.
		/// </summary>
		private bool TabExist(String title, String data)
		{
			TabControl.TabPageCollection tabPages = mainTabCtrl.TabPages;
			foreach (TabPage tabPage in tabPages)
			{
				if (tabPage.Text.Equals(title) && tabPage.Name.Equals(data))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region IObserver的实现

		public void update(ModelType modelType)
		{
			// The model's list is walked in order. An existing page is reselected if it is
			// current. A missing one is built by its Type, and an unknown Type builds nothing.
			if (modelType == ModelType.TabData)
			{
				IList<TabData> dataList = tabDataModel.TabDataList;
				foreach (TabData tabData in dataList)
				{
					if (TabExist(tabData.Title, tabData.Data))
					{
						if (tabDataModel.CurrentTabData == tabData)
						{
							// Controls and TabPages hold the same pages, so this finds the page
							// TabExist matched.
							var collection = mainTabCtrl.Controls;
							foreach (TabPage tabPage in collection)
							{
								if (tabPage.Text.Equals(tabData.Title) && tabPage.Name.Equals(tabData.Data))
								{
									mainTabCtrl.SelectedTab = tabPage;
									break;
								}
							}
						}
					}
					else if (tabData.Type.Equals("ImageCaptureTabPanel"))
					{
						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;

						ImageCaptureTabPanel imageCaptureTabPanel = new ImageCaptureTabPanel(scanTreeModel, tabDataModel);
						imageCaptureTabPanel.Dock = DockStyle.Fill;
						tabPage.Controls.Add(imageCaptureTabPanel);
						// Attaching the panel lets it receive scan tree changes for as long as the
						// model holds it.
						scanTreeModel.Attach(imageCaptureTabPanel);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_CAPTURE_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_CAPTURE);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
					else if (tabData.Type.Equals("ImageViewerPanel"))
					{
						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;
						ImageViewerPanel imageViewerPanel = new ImageViewerPanel(scanTreeModel, tabDataModel);
						imageViewerPanel.Dock = DockStyle.Fill;
						tabPage.Controls.Add(imageViewerPanel);
						scanTreeModel.Attach(imageViewerPanel);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_PREVIEW_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_IMG_PREVIEW);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
					else if (tabData.Type.Equals("BindingViewerPnael"))
					{
						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;
						// Unlike the other panels, this one takes the tab model first.
						BindingViewerPnael bindingViewerPnael = new BindingViewerPnael(tabDataModel, scanTreeModel);
						bindingViewerPnael.Dock = DockStyle.Fill;
						tabPage.Controls.Add(bindingViewerPnael);
						scanTreeModel.Attach(bindingViewerPnael);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_BINDING_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_BINDING);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
					else if (tabData.Type.Equals("OCRProcessPanel_ocr"))
					{
						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;
						// Only this branch sets Name, so OCR tabs that share a title stay distinct
						// by their data.
						tabPage.Name = tabData.Data;
						OCRProcessPanel ocrPanel = new OCRProcessPanel(tabData.Data);
						ocrPanel.Dock = DockStyle.Fill;
						tabPage.Controls.Add(ocrPanel);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_OCR_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_OCR);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
					else if (tabData.Type.Equals("OCRProcessPanel_view"))
					{
						// This variant reads the image path from the current content of the shared
						// OcrContentConst instance, not from the tab entry.
						OcrContent ocrContent = OcrContentConst.Instance.CurrentOcrCont; 

						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;
						OCRProcessPanel ocrPanel = new OCRProcessPanel(ocrContent.ImagePath);
						ocrPanel.Dock = DockStyle.Fill;
						tabPage.Controls.Add(ocrPanel);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_OCR_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_OCR);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
					else if (tabData.Type.Equals("ComparePanel"))
					{
						TabPage tabPage = new TabPage();
						tabPage.Text = tabData.Title;
						// This panel is not attached to the scan tree model, and it reuses the OCR
						// tab images.
						ComparePanel comparePanel = new ComparePanel();
						comparePanel.Dock = DockStyle.Fill;
						tabPage.Controls.Add(comparePanel);
						mainTabCtrl.SelectImageList.Add(ScanManage.Properties.Resources.TAB_OCR_S);
						mainTabCtrl.UnselectImageList.Add(ScanManage.Properties.Resources.TAB_OCR);
						mainTabCtrl.Controls.Add(tabPage);

						if (tabData == tabDataModel.CurrentTabData)
						{
							mainTabCtrl.SelectedTab = tabPage;
						}
					}
				}

				// The loop runs backwards because disposing a page removes it from Controls and
				// shifts the indexes after it.
				for (int i = mainTabCtrl.Controls.Count - 1; i >= 0; i--)
				{
					var tabPage = mainTabCtrl.Controls[i] as TabPage;
					// The library tab is kept by its title because it has no entry in the tab
					// model. Every other page stays only while the model still holds its title and
					// data, the keys TabExist matches.
					if (!tabPage.Text.Equals("图片库") && tabDataModel.GetTabData(tabPage.Text, tabPage.Name) == null)
					{
						tabPage.Dispose();
					}
				}

			}
			else if (modelType == ModelType.ScanTree && scanTreeModel.IsDisplayRecycle)
			{
				mainTabCtrl.SelectedTab = imageLibTab;
				imageLibPanel.showRecyclePanel();
			}
		}
		#endregion

		private void Main_Load(object sender, EventArgs e)
		{
			// Sends message 0x2710, with wParam 4 and this form's handle, to the window whose
			// handle is Program.HWND.
			IntPtr winHdl = new IntPtr(Program.HWND);
			IntPtr param = new IntPtr(4);
			Main.SendMessage(winHdl, 0x2710, param, this.Handle);
		}

		private void Main_Disposed(object sender, EventArgs e)
		{
			// Matches the load message with 0x2711, the same wParam, and a zero lParam in place of
			// the form's handle.
			IntPtr winHdl = new IntPtr(Program.HWND);
			IntPtr param = new IntPtr(4);
			Main.SendMessage(winHdl, 0x2711, param, new IntPtr(0));
		}
	}
}

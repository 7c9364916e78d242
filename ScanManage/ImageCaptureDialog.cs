/*
 * Wraps a document camera ActiveX control in a window that previews live video, saves captures to
 * disk and shows the saved files as a thumbnail strip. The combo box handlers turn the chosen
 * items into short codes held in ImageColor, ImageType, DocType and SizeFormat, and the save code
 * reads them when the shot button is pressed. Saved paths go through ListViewImage_Add or
 * ListViewImageInsert, which build thumbnails in largeImageList. isStart, rotateAngle and
 * SizeFormat describe the running preview: every handler that restarts playback reapplies the
 * angle and mode, and rotation and OCR do nothing while isStart is false. Playback starts in the
 * Shown handler, and the USB watcher registered in the constructor can stop it.
 */
using AxDOCCAMERAOCXLib;
using ScanManage.Model;
using ScanManage.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using USBClassLibrary;

namespace ScanManage
{
	/// <summary>
	/// Capture window around the document camera control. Shots are written to strSavePath and
	/// listed as thumbnails in listViewImages. Each list item's Name holds the file's full path,
	/// and delete, open and retake all use that path.
	/// </summary>
	public class ImageCaptureDialog : Form
	{
		private short SizeFormat;
		/// <summary>
		/// Flipped by btnLinPai_Click, which also swaps that button's caption.
		/// </summary>
		private bool IsLinPaiStart;
		/// <summary>
		/// Public and read by btnShot_Click on every shot. It starts at 0, so a new dialog takes
		/// numbered shots unless a caller or a menu handler sets another mode.
		/// </summary>
		public int IsRePhotograph;
		private ContextMenuStrip listViewMenu;
		/// <summary>
		/// Set only by listViewImages_MouseClick, so it stays null until an item has been clicked.
		/// </summary>
		private string RePhotographPath;
		/// <summary>
		/// Thumbnail slot of the clicked item. ListViewImageInsert writes the retaken thumbnail
		/// into this slot.
		/// </summary>
		private int RePhotographIndex;
		public TreeView SaveTreeView;
		/// <summary>
		/// Holds the result of the most recent start call (Shown or a rotation), and the USB
		/// removal handler clears it.
		/// </summary>
		private bool isStart;
		/// <summary>
		/// Always one of 0, 90, 180 or 270. It is passed to bStartPlayRotate whenever playback is
		/// restarted, so the angle outlasts display mode changes.
		/// </summary>
		private short rotateAngle;
		private USBClass USBPort;
		/// <summary>
		/// Receives the device lookup result in the removal handler. Its contents are not read
		/// anywhere else in this form.
		/// </summary>
		private USBClass.DeviceProperties USBDeviceProperties;
		/// <summary>
		/// Only grows or has a slot replaced. Clearing or removing list items leaves its images in
		/// place, so ImageIndex values already held by items stay valid.
		/// </summary>
		private ImageList largeImageList;
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ListView listViewImages;
		private Panel panel1;
		private Panel panel2;
		private AxDoccameraOcx axDoccameraOcx;
		private Label label1;
		private Label label4;
		private Label label3;
		private Label label2;
		private ComboBox comboBoxSizeFormat;
		private ComboBox comboBoxImageColor;
		private ComboBox comboBoxImageType;
		private ComboBox comboBoxDocType;
		private Panel panel3;
		private Label btnOpenSavePath;
		private Panel panel4;
		private NumericUpDown m_BrightnessVal;
		private Label lblBrightness;
		private Label lblContrast;
		private NumericUpDown m_ContrastVal;
		private Label lblExposure;
		private NumericUpDown m_SaturationVal;
		private Label btnZoomOut;
		private Label btnZoomIn;
		private Label btnZoomOriginal;
		private Label btnSelfAdaption;
		private Label btnDisplay4_3;
		private Label btnRightRotate;
		private Label btnLeftRotate;
		private Button btnShot;
		private Button btnLinPai;
		private Button btnPrint;
		private Button btnOcr;
		private Button btnParaSet;
		private Label label5;
		private ToolTip toolTip;
		private Label btnVideoDefault;
		private Label label6;
		private Label label7;
		private Panel panel5;

		/// <summary>
		/// Native page splitter used for two-page book shots. It takes the source image and two
		/// output paths, and the last argument is passed by reference.
		/// </summary>
		[DllImport("ppdll.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int gogo(string source, string destination, string ldes, string rdes, ref int p);

		/// <summary>
		/// Builds a single-entry context menu whose item runs deleteItem_Click. The constructor
		/// attaches it to listViewImages.
		/// </summary>
		private void InitListViewMenu()
		{
			this.listViewMenu = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("删除");
			toolStripMenuItem.Click += this.deleteItem_Click;
			this.listViewMenu.Items.AddRange(new ToolStripMenuItem[]
			{
				toolStripMenuItem
			});
		}
		/// <summary>
		/// The item leaves the list before its file is deleted. Its thumbnail stays in
		/// largeImageList, so the image indexes of the remaining items still match.
		/// </summary>
		private void deleteItem_Click(object sender, EventArgs e)
		{
			ListViewItem focusedItem = this.listViewImages.FocusedItem;
			// With no focused item, the menu click does nothing.
			if (focusedItem != null)
			{
				this.listViewImages.Items.Remove(focusedItem);
				FileHandle.DeleteFile(focusedItem.Name);
			}
		}
		/// <summary>
		/// IsRePhotograph selects what btnShot_Click does: 0 takes a new numbered shot, 1 retakes
		/// over strSavePath, and 2 overwrites the clicked list item.
		/// </summary>
		private void rePhotoFinish_Click(object sender, EventArgs e)
		{
			this.IsRePhotograph = 0;
		}
		/// <summary>
		/// Sets mode 2, so the next shot overwrites the file chosen by the most recent list click.
		/// </summary>
		private void rePhoto_Click(object sender, EventArgs e)
		{
			this.IsRePhotograph = 2;
		}

		/// <summary>
		/// The first element is read as the book mode and passed to the page splitter.
		/// </summary>
		private int[] BookPara = new int[] { 1, 75, 0 };
		/// <summary>
		/// Starts at 1, the value of the first colour entry, so a shot taken before any combo
		/// change is saved in colour.
		/// </summary>
		private short ImageColor = 1;
		/// <summary>
		/// Starts at 1, the jpg entry, matching the first item of its combo box.
		/// </summary>
		private short ImageType = 1;
		/// <summary>
		/// Starts at 1, the first document type, which lists the saved file directly.
		/// </summary>
		private short DocType = 1;
		/// <summary>
		/// Read as a folder by Photograph and GetSuffixIndex but as a file path by RePhotograph, so
		/// a caller must set it to match the retake mode in use.
		/// </summary>
		public string strSavePath = "C:\\";
		/// <summary>
		/// Prefix for new file names. GetSuffixIndex counts only names that begin with it.
		/// </summary>
		public string pre = "IMG_";
		/// <summary>
		/// Holds the display text of each checked list item. Items are added and removed only by
		/// the ItemChecked handler.
		/// </summary>
		private List<string> checkedImages = new List<string>();

		/// <summary>
		/// The combo boxes are filled before their SelectedIndexChanged handlers can push a value
		/// into the camera. The USB watcher needs the window handle, so it registers only after
		/// InitializeComponent has created the form.
		/// </summary>
		public ImageCaptureDialog()
		{
			this.InitializeComponent();
			this.InitListViewMenu();
			this.InitDocTypeCombox();
			this.InitImageColorComboBox();
			this.InitImageTypeComboBox();
			this.InitSizeFormatConboBox();
			this.InitToolTip();
			// The image list is made here and not in the designer. Its ImageSize matches the
			// bitmaps BitmapConvert produces, so thumbnails go in at their drawn size.
			this.largeImageList = new ImageList();
			this.largeImageList.ImageSize = new Size(ListViewImageSize.Width, ListViewImageSize.Height);
			this.listViewImages.ContextMenuStrip = this.listViewMenu;
			// These list events are wired here, while MouseClick is wired inside
			// InitializeComponent.
			this.listViewImages.ItemChecked += this.listViewImages_ItemChecked;
			this.listViewImages.AfterLabelEdit += this.listViewImages_AfterLabelEdit;
			this.listViewImages.MouseDoubleClick += this.listViewImages_MouseDoubleClick;
			this.USBPort = new USBClass();
			// The properties struct starts empty and is filled by the lookup in the removal
			// handler.
			this.USBDeviceProperties = default(USBClass.DeviceProperties);
			this.USBPort.USBDeviceRemoved += this.USBPort_USBDeviceRemoved;
			this.USBPort.RegisterForDeviceChange(true, this.Handle);
		}
		/// <summary>
		/// Gives hover hints to the icon-only labels in the toolbar and header.
		/// </summary>
		private void InitToolTip()
		{
			this.toolTip.SetToolTip(this.btnLeftRotate, "左转");
			this.toolTip.SetToolTip(this.btnRightRotate, "右转");
			this.toolTip.SetToolTip(this.btnZoomIn, "缩小");
			this.toolTip.SetToolTip(this.btnZoomOut, "放大");
			this.toolTip.SetToolTip(this.btnZoomOriginal, "还原");
			this.toolTip.SetToolTip(this.btnDisplay4_3, "4比3显示");
			this.toolTip.SetToolTip(this.btnSelfAdaption, "自适应");
			this.toolTip.SetToolTip(this.btnOpenSavePath, "打开");
		}
		private void listViewImages_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The cast with as yields null if the sender is not a ListView, so this handler should
			// only be wired to listViewImages.
			ListView listView = sender as ListView;
			ListViewItem itemAt = listView.GetItemAt(e.X, e.Y);
			// A double-click on empty space opens nothing.
			if (itemAt == null)
			{
				return;
			}
			// The item's Name holds the full path, so this opens the saved file itself, not its
			// thumbnail.
			FileHandle.MYShellExecute(itemAt.Name);
		}
		private void listViewImages_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
		}
		/// <summary>
		/// Checked items are tracked by display text, not by path, so two items with the same text
		/// share one entry in the list.
		/// </summary>
		private void listViewImages_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			ListViewItem item = e.Item;
			if (item.Checked)
			{
				// Checking an item whose text is already present adds a second copy of that text,
				// and unchecking removes only one copy.
				this.checkedImages.Add(item.Text);
				return;
			}
			this.checkedImages.Remove(item.Text);
		}
		/// <summary>
		/// Playback stops only when the device with this vendor and product pair is no longer
		/// found. Removing any other USB device leaves the preview running. isStart is cleared only
		/// when the stop call reports success.
		/// </summary>
		private void USBPort_USBDeviceRemoved(object sender, USBClass.USBDeviceEventArgs e)
		{
			if (!USBClass.GetUSBDevice(11030u, 26249u, ref this.USBDeviceProperties, false, default(uint?)) && this.axDoccameraOcx.bStopPlay())
			{
				this.isStart = false;
			}
		}
		private unsafe void SinglePageHandle(string inPath, string outPath)
		{
			fixed (int* ptr = this.BookPara)
			{
				int bookMode = *ptr;
			}
		}
		/// <summary>
		/// The book mode is copied out of BookPara before the native call, so a change the splitter
		/// makes through the reference does not reach the array.
		/// </summary>
		private unsafe void DoublePageHandle(string filePath, string filePathL, string filePathR)
		{
			int bookMode;
			fixed (int* ptr = this.BookPara)
			{
				bookMode = *ptr;
			}
			// No combined destination is given (null). The results can only be the two page files,
			// which Photograph checks for on disk after this call returns.
			ImageCaptureDialog.gogo(filePath, null, filePathL, filePathR, ref bookMode);
		}
		/// <summary>
		/// Retake for mode 1: deletes the file at strSavePath, clears the list, and saves a new
		/// file under the same folder and name. The extension follows the colour and format
		/// settings. The new file is listed only if the save succeeded and the file exists.
		/// </summary>
		private void RePhotograph()
		{
			FileHandle.DeleteFile(this.strSavePath);
			// Clear empties the whole list, so after a retake only the new file is listed. The old
			// thumbnails stay in largeImageList.
			this.listViewImages.Clear();
			bool saved = false;
			string imagePath = "";
			string folder = PathUtils.SplitPath(this.strSavePath)[0];
			string name = PathUtils.GetName(this.strSavePath);
			// For colour images the format combo picks the encoder. Grey and black-and-white are
			// always written as .jpg, whatever format is selected.
			if (1 == this.ImageColor)
			{
				if (1 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveJPG(folder, name);
					imagePath = folder + "\\" + name + ".jpg";
				}
				else if (2 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSavePNG(folder, name);
					imagePath = folder + "\\" + name + ".png";
				}
				else if (3 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveBMP(folder, name);
					imagePath = folder + "\\" + name + ".bmp";
				}
				else if (4 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveTIF(folder, name);
					imagePath = folder + "\\" + name + ".tif";
				}
			}
			else
			{
				if (2 == this.ImageColor)
				{
					saved = this.axDoccameraOcx.bSaveGray(folder, name);
					imagePath = folder + "\\" + name + ".jpg";
				}
				else
				{
					if (3 == this.ImageColor)
					{
						saved = this.axDoccameraOcx.bSaveTifJPG(folder, name);
						imagePath = folder + "\\" + name + ".jpg";
					}
				}
			}
			if (saved && File.Exists(imagePath))
			{
				this.ListViewImage_Add(imagePath);
			}
		}
		/// <summary>
		/// Returns the next free four-digit sequence number for names that start with pre. Names
		/// whose remainder is not an integer are skipped. For example, IMG_0007 and IMG_0012 give
		/// "0013". An empty folder gives "0001". Past 9999 the number simply grows wider, so
		/// "10000" is returned.
		/// </summary>
		private string GetSuffixIndex(string fullPath)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(fullPath);
			// GetFiles throws DirectoryNotFoundException when the folder does not exist. Nothing
			// here catches it, so the shot fails before any save.
			FileInfo[] files = directoryInfo.GetFiles();
			int maxIndex = 0;
			for (int i = 0; i < files.Length; i++)
			{
				FileInfo fileInfo = files[i];
				string name = PathUtils.GetName(fileInfo.FullName);
				if (name.StartsWith(this.pre))
				{
					string value = name.Substring(this.pre.Length);
					try
					{
						// Convert.ToInt32 throws on text that is not a number or does not fit in
						// an int. The empty catch skips such names without affecting maxIndex.
						int index = Convert.ToInt32(value);
						if (index > maxIndex)
						{
							// Only a strictly larger number replaces the maximum, so negative or
							// duplicate numbers never lower the result.
							maxIndex = index;
						}
					}
					catch (Exception)
					{
					}
				}
			}
			maxIndex++;
			// PadLeft pads but never cuts. For example, 42 becomes "0042", and 12345 stays
			// "12345".
			return maxIndex.ToString().PadLeft(4, '0');
		}
		/// <summary>
		/// New shot: the file name is pre plus the next sequence number, so earlier files are never
		/// overwritten.
		/// </summary>
		private void Photograph()
		{
			// saved stays false when ImageColor or ImageType holds a code none of the branches
			// handle. In that case no save call is made and nothing is listed.
			bool saved = false;
			string imagePath = "";
			string folder = this.strSavePath + "\\";
			// The name is chosen before saving, so the sequence number reflects the folder as it
			// was at the moment of the click.
			string name = this.pre + this.GetSuffixIndex(this.strSavePath);
			if (1 == this.ImageColor)
			{
				if (1 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveJPG(folder, name);
					imagePath = folder + "\\" + name + ".jpg";
				}
				else if (2 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSavePNG(folder, name);
					imagePath = folder + "\\" + name + ".png";
				}
				else if (3 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveBMP(folder, name);
					imagePath = folder + "\\" + name + ".bmp";
				}
				else if (4 == this.ImageType)
				{
					saved = this.axDoccameraOcx.bSaveTIF(folder, name);
					imagePath = folder + "\\" + name + ".tif";
				}
			}
			else
			{
				if (2 == this.ImageColor)
				{
					saved = this.axDoccameraOcx.bSaveGray(folder, name);
					imagePath = folder + "\\" + name + ".jpg";
				}
				else
				{
					if (3 == this.ImageColor)
					{
						saved = this.axDoccameraOcx.bSaveTifJPG(folder, name);
						imagePath = folder + "\\" + name + ".jpg";
					}
				}
			}
			if (saved)
			{
				// Document type 1 lists the saved file itself.
				if (this.DocType == 1)
				{
					string outPath = folder + "\\J" + name + PathUtils.GetSuffix(imagePath);
					this.SinglePageHandle(imagePath, outPath);
					if (File.Exists(imagePath))
					{
						this.ListViewImage_Add(imagePath);
						return;
					}
				}
				else
				{
					// Book type 2 splits the shot into name_1 and name_2 with the same extension.
					// Each half is listed only if the splitter actually created it.
					if (this.DocType == 2)
					{
						string leftPath = folder + name + "_1." + PathUtils.GetSuffix(imagePath);
						string rightPath = folder + name + "_2." + PathUtils.GetSuffix(imagePath);
						// The splitter runs synchronously, so both output files either exist or
						// don't by the time the checks below run.
						this.DoublePageHandle(imagePath, leftPath, rightPath);
						// Each half is checked separately. If the left page exists and the right
						// one does not, only the left page is listed.
						if (File.Exists(leftPath))
						{
							this.ListViewImage_Add(leftPath);
						}
						if (File.Exists(rightPath))
						{
							this.ListViewImage_Add(rightPath);
							return;
						}
					}
					else
					{
						// Only types 1 to 3 reach the list. Types 4 to 8 are saved to disk but get
						// no thumbnail.
						if (this.DocType == 3 && File.Exists(imagePath))
						{
							this.ListViewImage_Add(imagePath);
						}
					}
				}
			}
		}
		private void btnShot_Click(object sender, EventArgs e)
		{
			// The quality is set again before every save, so a value changed elsewhere does not
			// carry over to the next shot.
			this.axDoccameraOcx.vSetImageQuality(50);
			// A mode value other than 0, 1 or 2 matches none of the branches, so the click saves
			// nothing.
			if (this.IsRePhotograph == 0)
			{
				this.Photograph();
				return;
			}
			if (this.IsRePhotograph == 1)
			{
				this.RePhotograph();
				return;
			}
			// Mode 2 writes over the item last clicked in the list, reusing its folder and name.
			// The extension comes from the camera call, so the path stays the same only if the
			// current format matches the original one.
			if (2 == this.IsRePhotograph)
			{
				bool saved = false;
				// The folder and name come from the item last clicked in the list. Clicking an
				// item is therefore the only way to choose a retake target in mode 2.
				string folder = PathUtils.SplitPath(this.RePhotographPath)[0];
				string name = PathUtils.GetName(this.RePhotographPath);
				if (1 == this.ImageColor)
				{
					if (1 == this.ImageType)
					{
						saved = this.axDoccameraOcx.bSaveJPG(folder, name);
					}
					else if (2 == this.ImageType)
					{
						saved = this.axDoccameraOcx.bSavePNG(folder, name);
					}
					else if (3 == this.ImageType)
					{
						saved = this.axDoccameraOcx.bSaveBMP(folder, name);
					}
					else if (4 == this.ImageType)
					{
						saved = this.axDoccameraOcx.bSaveTIF(folder, name);
					}
				}
				else
				{
					if (2 == this.ImageColor)
					{
						saved = this.axDoccameraOcx.bSaveGray(folder, name);
					}
					else
					{
						if (3 == this.ImageColor)
						{
							saved = this.axDoccameraOcx.bSaveTifJPG(folder, name);
						}
					}
				}
				// The thumbnail is rebuilt from RePhotographPath whenever the save reports
				// success. No file existence check is made first, unlike the other two modes.
				if (saved)
				{
					this.ListViewImageInsert();
				}
			}
		}
		/// <summary>
		/// This overload anchors the thumbnail at the top-left corner, while BitmapConvert centres
		/// it.
		/// </summary>
		private void ListViewImage_Add(ScanItem si)
		{
			// Text and Name come from the ScanItem, not from splitting the path as the string
			// overload does.
			ListViewItem listViewItem = new ListViewItem();
			listViewItem.Text = si.Text;
			listViewItem.Name = si.FullPath;
			// Image.FromFile keeps the file locked while the bitmap is alive. It is disposed once
			// drawing is done, which releases the file.
			Bitmap bitmap = (Bitmap)Image.FromFile(si.FullPath);
			Bitmap thumbnail = new Bitmap(ListViewImageSize.Width, ListViewImageSize.Height);
			int width;
			int height = 0;
			// The ratios are compared by cross-multiplying to avoid a division. A wider source is
			// fitted to the thumbnail's width, and a taller one to its height.
			if (bitmap.Width * ListViewImageSize.Height >= bitmap.Height * ListViewImageSize.Width)
			{
				width = ListViewImageSize.Width;
				// Integer division truncates, so the scaled size can be up to one pixel short of
				// the exact ratio.
				height = ListViewImageSize.Width * bitmap.Height / bitmap.Width;
			}
			else
			{
				width = bitmap.Width * ListViewImageSize.Height / bitmap.Height;
				height = ListViewImageSize.Height;
			}
			Graphics graphics = Graphics.FromImage(thumbnail);
			graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
			graphics.Dispose();
			bitmap.Dispose();
			this.largeImageList.Images.Add(thumbnail);
			// The new thumbnail is always the last image, so its index is Count - 1 right after
			// the add.
			listViewItem.ImageIndex = this.largeImageList.Images.Count - 1;
			this.listViewImages.Items.Add(listViewItem);
			// The image list is reassigned on every add, so the list always points at
			// largeImageList even after Clear.
			this.listViewImages.LargeImageList = this.largeImageList;
			// Scrolls the strip so that the newest shot is visible.
			this.listViewImages.Items[this.listViewImages.Items.Count - 1].EnsureVisible();
		}
		private void ListViewImage_Add(string fullPath)
		{
			ListViewItem listViewItem = new ListViewItem();
			// The label is the second part returned by SplitPath, while Name keeps the full path
			// used by open, delete and retake.
			listViewItem.Text = PathUtils.SplitPath(fullPath)[1];
			listViewItem.Name = fullPath;
			Bitmap bitmap = this.BitmapConvert(fullPath);
			this.largeImageList.Images.Add(bitmap);
			listViewItem.ImageIndex = this.largeImageList.Images.Count - 1;
			this.listViewImages.Items.Add(listViewItem);
			this.listViewImages.LargeImageList = this.largeImageList;
			this.listViewImages.Items[this.listViewImages.Items.Count - 1].EnsureVisible();
		}
		/// <summary>
		/// The new thumbnail takes the old one's slot in the image list (RePhotographIndex), so the
		/// other items keep theirs, and the new item takes the old item's place in the list.
		/// </summary>
		private void ListViewImageInsert()
		{
			ListViewItem listViewItem = new ListViewItem();
			listViewItem.Text = PathUtils.SplitPath(this.RePhotographPath)[1];
			listViewItem.Name = this.RePhotographPath;
			Bitmap bitmap = this.BitmapConvert(this.RePhotographPath);
			// Assigning through the indexer replaces the thumbnail in place, so no other item's
			// ImageIndex moves.
			this.largeImageList.Images[this.RePhotographIndex] = bitmap;
			listViewItem.ImageIndex = this.RePhotographIndex;
			// The string indexer looks an item up by its Name (here, the full path) and returns
			// null when no item has that key.
			ListViewItem oldItem = this.listViewImages.Items[this.RePhotographPath];
			// If the old item is gone, the new one is appended. For example, with 5 items and no
			// match, position is 5.
			int position = oldItem == null ? this.listViewImages.Items.Count : oldItem.Index;
			if (oldItem != null)
			{
				// The old item is removed before the insert, so the position computed above still
				// points at the slot it held.
				this.listViewImages.Items.Remove(oldItem);
			}
			this.listViewImages.Items.Insert(position, listViewItem);
			this.listViewImages.LargeImageList = this.largeImageList;
			this.listViewImages.Items[position].EnsureVisible();
		}
		/// <summary>
		/// Scales the file to fit ListViewImageSize, keeps its aspect ratio, and centres it on the
		/// unused axis. For example, a 2000x1000 photo in a 160x120 box is drawn 160x80 with a top
		/// offset of (120-80)/2 = 20. The source bitmap is disposed so the file is not left locked.
		/// </summary>
		private Bitmap BitmapConvert(string path)
		{
			// GetGraphicsBmp is disposed below, after drawing. Nothing else holds a reference to
			// it.
			Bitmap bitmap = BitmapUtils.GetGraphicsBmp(path);
			Bitmap thumbnail = new Bitmap(ListViewImageSize.Width, ListViewImageSize.Height);
			int top = 0;
			int width;
			int height;
			int left;
			// Same cross-multiplied test as the ScanItem overload. For a 1000x2000 source in a
			// 160x120 box, the tall branch gives width 60 and left (160-60)/2 = 50, so the image
			// is centred horizontally.
			if (bitmap.Width * ListViewImageSize.Height >= bitmap.Height * ListViewImageSize.Width)
			{
				width = ListViewImageSize.Width;
				left = 0;
				height = ListViewImageSize.Width * bitmap.Height / bitmap.Width;
				top = (ListViewImageSize.Height - height) / 2;
			}
			else
			{
				width = bitmap.Width * ListViewImageSize.Height / bitmap.Height;
				left = (ListViewImageSize.Width - width) / 2;
				height = ListViewImageSize.Height;
				top = 0;
			}
			Graphics graphics = Graphics.FromImage(thumbnail);
			graphics.DrawImage(bitmap, new Rectangle(left, top, width, height), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
			graphics.Dispose();
			bitmap.Dispose();
			return thumbnail;
		}
		/// <summary>
		/// Opens the save folder through the shell. It uses strSavePath as it stands, whichever
		/// mode it is set up for.
		/// </summary>
		private void btnOpenSavePath_Click(object sender, EventArgs e)
		{
			FileHandle.MYShellExecute(this.strSavePath);
		}
		/// <summary>
		/// Playback starts only once the form is shown, because the control needs a live window.
		/// The video index 0 is brightness and 1 is contrast, and camera control 2 is saturation.
		/// The spinners take each property's range and step. The fourth value read is written back
		/// to the camera.
		/// </summary>
		private void ImageCaptureDialog_Shown(object sender, EventArgs e)
		{
			this.isStart = this.axDoccameraOcx.bStartPlay();
			if (this.isStart)
			{
				int min = 0;
				int max = 0;
				int step = 0;
				int defaultValue = 0;
				int value = 0;
				// The call fills its reference arguments in this order: current value, minimum,
				// maximum, fourth value, step. The locals are then reused for the next property.
				this.axDoccameraOcx.GetVideo(0, ref value, ref min, ref max, ref defaultValue, ref step);
				// Minimum and Maximum are set before Value because NumericUpDown throws
				// ArgumentOutOfRangeException when Value falls outside its range.
				this.m_BrightnessVal.Minimum = min;
				this.m_BrightnessVal.Maximum = max;
				this.m_BrightnessVal.Increment = step;
				// Setting Value fires ValueChanged, which sends this value to the camera through
				// vSetBrightness.
				this.m_BrightnessVal.Value = value;
				this.axDoccameraOcx.SetVideo(0, (short)defaultValue, 1);
				// Contrast is read into the same locals, which overwrites the brightness values
				// just used.
				this.axDoccameraOcx.GetVideo(1, ref value, ref min, ref max, ref defaultValue, ref step);
				this.m_ContrastVal.Minimum = min;
				this.m_ContrastVal.Maximum = max;
				this.m_ContrastVal.Increment = step;
				this.m_ContrastVal.Value = value;
				this.axDoccameraOcx.SetVideo(1, (short)defaultValue, 1);
				// Saturation is read through the camera-control call and not the video call, which
				// is why index 2 is used here.
				this.axDoccameraOcx.GetCamreCtl(2, ref value, ref min, ref max, ref defaultValue, ref step);
				this.m_SaturationVal.Minimum = min;
				this.m_SaturationVal.Maximum = max;
				// Saturation shows the fourth value read, while brightness and contrast show the
				// first. Setting Value here fires ValueChanged and pushes that value back to the
				// camera.
				this.m_SaturationVal.Value = defaultValue;
				this.m_SaturationVal.Increment = step;
				this.axDoccameraOcx.vSetCamreCtl(2, (short)defaultValue, 1);
			}
		}
		/// <summary>
		/// ResizeEnd fires when a drag-resize finishes. Maximize and restore do not raise it, which
		/// is why Resize also resizes the video window.
		/// </summary>
		private void ImageCaptureDialog_ResizeEnd(object sender, EventArgs e)
		{
			this.axDoccameraOcx.ResizeVideoWindow();
		}
		/// <summary>
		/// The tool strip panel5 is recentred horizontally inside panel4 on every resize.
		/// </summary>
		private void ImageCaptureDialog_Resize(object sender, EventArgs e)
		{
			this.axDoccameraOcx.ResizeVideoWindow();
			// With panel4 742 wide and panel5 509 wide, the strip moves to x = (742-509)/2 = 116.
			// A panel4 narrower than panel5 gives a negative x.
			this.panel5.Location = new Point((this.panel4.Width - this.panel5.Width) / 2, 0);
		}
		/// <summary>
		/// Each entry pairs a caption with a numeric string. comboBoxDocType_SelectedIndexChanged
		/// parses that string into DocType, and Photograph acts on codes 1 to 3.
		/// </summary>
		private void InitDocTypeCombox()
		{
			List<ComboBoxItem> list = new List<ComboBoxItem>();
			list.Add(new ComboBoxItem("文档", "1"));
			list.Add(new ComboBoxItem("双页书本", "2"));
			list.Add(new ComboBoxItem("身份证", "3"));
			list.Add(new ComboBoxItem("彩页", "4"));
			list.Add(new ComboBoxItem("旧照片", "5"));
			list.Add(new ComboBoxItem("合同", "6"));
			list.Add(new ComboBoxItem("票据", "7"));
			list.Add(new ComboBoxItem("快递单", "8"));
			this.comboBoxDocType.DataSource = list;
			this.comboBoxDocType.DisplayMember = "text";
			this.comboBoxDocType.ValueMember = "val";
		}
		/// <summary>
		/// The codes offered are 0, 2 and 3, and the chosen one goes straight to bSetMode. No entry
		/// sends 1.
		/// </summary>
		private void InitSizeFormatConboBox()
		{
			List<ComboBoxItem> list = new List<ComboBoxItem>();
			list.Add(new ComboBoxItem("默认(框选)", "0"));
			list.Add(new ComboBoxItem("证件", "2"));
			list.Add(new ComboBoxItem("自动寻边", "3"));
			this.comboBoxSizeFormat.DataSource = list;
			this.comboBoxSizeFormat.DisplayMember = "text";
			this.comboBoxSizeFormat.ValueMember = "val";
		}
		/// <summary>
		/// Codes 1 to 4 match the four colour-mode save branches in the capture methods.
		/// </summary>
		private void InitImageTypeComboBox()
		{
			List<ComboBoxItem> list = new List<ComboBoxItem>();
			list.Add(new ComboBoxItem("jpg", "1"));
			list.Add(new ComboBoxItem("png", "2"));
			list.Add(new ComboBoxItem("bmp", "3"));
			list.Add(new ComboBoxItem("tif", "4"));
			this.comboBoxImageType.DataSource = list;
			this.comboBoxImageType.DisplayMember = "text";
			this.comboBoxImageType.ValueMember = "val";
		}
		/// <summary>
		/// Code 1 keeps ImageType in effect. Codes 2 and 3 are always saved as .jpg.
		/// </summary>
		private void InitImageColorComboBox()
		{
			List<ComboBoxItem> list = new List<ComboBoxItem>();
			list.Add(new ComboBoxItem("彩色", "1"));
			list.Add(new ComboBoxItem("灰色", "2"));
			list.Add(new ComboBoxItem("黑白", "3"));
			this.comboBoxImageColor.DataSource = list;
			this.comboBoxImageColor.DisplayMember = "text";
			this.comboBoxImageColor.ValueMember = "val";
		}
		/// <summary>
		/// The size mode is kept in SizeFormat because a rotation restarts playback and has to
		/// reapply it.
		/// </summary>
		private void comboBoxSizeFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem is cast to ComboBoxItem, which holds because the DataSource is a list
			// of ComboBoxItem.
			string val = ((ComboBoxItem)this.comboBoxSizeFormat.SelectedItem).Val;
			this.SizeFormat = Convert.ToInt16(val);
			this.axDoccameraOcx.bSetMode(this.SizeFormat);
		}
		private void comboBoxImageColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			string val = ((ComboBoxItem)this.comboBoxImageColor.SelectedItem).Val;
			this.ImageColor = Convert.ToInt16(val);
		}
		private void comboBoxImageType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string val = ((ComboBoxItem)this.comboBoxImageType.SelectedItem).Val;
			this.ImageType = Convert.ToInt16(val);
		}
		private void comboBoxDocType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string val = ((ComboBoxItem)this.comboBoxDocType.SelectedItem).Val;
			this.DocType = Convert.ToInt16(val);
		}
		/// <summary>
		/// Resets brightness, contrast and saturation to the value each property reports in the
		/// fourth slot. Setting Value before Increment fires ValueChanged, which sends the value to
		/// the camera as well.
		/// </summary>
		private void btnVideoDefault_Click(object sender, EventArgs e)
		{
			// Unlike the Shown handler, this runs whether or not playback started.
			int min = 0;
			int max = 0;
			int step = 1;
			int defaultValue = 0;
			int value = 0;
			// value is read but not used here. Only the range, the fourth value and the step reach
			// the spinners.
			this.axDoccameraOcx.GetVideo(0, ref value, ref min, ref max, ref defaultValue, ref step);
			this.m_BrightnessVal.Minimum = min;
			this.m_BrightnessVal.Maximum = max;
			this.m_BrightnessVal.Value = defaultValue;
			this.m_BrightnessVal.Increment = step;
			this.axDoccameraOcx.SetVideo(0, (short)defaultValue, 1);
			this.axDoccameraOcx.GetVideo(1, ref value, ref min, ref max, ref defaultValue, ref step);
			this.m_ContrastVal.Minimum = min;
			this.m_ContrastVal.Maximum = max;
			this.m_ContrastVal.Value = defaultValue;
			this.m_ContrastVal.Increment = step;
			this.axDoccameraOcx.SetVideo(1, (short)defaultValue, 1);
			this.axDoccameraOcx.GetCamreCtl(2, ref value, ref min, ref max, ref defaultValue, ref step);
			this.m_SaturationVal.Minimum = min;
			this.m_SaturationVal.Maximum = max;
			this.m_SaturationVal.Value = defaultValue;
			this.m_SaturationVal.Increment = step;
			this.axDoccameraOcx.vSetCamreCtl(2, (short)defaultValue, 1);
		}
		private void m_BrightnessVal_ValueChanged(object sender, EventArgs e)
		{
			// Convert.ToInt16 on the decimal throws OverflowException outside the short range. The
			// spinner's range comes from the camera.
			this.axDoccameraOcx.vSetBrightness(Convert.ToInt16(this.m_BrightnessVal.Value));
		}
		private void m_ContrastVal_ValueChanged(object sender, EventArgs e)
		{
			this.axDoccameraOcx.vSetContrast(Convert.ToInt16(this.m_ContrastVal.Value));
		}
		private void m_SaturationVal_ValueChanged(object sender, EventArgs e)
		{
			// Passes 0 as the last argument, while the reset and startup paths pass 1 for the same
			// property.
			this.axDoccameraOcx.vSetCamreCtl(2, Convert.ToInt16(this.m_SaturationVal.Value), 0);
		}
		private void btnZoomIn_Click(object sender, EventArgs e)
		{
			this.axDoccameraOcx.vZoomIn();
		}
		private void btnZoomOut_Click(object sender, EventArgs e)
		{
			this.axDoccameraOcx.vZoomOut();
		}
		private void btnZoomOriginal_Click(object sender, EventArgs e)
		{
			this.axDoccameraOcx.vZoomOriginal();
		}
		/// <summary>
		/// The display mode is changed only while playback is stopped. Playback then restarts with
		/// the current rotation angle so the angle is kept.
		/// </summary>
		private void btnDisplay4_3_Click(object sender, EventArgs e)
		{
			// The result of the stop call is not checked, and isStart is left as it was.
			this.axDoccameraOcx.bStopPlay();
			this.axDoccameraOcx.vSetVideoDispMode(0);
			this.axDoccameraOcx.bStartPlayRotate(this.rotateAngle);
		}
		private void btnSelfAdaption_Click(object sender, EventArgs e)
		{
			this.axDoccameraOcx.bStopPlay();
			this.axDoccameraOcx.vSetVideoDispMode(1);
			this.axDoccameraOcx.bStartPlayRotate(this.rotateAngle);
		}
		/// <summary>
		/// Rotation steps through 0, 270, 180, 90 and back to 0. Playback must restart to apply the
		/// angle, and the size mode is set again afterwards. Clicks are ignored while the preview
		/// is not running.
		/// </summary>
		private void btnLeftRotate_Click(object sender, EventArgs e)
		{
			if (!this.isStart)
			{
				return;
			}
			// Counting down: 0 wraps to 270, then 270 to 180, 180 to 90 and 90 to 0.
			if (this.rotateAngle == 0)
			{
				this.rotateAngle = 270;
			}
			else
			{
				this.rotateAngle -= 90;
			}
			this.axDoccameraOcx.bStopPlay();
			// isStart takes the result of the restart. If the restart fails, later rotations and
			// OCR are ignored until playback is running again.
			this.isStart = this.axDoccameraOcx.bStartPlayRotate(this.rotateAngle);
			// The size mode is sent after the restart, once the new playback session is active.
			this.axDoccameraOcx.bSetMode(this.SizeFormat);
		}
		/// <summary>
		/// Rotation steps through 0, 90, 180, 270 and back to 0.
		/// </summary>
		private void btnRightRotate_Click(object sender, EventArgs e)
		{
			if (!this.isStart)
			{
				return;
			}
			// Counting up: 270 wraps to 0, and any other angle gains 90.
			if (this.rotateAngle == 270)
			{
				this.rotateAngle = 0;
			}
			else
			{
				this.rotateAngle += 90;
			}
			this.axDoccameraOcx.bStopPlay();
			this.isStart = this.axDoccameraOcx.bStartPlayRotate(this.rotateAngle);
			this.axDoccameraOcx.bSetMode(this.SizeFormat);
		}
		/// <summary>
		/// The grey image is saved under a timestamp name, and OCR output goes to a .docx with the
		/// same stamp. Both paths are built by plain concatenation onto the current directory. The
		/// document is opened only when both the save and the OCR call succeed.
		/// </summary>
		private void btnOcr_Click(object sender, EventArgs e)
		{
			if (!this.isStart)
			{
				return;
			}
			string currentDirectory = Environment.CurrentDirectory;
			// The stamp has one-second resolution, so two clicks within the same second produce
			// the same file names.
			string name = DateTime.Now.ToString("yyyyMMdd_HHmmss");
			string imagePath = currentDirectory + "\\" + name + ".jpg";
			string docxPath = currentDirectory + "\\" + name + ".docx";
			// The && stops at the first failure, so OCR is not tried when the grey save fails, and
			// nothing is opened if either call fails.
			if (this.axDoccameraOcx.bSaveGray(currentDirectory, name) && this.axDoccameraOcx.bOCRImage(imagePath, 0, 2, docxPath))
			{
				FileHandle.MYShellExecute(docxPath);
			}
		}
		/// <summary>
		/// Hands printing to the control, with no isStart check.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			this.axDoccameraOcx.bPrint();
		}
		/// <summary>
		/// Remembers the clicked item's path and image index, which retake mode 2 uses later. A
		/// click on empty space keeps the previous target.
		/// </summary>
		private void listViewImages_MouseClick(object sender, MouseEventArgs e)
		{
			ListView listView = (ListView)sender;
			// A click on empty space returns early and leaves the previous retake target as it
			// was.
			ListViewItem itemAt = listView.GetItemAt(e.X, e.Y);
			if (itemAt == null)
			{
				return;
			}
			// Name holds the file's full path, so the retake saves into the same folder under the
			// same name.
			this.RePhotographPath = itemAt.Name;
			this.RePhotographIndex = itemAt.ImageIndex;
		}
		private void btnParaSet_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Each MouseEnter below shows the _h version of a control's icon, and the matching
		/// MouseLeave restores the plain icon that InitializeComponent set.
		/// </summary>
		private void btnParaSet_MouseEnter(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_h5;
		}
		private void btnParaSet_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_5;
		}
		private void btnOcr_MouseEnter(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_h2;
		}
		private void btnOcr_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_2;
		}
		private void btnPrint_MouseEnter(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_h3;
		}
		private void btnPrint_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_3;
		}
		private void btnLinPai_MouseEnter(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_h4;
		}
		private void btnLinPai_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_4;
		}
		private void btnShot_MouseEnter(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_h1;
		}
		private void btnShot_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Image = Properties.Resources.JYScannerMenu_1;
		}
		private void lblBrightness_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h1;
		}
		private void lblBrightness_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_1;
		}
		private void lblContrast_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h2;
		}
		private void lblContrast_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_2;
		}
		private void lblExposure_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h3;
		}
		private void lblExposure_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_3;
		}
		private void btnSelfAdaption_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h10;
		}
		private void btnSelfAdaption_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_10;
		}
		private void btnDisplay4_3_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h9;
		}
		private void btnDisplay4_3_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_9;
		}
		private void btnZoomOriginal_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h8;
		}
		private void btnZoomOriginal_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_8;
		}
		private void btnZoomOut_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h7;
		}
		private void btnZoomOut_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_7;
		}
		private void btnZoomIn_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h6;
		}
		private void btnZoomIn_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_6;
		}
		private void btnRightRotate_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h5;
		}
		private void btnRightRotate_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_5;
		}
		private void btnLeftRotate_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h4;
		}
		private void btnLeftRotate_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_4;
		}
		private void btnOpenSavePath_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScanManage_h1;
		}
		private void btnOpenSavePath_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScanManage_1;
		}
		private void btnVideoDefault_MouseEnter(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_h11;
		}
		private void btnVideoDefault_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Properties.Resources.JYScannerTool_11;
		}
		/// <summary>
		/// The button caption is set to the opposite of the new state. DoEvents repaints it at
		/// once.
		/// </summary>
		private void btnLinPai_Click(object sender, EventArgs e)
		{
			// The flag and the caption change together here. This handler is the only place that
			// changes either.
			if (this.IsLinPaiStart)
			{
				this.IsLinPaiStart = false;
				this.btnLinPai.Text = "连拍";
				Application.DoEvents();
				return;
			}
			this.IsLinPaiStart = true;
			this.btnLinPai.Text = "停止连拍";
			Application.DoEvents();
		}
		private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{
		}
		private void panel4_Paint(object sender, PaintEventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip and is disposed together with the form's child controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing && this.USBPort != null)
			{
				// The handler is unhooked before unregistering, so a device event arriving during
				// disposal no longer reaches the form.
				this.USBPort.USBDeviceRemoved -= this.USBPort_USBDeviceRemoved;
				// Reading Handle on a form without one would create a window only to unregister
				// it. The check skips that case.
				if (this.IsHandleCreated)
				{
					this.USBPort.RegisterForDeviceChange(false, this.Handle);
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out a 4x4 table: a 180-pixel column holds the header and the thumbnail list, then a
		/// 12-pixel gap, a filling column with the video panel, and a 200-pixel settings column.
		/// The rows are a 50-pixel header, a filling area, a 37-pixel toolbar and a 26-pixel
		/// footer. The control's saved OcxState is loaded from the form's resources. Layout stays
		/// suspended until every child has been configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageCaptureDialog));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.listViewImages = new ListView();
			this.panel1 = new Panel();
			this.axDoccameraOcx = new AxDoccameraOcx();
			this.panel2 = new Panel();
			this.btnShot = new Button();
			this.btnLinPai = new Button();
			this.btnPrint = new Button();
			this.btnOcr = new Button();
			this.btnParaSet = new Button();
			this.comboBoxSizeFormat = new ComboBox();
			this.comboBoxImageColor = new ComboBox();
			this.comboBoxImageType = new ComboBox();
			this.comboBoxDocType = new ComboBox();
			this.label4 = new Label();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.panel3 = new Panel();
			this.label7 = new Label();
			this.label6 = new Label();
			this.btnOpenSavePath = new Label();
			this.panel4 = new Panel();
			this.panel5 = new Panel();
			this.btnSelfAdaption = new Label();
			this.btnVideoDefault = new Label();
			this.lblBrightness = new Label();
			this.lblContrast = new Label();
			this.m_BrightnessVal = new NumericUpDown();
			this.btnZoomOriginal = new Label();
			this.m_ContrastVal = new NumericUpDown();
			this.btnRightRotate = new Label();
			this.lblExposure = new Label();
			this.btnZoomIn = new Label();
			this.m_SaturationVal = new NumericUpDown();
			this.btnLeftRotate = new Label();
			this.btnZoomOut = new Label();
			this.btnDisplay4_3 = new Label();
			this.label5 = new Label();
			this.toolTip = new ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.axDoccameraOcx).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			((ISupportInitialize)this.m_BrightnessVal).BeginInit();
			((ISupportInitialize)this.m_ContrastVal).BeginInit();
			((ISupportInitialize)this.m_SaturationVal).BeginInit();
			this.SuspendLayout();
			// tableLayoutPanel1
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tableLayoutPanel1.Controls.Add(this.listViewImages, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.label5, 2, 3);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			this.tableLayoutPanel1.Size = new Size(1134, 607);
			this.tableLayoutPanel1.TabIndex = 0;
			this.tableLayoutPanel1.Paint += this.tableLayoutPanel1_Paint;
			// listViewImages
			this.listViewImages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewImages.BackColor = SystemColors.Control;
			this.listViewImages.BorderStyle = BorderStyle.None;
			this.listViewImages.Location = new Point(0, 50);
			this.listViewImages.Margin = new Padding(0);
			this.listViewImages.Name = "listViewImages";
			this.tableLayoutPanel1.SetRowSpan(this.listViewImages, 3);
			this.listViewImages.Size = new Size(180, 557);
			this.listViewImages.TabIndex = 1;
			this.listViewImages.UseCompatibleStateImageBehavior = false;
			this.listViewImages.MouseClick += this.listViewImages_MouseClick;
			// panel1
			this.panel1.BackColor = SystemColors.GrayText;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.axDoccameraOcx);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(192, 0);
			this.panel1.Margin = new Padding(0);
			this.panel1.Name = "panel1";
			this.tableLayoutPanel1.SetRowSpan(this.panel1, 2);
			this.panel1.Size = new Size(742, 544);
			this.panel1.TabIndex = 2;
			// axDoccameraOcx
			this.axDoccameraOcx.Dock = DockStyle.Fill;
			this.axDoccameraOcx.Enabled = true;
			this.axDoccameraOcx.Location = new Point(0, 0);
			this.axDoccameraOcx.Margin = new Padding(0);
			this.axDoccameraOcx.Name = "axDoccameraOcx";
			this.axDoccameraOcx.OcxState = (AxHost.State)resources.GetObject("axDoccameraOcx.OcxState");
			this.axDoccameraOcx.Size = new Size(740, 542);
			this.axDoccameraOcx.TabIndex = 0;
			// panel2
			this.panel2.Controls.Add(this.btnShot);
			this.panel2.Controls.Add(this.btnLinPai);
			this.panel2.Controls.Add(this.btnPrint);
			this.panel2.Controls.Add(this.btnOcr);
			this.panel2.Controls.Add(this.btnParaSet);
			this.panel2.Controls.Add(this.comboBoxSizeFormat);
			this.panel2.Controls.Add(this.comboBoxImageColor);
			this.panel2.Controls.Add(this.comboBoxImageType);
			this.panel2.Controls.Add(this.comboBoxDocType);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = DockStyle.Fill;
			this.panel2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.panel2.Location = new Point(936, 0);
			this.panel2.Margin = new Padding(2, 0, 0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new Padding(1);
			this.tableLayoutPanel1.SetRowSpan(this.panel2, 4);
			this.panel2.Size = new Size(198, 607);
			this.panel2.TabIndex = 3;
			// btnShot
			this.btnShot.Image = Properties.Resources.JYScannerMenu_1;
			this.btnShot.Location = new Point(32, 458);
			this.btnShot.Margin = new Padding(2);
			this.btnShot.Name = "btnShot";
			this.btnShot.Size = new Size(130, 109);
			this.btnShot.TabIndex = 0;
			this.btnShot.Text = "扫描";
			this.btnShot.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnShot.UseVisualStyleBackColor = true;
			this.btnShot.Click += this.btnShot_Click;
			this.btnShot.MouseEnter += this.btnShot_MouseEnter;
			this.btnShot.MouseLeave += this.btnShot_MouseLeave;
			// btnLinPai
			this.btnLinPai.Image = Properties.Resources.JYScannerMenu_4;
			this.btnLinPai.Location = new Point(32, 298);
			this.btnLinPai.Margin = new Padding(2);
			this.btnLinPai.Name = "btnLinPai";
			this.btnLinPai.Size = new Size(130, 34);
			this.btnLinPai.TabIndex = 16;
			this.btnLinPai.Text = "  连  拍";
			this.btnLinPai.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnLinPai.UseVisualStyleBackColor = true;
			this.btnLinPai.Visible = false;
			this.btnLinPai.Click += this.btnLinPai_Click;
			this.btnLinPai.MouseEnter += this.btnLinPai_MouseEnter;
			this.btnLinPai.MouseLeave += this.btnLinPai_MouseLeave;
			// btnPrint
			this.btnPrint.Image = Properties.Resources.JYScannerMenu_3;
			this.btnPrint.Location = new Point(32, 400);
			this.btnPrint.Margin = new Padding(2);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(130, 34);
			this.btnPrint.TabIndex = 15;
			this.btnPrint.Text = "  复  印";
			this.btnPrint.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += this.btnPrint_Click;
			this.btnPrint.MouseEnter += this.btnPrint_MouseEnter;
			this.btnPrint.MouseLeave += this.btnPrint_MouseLeave;
			// btnOcr
			this.btnOcr.Image = Properties.Resources.JYScannerMenu_2;
			this.btnOcr.Location = new Point(32, 348);
			this.btnOcr.Margin = new Padding(2);
			this.btnOcr.Name = "btnOcr";
			this.btnOcr.Size = new Size(130, 34);
			this.btnOcr.TabIndex = 14;
			this.btnOcr.Text = "文字识别";
			this.btnOcr.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnOcr.UseVisualStyleBackColor = true;
			this.btnOcr.Click += this.btnOcr_Click;
			this.btnOcr.MouseEnter += this.btnOcr_MouseEnter;
			this.btnOcr.MouseLeave += this.btnOcr_MouseLeave;
			// btnParaSet
			this.btnParaSet.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnParaSet.Image = Properties.Resources.JYScannerMenu_5;
			this.btnParaSet.Location = new Point(70, 188);
			this.btnParaSet.Margin = new Padding(2);
			this.btnParaSet.Name = "btnParaSet";
			this.btnParaSet.Size = new Size(112, 31);
			this.btnParaSet.TabIndex = 13;
			this.btnParaSet.Text = " 参数设置";
			this.btnParaSet.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnParaSet.UseVisualStyleBackColor = true;
			this.btnParaSet.Click += this.btnParaSet_Click;
			this.btnParaSet.MouseEnter += this.btnParaSet_MouseEnter;
			this.btnParaSet.MouseLeave += this.btnParaSet_MouseLeave;
			// comboBoxSizeFormat
			this.comboBoxSizeFormat.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.comboBoxSizeFormat.FormattingEnabled = true;
			this.comboBoxSizeFormat.ItemHeight = 20;
			this.comboBoxSizeFormat.Location = new Point(92, 142);
			this.comboBoxSizeFormat.Margin = new Padding(2);
			this.comboBoxSizeFormat.Name = "comboBoxSizeFormat";
			this.comboBoxSizeFormat.Size = new Size(90, 28);
			this.comboBoxSizeFormat.TabIndex = 8;
			this.comboBoxSizeFormat.SelectedIndexChanged += this.comboBoxSizeFormat_SelectedIndexChanged;
			// comboBoxImageColor
			this.comboBoxImageColor.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.comboBoxImageColor.FormattingEnabled = true;
			this.comboBoxImageColor.Location = new Point(92, 104);
			this.comboBoxImageColor.Margin = new Padding(2);
			this.comboBoxImageColor.Name = "comboBoxImageColor";
			this.comboBoxImageColor.Size = new Size(90, 28);
			this.comboBoxImageColor.TabIndex = 7;
			this.comboBoxImageColor.SelectedIndexChanged += this.comboBoxImageColor_SelectedIndexChanged;
			// comboBoxImageType
			this.comboBoxImageType.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.comboBoxImageType.FormattingEnabled = true;
			this.comboBoxImageType.Location = new Point(92, 64);
			this.comboBoxImageType.Margin = new Padding(2);
			this.comboBoxImageType.Name = "comboBoxImageType";
			this.comboBoxImageType.Size = new Size(90, 28);
			this.comboBoxImageType.TabIndex = 6;
			this.comboBoxImageType.SelectedIndexChanged += this.comboBoxImageType_SelectedIndexChanged;
			// comboBoxDocType
			this.comboBoxDocType.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.comboBoxDocType.FormattingEnabled = true;
			this.comboBoxDocType.Location = new Point(92, 22);
			this.comboBoxDocType.Margin = new Padding(2);
			this.comboBoxDocType.Name = "comboBoxDocType";
			this.comboBoxDocType.Size = new Size(90, 28);
			this.comboBoxDocType.TabIndex = 5;
			this.comboBoxDocType.SelectedIndexChanged += this.comboBoxDocType_SelectedIndexChanged;
			// label4
			this.label4.AutoSize = true;
			this.label4.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label4.Location = new Point(15, 146);
			this.label4.Margin = new Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(69, 20);
			this.label4.TabIndex = 4;
			this.label4.Text = "扫描幅面";
			// label3
			this.label3.AutoSize = true;
			this.label3.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label3.Location = new Point(15, 108);
			this.label3.Margin = new Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new Size(69, 20);
			this.label3.TabIndex = 3;
			this.label3.Text = "图像颜色";
			// label2
			this.label2.AutoSize = true;
			this.label2.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label2.Location = new Point(15, 68);
			this.label2.Margin = new Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(69, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "图像格式";
			// label1
			this.label1.AutoSize = true;
			this.label1.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label1.Location = new Point(15, 26);
			this.label1.Margin = new Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(69, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "文档类型";
			// panel3
			this.panel3.Controls.Add(this.label7);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.btnOpenSavePath);
			this.panel3.Dock = DockStyle.Fill;
			this.panel3.Location = new Point(0, 0);
			this.panel3.Margin = new Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(180, 50);
			this.panel3.TabIndex = 4;
			// label7
			this.label7.BackColor = SystemColors.ControlDark;
			this.label7.Location = new Point(7, 40);
			this.label7.Name = "label7";
			this.label7.Size = new Size(175, 2);
			this.label7.TabIndex = 6;
			this.label7.Text = "label7";
			// label6
			this.label6.AutoSize = true;
			this.label6.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label6.Location = new Point(11, 14);
			this.label6.Margin = new Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new Size(69, 20);
			this.label6.TabIndex = 1;
			this.label6.Text = "文件列表";
			// btnOpenSavePath
			this.btnOpenSavePath.Image = Properties.Resources.JYScanManage_1;
			this.btnOpenSavePath.Location = new Point(138, 14);
			this.btnOpenSavePath.Margin = new Padding(2, 0, 2, 0);
			this.btnOpenSavePath.Name = "btnOpenSavePath";
			this.btnOpenSavePath.Size = new Size(20, 20);
			this.btnOpenSavePath.TabIndex = 0;
			this.btnOpenSavePath.Click += this.btnOpenSavePath_Click;
			this.btnOpenSavePath.MouseEnter += this.btnOpenSavePath_MouseEnter;
			this.btnOpenSavePath.MouseLeave += this.btnOpenSavePath_MouseLeave;
			// panel4
			this.panel4.BackColor = Color.FromArgb(224, 236, 248);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.btnDisplay4_3);
			this.panel4.Dock = DockStyle.Fill;
			this.panel4.Location = new Point(192, 544);
			this.panel4.Margin = new Padding(0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(742, 37);
			this.panel4.TabIndex = 5;
			this.panel4.Paint += this.panel4_Paint;
			// panel5
			this.panel5.AutoSize = true;
			this.panel5.Controls.Add(this.btnSelfAdaption);
			this.panel5.Controls.Add(this.btnVideoDefault);
			this.panel5.Controls.Add(this.lblBrightness);
			this.panel5.Controls.Add(this.lblContrast);
			this.panel5.Controls.Add(this.m_BrightnessVal);
			this.panel5.Controls.Add(this.btnZoomOriginal);
			this.panel5.Controls.Add(this.m_ContrastVal);
			this.panel5.Controls.Add(this.btnRightRotate);
			this.panel5.Controls.Add(this.lblExposure);
			this.panel5.Controls.Add(this.btnZoomIn);
			this.panel5.Controls.Add(this.m_SaturationVal);
			this.panel5.Controls.Add(this.btnLeftRotate);
			this.panel5.Controls.Add(this.btnZoomOut);
			this.panel5.Location = new Point(161, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(509, 37);
			this.panel5.TabIndex = 14;
			// btnSelfAdaption
			this.btnSelfAdaption.Image = Properties.Resources.JYScannerTool_10;
			this.btnSelfAdaption.Location = new Point(433, 8);
			this.btnSelfAdaption.Margin = new Padding(2, 0, 2, 0);
			this.btnSelfAdaption.Name = "btnSelfAdaption";
			this.btnSelfAdaption.Size = new Size(20, 20);
			this.btnSelfAdaption.TabIndex = 10;
			this.btnSelfAdaption.Click += this.btnSelfAdaption_Click;
			this.btnSelfAdaption.MouseEnter += this.btnSelfAdaption_MouseEnter;
			this.btnSelfAdaption.MouseLeave += this.btnSelfAdaption_MouseLeave;
			// btnVideoDefault
			this.btnVideoDefault.Font = new Font("宋体", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnVideoDefault.Image = Properties.Resources.JYScannerTool_11;
			this.btnVideoDefault.Location = new Point(240, 9);
			this.btnVideoDefault.Margin = new Padding(2, 0, 2, 0);
			this.btnVideoDefault.Name = "btnVideoDefault";
			this.btnVideoDefault.Size = new Size(36, 20);
			this.btnVideoDefault.TabIndex = 13;
			this.btnVideoDefault.Click += this.btnVideoDefault_Click;
			this.btnVideoDefault.MouseEnter += this.btnVideoDefault_MouseEnter;
			this.btnVideoDefault.MouseLeave += this.btnVideoDefault_MouseLeave;
			// lblBrightness
			this.lblBrightness.Image = Properties.Resources.JYScannerTool_1;
			this.lblBrightness.Location = new Point(13, 9);
			this.lblBrightness.Margin = new Padding(2, 0, 2, 0);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new Size(20, 20);
			this.lblBrightness.TabIndex = 1;
			this.lblBrightness.MouseEnter += this.lblBrightness_MouseEnter;
			this.lblBrightness.MouseLeave += this.lblBrightness_MouseLeave;
			// lblContrast
			this.lblContrast.Image = Properties.Resources.JYScannerTool_2;
			this.lblContrast.Location = new Point(83, 8);
			this.lblContrast.Margin = new Padding(2, 0, 2, 0);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new Size(20, 20);
			this.lblContrast.TabIndex = 5;
			this.lblContrast.MouseEnter += this.lblContrast_MouseEnter;
			this.lblContrast.MouseLeave += this.lblContrast_MouseLeave;
			// m_BrightnessVal
			this.m_BrightnessVal.BackColor = Color.White;
			this.m_BrightnessVal.ForeColor = SystemColors.WindowFrame;
			this.m_BrightnessVal.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.m_BrightnessVal.Location = new Point(37, 8);
			this.m_BrightnessVal.Margin = new Padding(2);
			this.m_BrightnessVal.Name = "m_BrightnessVal";
			this.m_BrightnessVal.Size = new Size(34, 21);
			this.m_BrightnessVal.TabIndex = 0;
			this.m_BrightnessVal.Value = new decimal(new int[] { 50, 0, 0, 0 });
			this.m_BrightnessVal.ValueChanged += this.m_BrightnessVal_ValueChanged;
			// btnZoomOriginal
			this.btnZoomOriginal.Image = Properties.Resources.JYScannerTool_8;
			this.btnZoomOriginal.Location = new Point(469, 8);
			this.btnZoomOriginal.Margin = new Padding(2, 0, 2, 0);
			this.btnZoomOriginal.Name = "btnZoomOriginal";
			this.btnZoomOriginal.Size = new Size(27, 20);
			this.btnZoomOriginal.TabIndex = 8;
			this.btnZoomOriginal.Click += this.btnZoomOriginal_Click;
			this.btnZoomOriginal.MouseEnter += this.btnZoomOriginal_MouseEnter;
			this.btnZoomOriginal.MouseLeave += this.btnZoomOriginal_MouseLeave;
			// m_ContrastVal
			this.m_ContrastVal.BackColor = Color.White;
			this.m_ContrastVal.ForeColor = SystemColors.WindowFrame;
			this.m_ContrastVal.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.m_ContrastVal.Location = new Point(109, 8);
			this.m_ContrastVal.Margin = new Padding(2);
			this.m_ContrastVal.Name = "m_ContrastVal";
			this.m_ContrastVal.Size = new Size(33, 21);
			this.m_ContrastVal.TabIndex = 4;
			this.m_ContrastVal.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.m_ContrastVal.ValueChanged += this.m_ContrastVal_ValueChanged;
			// btnRightRotate
			this.btnRightRotate.Image = Properties.Resources.JYScannerTool_5;
			this.btnRightRotate.Location = new Point(325, 8);
			this.btnRightRotate.Margin = new Padding(2, 0, 2, 0);
			this.btnRightRotate.Name = "btnRightRotate";
			this.btnRightRotate.Size = new Size(20, 20);
			this.btnRightRotate.TabIndex = 12;
			this.btnRightRotate.Click += this.btnRightRotate_Click;
			this.btnRightRotate.MouseEnter += this.btnRightRotate_MouseEnter;
			this.btnRightRotate.MouseLeave += this.btnRightRotate_MouseLeave;
			// lblExposure
			this.lblExposure.Image = Properties.Resources.JYScannerTool_3;
			this.lblExposure.Location = new Point(163, 8);
			this.lblExposure.Margin = new Padding(2, 0, 2, 0);
			this.lblExposure.Name = "lblExposure";
			this.lblExposure.Size = new Size(20, 20);
			this.lblExposure.TabIndex = 3;
			this.lblExposure.MouseEnter += this.lblExposure_MouseEnter;
			this.lblExposure.MouseLeave += this.lblExposure_MouseLeave;
			// btnZoomIn
			this.btnZoomIn.Image = Properties.Resources.JYScannerTool_6;
			this.btnZoomIn.Location = new Point(361, 8);
			this.btnZoomIn.Margin = new Padding(2, 0, 2, 0);
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Size = new Size(20, 20);
			this.btnZoomIn.TabIndex = 6;
			this.btnZoomIn.Click += this.btnZoomIn_Click;
			this.btnZoomIn.MouseEnter += this.btnZoomIn_MouseEnter;
			this.btnZoomIn.MouseLeave += this.btnZoomIn_MouseLeave;
			// m_SaturationVal
			this.m_SaturationVal.BackColor = Color.White;
			this.m_SaturationVal.ForeColor = SystemColors.WindowFrame;
			this.m_SaturationVal.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.m_SaturationVal.Location = new Point(193, 9);
			this.m_SaturationVal.Margin = new Padding(2);
			this.m_SaturationVal.Name = "m_SaturationVal";
			this.m_SaturationVal.Size = new Size(32, 21);
			this.m_SaturationVal.TabIndex = 2;
			this.m_SaturationVal.Value = new decimal(new int[] { 70, 0, 0, 0 });
			this.m_SaturationVal.ValueChanged += this.m_SaturationVal_ValueChanged;
			// btnLeftRotate
			this.btnLeftRotate.Image = Properties.Resources.JYScannerTool_4;
			this.btnLeftRotate.Location = new Point(289, 8);
			this.btnLeftRotate.Margin = new Padding(2, 0, 2, 0);
			this.btnLeftRotate.Name = "btnLeftRotate";
			this.btnLeftRotate.Size = new Size(20, 20);
			this.btnLeftRotate.TabIndex = 11;
			this.btnLeftRotate.Click += this.btnLeftRotate_Click;
			this.btnLeftRotate.MouseEnter += this.btnLeftRotate_MouseEnter;
			this.btnLeftRotate.MouseLeave += this.btnLeftRotate_MouseLeave;
			// btnZoomOut
			this.btnZoomOut.Image = Properties.Resources.JYScannerTool_7;
			this.btnZoomOut.Location = new Point(397, 8);
			this.btnZoomOut.Margin = new Padding(2, 0, 2, 0);
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new Size(20, 20);
			this.btnZoomOut.TabIndex = 7;
			this.btnZoomOut.Click += this.btnZoomOut_Click;
			this.btnZoomOut.MouseEnter += this.btnZoomOut_MouseEnter;
			this.btnZoomOut.MouseLeave += this.btnZoomOut_MouseLeave;
			// btnDisplay4_3
			this.btnDisplay4_3.Image = Properties.Resources.JYScannerTool_9;
			this.btnDisplay4_3.Location = new Point(711, 9);
			this.btnDisplay4_3.Margin = new Padding(2, 0, 2, 0);
			this.btnDisplay4_3.Name = "btnDisplay4_3";
			this.btnDisplay4_3.Size = new Size(20, 20);
			this.btnDisplay4_3.TabIndex = 9;
			this.btnDisplay4_3.Visible = false;
			this.btnDisplay4_3.Click += this.btnDisplay4_3_Click;
			this.btnDisplay4_3.MouseEnter += this.btnDisplay4_3_MouseEnter;
			this.btnDisplay4_3.MouseLeave += this.btnDisplay4_3_MouseLeave;
			// label5
			this.label5.AutoSize = true;
			this.label5.BackColor = Color.FromArgb(139, 192, 235);
			this.label5.Dock = DockStyle.Fill;
			this.label5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label5.Location = new Point(192, 581);
			this.label5.Margin = new Padding(0);
			this.label5.Name = "label5";
			this.label5.Size = new Size(742, 26);
			this.label5.TabIndex = 6;
			this.label5.Text = "示例公司©版权所有";
			this.label5.TextAlign = ContentAlignment.MiddleCenter;
			// ImageCaptureDialog
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1134, 607);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Cursor = Cursors.Default;
			this.DoubleBuffered = true;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Margin = new Padding(2);
			this.MinimumSize = new Size(1046, 566);
			this.Name = "ImageCaptureDialog";
			this.Text = "文档扫描";
			this.WindowState = FormWindowState.Maximized;
			this.Shown += this.ImageCaptureDialog_Shown;
			this.ResizeEnd += this.ImageCaptureDialog_ResizeEnd;
			this.Resize += this.ImageCaptureDialog_Resize;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)this.axDoccameraOcx).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			((ISupportInitialize)this.m_BrightnessVal).EndInit();
			((ISupportInitialize)this.m_ContrastVal).EndInit();
			((ISupportInitialize)this.m_SaturationVal).EndInit();
			this.ResumeLayout(false);
		}
	}
}

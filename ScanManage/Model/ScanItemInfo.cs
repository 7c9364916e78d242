/*
 * Holds the metadata of one scanned file, from path, size and resolution to the user's level, tag
 * and remark, with Width and Height parsed from the resolution text on each read. save hands the
 * object to ScanItemInfoConst.Instance.UpdateScanItemInfo and turns any exception into a false
 * result. ListViewImageSize holds shared thumbnail dimensions of 120 by 90.
 */
using System;
using ScanManage.Utils;
using System.Windows.Forms;

namespace ScanManage.Model
{
    /// <summary>
    /// These are static fields, not constants, so a change at runtime applies to every reader.
    /// </summary>
    public static class ListViewImageSize
    {
        public static int Width = 120;
        public static int Height = 90;
    }

    public class ScanItemInfo
    {
        private string fullPath;//文件全路径
        private string name;//文件名
        private DateTime createDate;//创建日期
        private int fileSize;//文件大小
        private string resolution; //分辨率
        /// <summary>
        /// 宽度
        /// </summary>
        private int width;
        /// <summary>
        /// 高度
        /// </summary>
        private int height;
        private int level;//标记等级
        private string tag;//标签
        private string remark;//备注

        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public string Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public int Width
        {
            get
            {
                // Takes the text before the last x, so "1920x1080" gives 1920; resolution must be
                // non-null and contain an x, and text that does not parse gives 0.
                int index = resolution.LastIndexOf("x");
                int.TryParse(resolution.Substring(0, index), out width);
                return width;
            }
        }

        public int Height
        {
            get
            {
                int index = resolution.LastIndexOf("x");
                // Takes the text after the last x, so "1920x1080" gives 1080; with no x the index
                // is -1, and the whole string is parsed.
                int.TryParse(resolution.Substring(index + 1), out height);
                return height;
            }
        }

        //级别
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        //标签
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        //备注
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public bool save()
        {
            try
            {
                ScanItemInfoConst.Instance.UpdateScanItemInfo(this);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

/*
 * Plain data holder pairing an image path with its recognized text, a file path and an operate
 * time; each property reads and writes its backing field directly, with no validation and no
 * defaults beyond null and DateTime's default.
 */
using System;

namespace ScanManage.Model
{
    /**
     * OCR识别内容类
     */
    public class OcrContent
    {
        private String imagePath;
        private String content;
        private String filePath;
        private DateTime operateTime;

        public String ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }

        public String Content
        {
            get { return content; }
            set { content = value; }
        }

        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public DateTime OperateTime
        {
            get { return operateTime; }
            set { operateTime = value; }
        }

    }
}

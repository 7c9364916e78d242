/*
 * Holds one image operation setting: its kind from the nested enumeration, a parameter kept as
 * text, an on/off flag and a separate pixel-size text, all as plain read-write state with no
 * checks.
 */
namespace ScanManage.Model
{
    /// <summary>
    /// 图片操作类型
    /// </summary>
    public class ImageOperateType
    {
        private OperateType optType;
        
        private string paramValue;

        private bool enabled;

        /// <summary>
        /// The constructor does not set this field, so it stays null until PixSize is assigned.
        /// </summary>
        private string pixsize;
        public string PixSize
        {
            get { return pixsize; }
            set { pixsize = value; }
        }

        /// <summary>
        /// Stores the three arguments unchanged, so a null or empty parameter text is kept as is.
        /// </summary>
        public ImageOperateType(OperateType optType, string paramValue, bool enabled)
        {
            this.optType = optType;
            this.paramValue = paramValue;
            this.enabled = enabled;
        }

        public OperateType OptType
        {
            get { return optType; }
            set { optType = value; }
        }

        public string ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// 图片操作类型
        /// </summary>
        public enum OperateType
        {
            /// <summary>
            /// Members take default values counting up from zero in declaration order, so
            /// reordering them changes their numeric values.
            /// </summary>
            LeftRotate,
            RightRotate,
            Bright,
            Contrast,
            Saturation,
            DelBlackSide,
            Correct,
            Clip,
            FlipH,
            FlipV,
            Gray,
            Binaryzation,
            Invert,
            Relief,
            Sharpen,
            PictureType,
            ColorType,
            ImgSizeType
        }
    }
}

using System.Windows.Forms;

namespace DrawForm
{
    /// <summary>
    /// The edit box of the text tool: a borderless rich text box that lies over the picture
    /// while the text is typed.
    /// </summary>
    public class DrawRichTextBox : RichTextBox
    {
    }
}

namespace DrawCommon
{
}

/*
 * Hosts four drawing canvases in a grid and shows one, two or four of them at a time, with a
 * toolbar below that sets the tools they share. All four canvases are built around the same
 * `DrawToolInfo`. The toolbar handlers write the chosen tool, colour, font and line width into it,
 * and the canvases read them from there. Clear, zoom and open-image act only on the canvas whose
 * index is `CurrentNo`. The control registers itself with `DrawToolInfo` as an observer, and its
 * `update` callback repaints the other canvases or pulls the current canvas's zoom back into the
 * slider and label. Changing the page count only stores the number and invalidates; the grid
 * itself is rebuilt inside the Paint handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrawPanel;
using ScanManage.Model;
using ScanManage.Draw;
using DrawCommon;

namespace ScanManage
{
    public partial class ComparePanel : UserControl, IObserver
    {
        /// <summary>
        /// Holds the layout mode, and only the values 1, 2 and 4 have a branch in
        /// `ComparePanel_Paint`; any other value leaves the grid empty after it is cleared.
        /// </summary>
        private int _pageCount;//当前页数 1页 or 2页 or 4页
        /// <summary>
        /// Always holds exactly four canvases, indexed 0 to 3. `_drawToolInfo.CurrentNo` is used
        /// directly as an index here, so it must stay within 0 to 3.
        /// </summary>
        private DrawPanel.DrawPanel[] _drawPanels;
        /// <summary>
        /// Shared tool state: every canvas gets the same instance, and this control observes it, so
        /// a setting chosen on the toolbar applies to whichever canvas is drawn on.
        /// </summary>
        private DrawToolInfo _drawToolInfo;
        public ComparePanel()
        {
            // Starts in single-canvas mode, so the first paint shows only the canvas at
            // `CurrentNo`.
            _pageCount = 1;
            _drawPanels = new DrawPanel.DrawPanel[4];
            // Must exist before `InitLineWidthContextMenuStrip` runs below, because that method
            // reads `LineWidth` to decide which menu entry starts checked.
            _drawToolInfo = new DrawToolInfo();
            InitializeComponent();
            Disposed += ComparePanel_Disposed;

            // The canvases are numbered 1 to 4 while the array slots are 0 to 3. All four receive
            // a reference to the same tool-state field.
            _drawPanels[0] = new DrawPanel.DrawPanel(1,ref _drawToolInfo);
            _drawPanels[1] = new DrawPanel.DrawPanel(2,ref _drawToolInfo);
            _drawPanels[2] = new DrawPanel.DrawPanel(3,ref _drawToolInfo);
            _drawPanels[3] = new DrawPanel.DrawPanel(4,ref _drawToolInfo);
            // Subscribes this control to changes, which arrive later through `update(ModelType)`.
            _drawToolInfo.Attach(this);
            _drawPanels[0].BorderStyle = BorderStyle.FixedSingle;
            _drawPanels[1].BorderStyle = BorderStyle.FixedSingle;
            _drawPanels[2].BorderStyle = BorderStyle.FixedSingle;
            _drawPanels[3].BorderStyle = BorderStyle.FixedSingle;
            // With Fill docking, each canvas takes the size of the grid cell or cell span it is
            // placed in by `ComparePanel_Paint`.
            _drawPanels[0].Dock = DockStyle.Fill;
            _drawPanels[1].Dock = DockStyle.Fill;
            _drawPanels[2].Dock = DockStyle.Fill;
            _drawPanels[3].Dock = DockStyle.Fill;
            // Builds the 1 to 20 line-width popup before any click on `btnLineWidth` can try to
            // show it.
            InitLineWidthContextMenuStrip();
            
            // Hover hints for the toolbar; `btnSelect` resets to the plain SELECT tool, so its
            // hint reads as cancel.
            toolTip.SetToolTip(btnSelect, "取消");
            toolTip.SetToolTip(btnSelectShape, "选择");
            toolTip.SetToolTip(btnCurve, "画笔");
            toolTip.SetToolTip(btnLine, "直线");
            toolTip.SetToolTip(btnRect, "矩形");
            toolTip.SetToolTip(btnEllipse, "椭圆形");
            toolTip.SetToolTip(btnTriangle, "三角形");
            toolTip.SetToolTip(btnDelete, "删除");
            toolTip.SetToolTip(btnText, "文字");
            toolTip.SetToolTip(btnEraser, "橡皮擦");
            toolTip.SetToolTip(btnLineWidth, "线宽");
            toolTip.SetToolTip(lblColor, "颜色");
            toolTip.SetToolTip(lblFont, "字体");
            toolTip.SetToolTip(btnZoomout, "缩小");
            toolTip.SetToolTip(btnZoomin, "放大");
            toolTip.SetToolTip(btnOne, "一栏");
            toolTip.SetToolTip(btnTwo, "两栏");
            toolTip.SetToolTip(btnFour, "四栏");
        }

        private void ComparePanel_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the canvas grid on every paint: it removes all canvases, adds back the ones for
        /// the current page count with their row and column spans, and then syncs the zoom display
        /// to the current canvas. This is how `btnOne`, `btnTwo` and `btnFour` take effect, since
        /// they only change `_pageCount` and invalidate.
        /// </summary>
        private void ComparePanel_Paint(object sender, PaintEventArgs e)
        {
            int curr = _drawToolInfo.CurrentNo;
            // Clearing first means canvases from the previous mode do not stay in cells the new
            // mode does not use.
            tableLayoutPanel.Controls.Clear();
            if (_pageCount == 1)
            {
                // One page: the current canvas spans both columns and both rows, so it fills the
                // whole 2×2 grid.
                _drawPanels[curr].Size = new Size(tableLayoutPanel.Width,tableLayoutPanel.Height);
                tableLayoutPanel.Controls.Add(_drawPanels[curr],0,0);
                tableLayoutPanel.SetColumnSpan(_drawPanels[curr],2);
                tableLayoutPanel.SetRowSpan(_drawPanels[curr], 2);
            }
            else if (_pageCount == 2)
            {
                // Two pages: canvases are paired as 0 with 1 and 2 with 3, and the pair holding
                // the current canvas is shown. For example, with `CurrentNo` 3, canvases 2 and 3
                // appear side by side; with `CurrentNo` 0 or 1, canvases 0 and 1 appear.
                if (curr == 2 || curr == 3)//当前 第三 第四
                {
                    // Each canvas in the pair takes one column and spans both rows, so it gets
                    // half the width and the full height.
                    _drawPanels[2].Size = new Size(tableLayoutPanel.Width/2,tableLayoutPanel.Height);
                    _drawPanels[3].Size = new Size(tableLayoutPanel.Width/2,tableLayoutPanel.Height);
                    tableLayoutPanel.Controls.Add(_drawPanels[2],0,0);
                    tableLayoutPanel.SetRowSpan(_drawPanels[2],2);
                    tableLayoutPanel.SetColumnSpan(_drawPanels[2],1);
                    tableLayoutPanel.Controls.Add(_drawPanels[3],1,0);
                    tableLayoutPanel.SetRowSpan(_drawPanels[3], 2);
                    tableLayoutPanel.SetColumnSpan(_drawPanels[3], 1);
                }
                else
                {
                    _drawPanels[0].Size = new Size(tableLayoutPanel.Width/2,tableLayoutPanel.Height);
                    _drawPanels[1].Size = new Size(tableLayoutPanel.Width/2,tableLayoutPanel.Height);
                    tableLayoutPanel.Controls.Add(_drawPanels[0],0,0);
                    tableLayoutPanel.SetRowSpan(_drawPanels[0], 2);
                    tableLayoutPanel.SetColumnSpan(_drawPanels[0], 1);
                    tableLayoutPanel.Controls.Add(_drawPanels[1],1,0);
                    tableLayoutPanel.SetRowSpan(_drawPanels[1], 2);
                    tableLayoutPanel.SetColumnSpan(_drawPanels[1], 1);
                }
            }
            else if (_pageCount == 4)
            {
                // Four pages: all canvases share one quarter size, for example 547×187 for a
                // 1095×374 grid, using integer halves.
                Size size = new Size(tableLayoutPanel.Width/2,tableLayoutPanel.Height/2);
                _drawPanels[0].Size = size;
                _drawPanels[1].Size = size;
                _drawPanels[2].Size = size;
                _drawPanels[3].Size = size;
                // Spans are reset to 1 explicitly, because a canvas may still carry a span of 2
                // from an earlier one- or two-page layout.
                tableLayoutPanel.Controls.Add(_drawPanels[0], 0, 0);
                tableLayoutPanel.SetRowSpan(_drawPanels[0], 1);
                tableLayoutPanel.SetColumnSpan(_drawPanels[0], 1);
                tableLayoutPanel.Controls.Add(_drawPanels[1],1,0);
                tableLayoutPanel.SetRowSpan(_drawPanels[1], 1);
                tableLayoutPanel.SetColumnSpan(_drawPanels[1], 1);
                tableLayoutPanel.Controls.Add(_drawPanels[2],0,1);
                tableLayoutPanel.SetRowSpan(_drawPanels[2], 1);
                tableLayoutPanel.SetColumnSpan(_drawPanels[2], 1);
                tableLayoutPanel.Controls.Add(_drawPanels[3],1,1);
                tableLayoutPanel.SetRowSpan(_drawPanels[3], 1);
                tableLayoutPanel.SetColumnSpan(_drawPanels[3], 1);
            }
            // Copies the current canvas's zoom into the label and slider, so switching canvases or
            // layouts shows the right percentage.
            lblZoomValue.Text = "" + _drawPanels[curr].ZoomValue + "%";
            // Setting `TrackBar.Value` outside Minimum..Maximum throws, so a canvas's `ZoomValue`
            // has to stay within 10 to 800 here.
            trackBarZoomValue.Value = _drawPanels[curr].ZoomValue;
        }

        private void ComparePanel_ClientSizeChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Each tool handler below follows the same pattern: store the tool in the shared
            // state, then reset every tool icon so that only the chosen one shows its `_d` image.
            // `btnDelete` and `btnLineWidth` are not part of this set because they are not tools.
            _drawToolInfo.SelectTool = SelectShapeType.SELECT;

            // `btnSelect` keeps its highlighted image because SELECT is now the active tool; its
            // MouseLeave handler will not revert it.
            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select_d;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 选择图形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectShape_Click(object sender, EventArgs e)
        {
            // Makes shape selection the active tool; only `btnSelectShape` keeps its highlighted
            // image.
            _drawToolInfo.SelectTool = SelectShapeType.SELECT_SHAPE;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select_d;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 画笔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCurve_Click(object sender, EventArgs e)
        {
            // Freehand pen tool; only `btnCurve` shows its highlighted image afterwards.
            _drawToolInfo.SelectTool = SelectShapeType.CURVE;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen_d;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 线条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLine_Click(object sender, EventArgs e)
        {
            // Straight-line tool; only `btnLine` keeps its highlighted image.
            _drawToolInfo.SelectTool = SelectShapeType.LINE;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line_d;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 矩形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRect_Click(object sender, EventArgs e)
        {
            // Rectangle tool; the reset pattern is the same as for the other tools.
            _drawToolInfo.SelectTool = SelectShapeType.RECT;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect_d;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 椭圆形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEllipse_Click(object sender, EventArgs e)
        {
            // Ellipse tool; the reset pattern is the same as for the other tools.
            _drawToolInfo.SelectTool = SelectShapeType.ELLIPSE;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse_d;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 三角形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTriangle_Click(object sender, EventArgs e)
        {
            // Triangle tool; the reset pattern is the same as for the other tools.
            _drawToolInfo.SelectTool = SelectShapeType.TRIANGLE;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle_d;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnText_Click(object sender, EventArgs e)
        {
            // Text tool; the font chosen through `lblFont` is stored in the same shared state.
            _drawToolInfo.SelectTool = SelectShapeType.TEXT;

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font_d;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser;
        }

        /// <summary>
        /// 橡皮擦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEraser_Click(object sender, EventArgs e)
        {
            // Eraser tool; the reset pattern is the same as for the other tools.
            _drawToolInfo.SelectTool = SelectShapeType.ERASER; 

            btnSelect.Image = global::ScanManage.Properties.Resources.draw_select;
            btnSelectShape.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            btnCurve.Image = global::ScanManage.Properties.Resources.draw_pen;
            btnLine.Image = global::ScanManage.Properties.Resources.draw_line;
            btnRect.Image = global::ScanManage.Properties.Resources.draw_rect;
            btnEllipse.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            btnTriangle.Image = global::ScanManage.Properties.Resources.draw_triangle;
            btnText.Image = global::ScanManage.Properties.Resources.draw_font;
            btnEraser.Image = global::ScanManage.Properties.Resources.draw_eraser_d;
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Clears shapes only on the canvas at `CurrentNo`; the other three canvases keep
            // theirs.
            _drawPanels[this._drawToolInfo.CurrentNo].ClearShapes();
        }

        /// <summary>
        /// 取色板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblColor_Click(object sender, EventArgs e)
        {
            // Opens a modal colour picker. Cancelling leaves both the pen colour and the swatch
            // unchanged.
            ColorDialog cd = new ColorDialog();
            DialogResult dr = cd.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                Color clr = cd.Color;

                // Stores the colour in the shared state for drawing and paints `lblColor` with it,
                // so the swatch always shows the active pen colour.
                this._drawToolInfo.PenColor = clr;
                lblColor.BackColor = clr;
            }
        }

        /// <summary>
        /// Opens a modal font picker; only OK replaces `TextFont` in the shared state, and the
        /// label itself is not changed.
        /// </summary>
        private void lblFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            DialogResult dr=fd.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                Font font = fd.Font;
                _drawToolInfo.TextFont = font;
            }
        }

        /// <summary>
        /// Shows the line-width popup next to the clicked label.
        /// </summary>
        private void btnLineWidth_Click(object sender, EventArgs e)
        {
            Label label = (Label) sender;
            // The toolbar sits in the bottom row of the control, so the popup opens upward and to
            // the right rather than below the bottom edge.
            _lineWidthMenuStrip.DefaultDropDownDirection = ToolStripDropDownDirection.AboveRight;
            // Coordinates are relative to this control, so `panel1.Top` is added to the label's
            // position inside `panel1`. For example, with the label at (422, 4) and `panel1.Top`
            // at 380, the popup is anchored at (452, 384).
            _lineWidthMenuStrip.Show(this, label.Location.X+ 30, panel1.Top + label.Location.Y);
        }

        /// <summary>
        /// Creates one checkable menu entry per width from 1 to 20. Each entry's text is its width,
        /// which `item_Click` parses back into a number.
        /// </summary>
        private void InitLineWidthContextMenuStrip()
        {
            _lineWidthMenuStrip = new ContextMenuStrip();
            for (int i = 1; i <= 20; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(i.ToString());
                // Marks the entry equal to the current `LineWidth`; if that width is outside 1 to
                // 20, no entry starts checked.
                if (i == _drawToolInfo.LineWidth)
                {
                    menuItem.Checked = true;
                }
                menuItem.Click += item_Click;
                _lineWidthMenuStrip.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Applies the width from the clicked entry and keeps exactly one entry checked.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem) sender;
            string value = menuItem.Text;
            menuItem.Checked = true;

            // The entry text is always the number set in `InitLineWidthContextMenuStrip`, so the
            // conversion does not fail on these items.
            int item = Convert.ToInt32(value);
            _drawToolInfo.LineWidth = item;
            // Item index i holds width i + 1, so the loop unchecks every entry except the chosen
            // one. For example, clicking "5" sets width 5, skips index 4 and unchecks any other
            // entry that was checked. The loop assumes the popup holds exactly 20 items.
            for (int i = 0; i < 20; i++)
            {
                ToolStripMenuItem tmpItem = (ToolStripMenuItem) _lineWidthMenuStrip.Items[i];
                if (i + 1 != item && tmpItem.Checked)
                {
                    tmpItem.Checked = false;
                }
            }
            
        }

        /// <summary>
        /// The layout, zoom, delete, line-width and open-image buttons always swap to their hover
        /// image on enter and back on leave, because they keep no selected state.
        /// </summary>
        private void btnOne_MouseEnter(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_one_d;
        }

        private void btnOne_MouseLeave(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_one;
        }

        private void btnTwo_MouseEnter(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_two_d;
        }

        private void btnTwo_MouseLeave(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_two;
        }

        private void btnFour_MouseEnter(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_four_d;
        }

        private void btnFour_MouseLeave(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.draw_panel_four;
        }

        private void btnZoomout_MouseEnter(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT_S;
        }

        private void btnZoomout_MouseLeave(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT;
        }

        private void btnZoomin_MouseEnter(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN_S;
        }

        private void btnZoomin_MouseLeave(object sender, EventArgs e)
        {
            Label item = (Label)sender;
            item.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN;
        }

        /// <summary>
        /// 单页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOne_Click(object sender, EventArgs e)
        {
            // Only records the mode; `Invalidate` triggers `ComparePanel_Paint`, which rebuilds
            // the grid.
            _pageCount = 1;
            Invalidate();
        }

        private void btnTwo_Click(object sender, EventArgs e)
        {
            _pageCount = 2;
            Invalidate();
        }

        private void btnFour_Click(object sender, EventArgs e)
        {
            _pageCount = 4;
            Invalidate();
        }

        /// <summary>
        /// Slider drags are passed to the current canvas and mirrored in the percentage label. The
        /// slider range of 10 to 800 bounds the value.
        /// </summary>
        private void trackBarZoomValue_Scroll(object sender, EventArgs e)
        {
            int value = trackBarZoomValue.Value;

            DoZoomValueChanged(value);
            
            lblZoomValue.Text = "" + value + "%";
        }

        /// <summary>
        /// Steps the zoom down by 10, never below 10. For example, 15 becomes 5 and is then raised
        /// to 10.
        /// </summary>
        private void btnZoomout_Click(object sender, EventArgs e)
        {
            int value = trackBarZoomValue.Value;
            // At the minimum, the value is left as it is but is still written back and sent to the
            // current canvas.
            if (value > trackBarZoomValue.Minimum)
            {
                value -= 10;
                if (value < 10)
                {
                    value = 10;
                }
            }
            // Writing `Value` in code does not raise `Scroll`, so the label and canvas are updated
            // explicitly below.
            trackBarZoomValue.Value = value;
            lblZoomValue.Text = "" + value + "%";

            DoZoomValueChanged(value);
        }

        /// <summary>
        /// The single place where a zoom change reaches a canvas, and it goes only to the one at
        /// `CurrentNo`.
        /// </summary>
        private void DoZoomValueChanged(int zoomValue)
        {
            _drawPanels[_drawToolInfo.CurrentNo].ZoomValue = zoomValue;
        }

        /// <summary>
        /// Steps the zoom up by 10, capped at the slider's Maximum of 800. For example, 795 becomes
        /// 805 and is then cut back to 800.
        /// </summary>
        private void btnZoomin_Click(object sender, EventArgs e)
        {
            int value = trackBarZoomValue.Value;
            if (value < trackBarZoomValue.Maximum)
            {
                value += 10;
                if (value > trackBarZoomValue.Maximum)
                {
                    value = trackBarZoomValue.Maximum;
                }
            }
            trackBarZoomValue.Value = value;
            lblZoomValue.Text = "" + value + "%";

            DoZoomValueChanged(value);
        }

        /// <summary>
        /// Observer callback from the shared tool state. The `ModelType` value selects between
        /// repainting the other canvases and syncing the zoom controls.
        /// </summary>
        public void update(ModelType modelType)
        {
            if (modelType == ModelType.ComparePanel)
            {
                // Repaints every canvas except the current one, which the loop deliberately skips.
                for (int i = 0; i < _drawPanels.Count(); i++)
                {
                    if (i != _drawToolInfo.CurrentNo)
                    {
                        _drawPanels[i].Invalidate();
                    }
                }
            }
            else if (modelType == ModelType.DrawPanel)
            {
                // Pulls the current canvas's zoom into the label and slider. As in the Paint
                // handler, the slider setter requires the value to be within 10 to 800.
                lblZoomValue.Text = "" + _drawPanels[_drawToolInfo.CurrentNo].ZoomValue + "%";
                trackBarZoomValue.Value = _drawPanels[_drawToolInfo.CurrentNo].ZoomValue;
            }

        }

        #region MouseEnter And MouseLeave
        /// <summary>
        /// Tool buttons always highlight on hover. On leave, they revert only if their tool is not
        /// the active one, so the selected tool's icon stays highlighted after the pointer moves
        /// away.
        /// </summary>
        private void btnSelect_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_select_d;
        }

        private void btnSelect_MouseLeave(object sender, EventArgs e)
        {
            // When SELECT is active, the highlighted image set by `btnSelect_Click` is kept.
            if (this._drawToolInfo.SelectTool != SelectShapeType.SELECT)// Cancel
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_select;
            }
        }

        private void btnSelectShape_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_shape_select_d;
        }

        private void btnSelectShape_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.SELECT_SHAPE)// SelectShape
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_shape_select;
            }
        }

        private void btnCurve_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_pen_d;
        }

        private void btnCurve_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.CURVE)// Curve
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_pen;
            }
        }

        private void btnLine_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_line_dg;
        }

        private void btnLine_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.LINE)// Line
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_line;
            }
        }

        private void btnRect_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_rect_d;
        }

        private void btnRect_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.RECT)// Rect
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_rect;
            }
        }

        private void btnEllipse_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_ellipse_d;
        }

        private void btnEllipse_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.ELLIPSE)// Ellipse
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_ellipse;
            }
        }

        private void btnTriangle_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_triangle_d;
        }

        private void btnTriangle_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.TRIANGLE)// Triangle
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_triangle;
            }
        }

        private void btnText_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_font_d;
        }

        private void btnText_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.TEXT)// Text
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_font;
            }
        }

        private void btnEraser_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_eraser_d;
        }

        private void btnEraser_MouseLeave(object sender, EventArgs e)
        {
            if (this._drawToolInfo.SelectTool != SelectShapeType.ERASER)// Eraser
            {
                Label label = (Label)sender;
                label.Image = global::ScanManage.Properties.Resources.draw_eraser;
            }
        }

        /// <summary>
        /// Delete is an action rather than a tool, so its icon reverts on every leave, whatever
        /// tool is active.
        /// </summary>
        private void btnDelete_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_del_d;
        }

        private void btnDelete_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
           label.Image = global::ScanManage.Properties.Resources.draw_del;
        }
        #endregion

        /// <summary>
        /// Line width opens a popup rather than selecting a tool, so its hover image is always
        /// undone on leave.
        /// </summary>
        private void btnLineWidth_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_linewidth_d;
        }

        private void btnLineWidth_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_line_width;
        }

        /// <summary>
        /// Loads a picture chosen by the user into the current canvas.
        /// </summary>
        private void lblOpenImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Limits the dialog to .jpg, .png and .bmp files, with one filter entry per type.
            fileDialog.Filter = "jpg|*.jpg|png|*.png|bmp|*.bmp";
            DialogResult dr = fileDialog.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                string fileName = fileDialog.FileName;
                // The result of `Image.FromFile` is cast to `Bitmap`; it is used only as a source
                // for the copy below.
                Bitmap tmp = (Bitmap)Image.FromFile(fileName);
                int width = tmp.Width;
                int height = tmp.Height;
                // Redraws the file's pixels into a new 32-bit ARGB bitmap of the same size. The
                // canvas therefore gets a bitmap in one fixed pixel format, whatever the file's
                // format was.
                Bitmap img = new Bitmap(width,height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(img);
                g.DrawImage(tmp,new Rectangle(0,0,width,tmp.Height),new Rectangle(0,0,width,height),GraphicsUnit.Pixel);
                // The loaded file image is disposed once copied; `Image.FromFile` keeps the file
                // open until then.
                g.Dispose();
                tmp.Dispose();

                // Hands the copied bitmap to the canvas at `CurrentNo` only; the other canvases
                // keep their content.
                _drawPanels[_drawToolInfo.CurrentNo].InitForImage(img);
            }
        }

        /// <summary>
        /// Hover feedback for the open-image button; the leave handler restores the plain icon
        /// unconditionally.
        /// </summary>
        private void lblOpenImage_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_open_image_d;
        }

        private void lblOpenImage_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.draw_open_image;
        }
    }
}

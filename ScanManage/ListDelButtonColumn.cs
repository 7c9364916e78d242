/*
 * Draws a ListView column's sub-items as 49×23 push buttons centred in each cell, and gives the
 * button under the mouse pointer the hot look. Draw remembers the cell it last drew hot and clears
 * that highlight when another cell is drawn. The column can also block width changes, but that is
 * wired only when Extender is set, so FixedWidth must be set before the column is attached.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ScanManage
{
    //
    // 概述:
    //     管理ListView的按钮列的类
    public class ListDelButtonColumn : ListViewColumn
    {
        /// <summary>
        /// Bounds of the cell last drawn hot, or Rectangle.Empty when no cell is highlighted.
        /// </summary>
        private Rectangle _hot;

        //
        // 构造函数:
        //     初始化ListView中特定列的ScanManage.ListDelButtonColumn实例
        //
        // 参数:
        //   columnIndex:
        //     要修改的列索引
        public ListDelButtonColumn(int columnIndex)
            : base(columnIndex)
        {
            _hot = Rectangle.Empty;
        }

        //
        // 摘要:
        //     获取或设置列是否呈现为固定宽度
        //
        // 返回结果:
        //     返回为固定宽度呈现按钮列则为true；否则为false
        public bool FixedWidth { get; set; }
        //
        // 摘要:
        //     获取或设置是否为空单元格绘制按钮
        //
        // 返回结果:
        //     如果空值单元格也应绘制按钮，则为真
        public bool DrawIfEmpty { get; set; }
        //
        // 摘要:
        //     获取或设置该列的ListViewExtender
        //
        // 返回结果:
        //     ListViewExtender
        public override ListViewExtender Extender
        {
            get
            {
                return base.Extender;
            }
            protected internal set
            {
                base.Extender = value;
                if (FixedWidth)
                {
                    base.Extender.ListView.ColumnWidthChanging += OnColumnWidthChanging;
                }
            }
        }

        //
        // 摘要:
        //     在ListView的列宽度更改时发生
        //
        // 参数:
        //   sender:
        //     触发事件的对象
        //
        //   e:
        //     一些事件数据
        protected virtual void OnColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == ColumnIndex)
            {
                // Cancelling the change and putting back the current width keeps this column at
                // its width while the user drags the divider.
                e.Cancel = true;
                e.NewWidth = ListView.Columns[e.ColumnIndex].Width;
            }
        }

        //
        // 摘要:
        //     持续绘制按钮式的列
        //
        // 参数:
        //   e:
        //     System.Windows.Forms.DrawListViewSubItemEventArgs的实例
        public override void Draw(DrawListViewSubItemEventArgs e)
        {
            // When a different cell is drawn, the old hot cell is invalidated so it repaints with
            // the default look.
            if (_hot != Rectangle.Empty && _hot != e.Bounds)
            {
                ListView.Invalidate(_hot);
                _hot = Rectangle.Empty;
            }
            if (!DrawIfEmpty && string.IsNullOrEmpty(e.SubItem.Text))
            {
                return;
            }
            Point point = e.Item.ListView.PointToClient(Control.MousePosition);
            Rectangle bounds = e.Bounds;
        
            Rectangle bounds1 = default(Rectangle);
            // Centres the fixed-size button: for a 120×30 cell at (200,10), X = 200 + (120-49)/2 =
            // 235 and Y = 10 + (30-23)/2 = 13; a cell narrower than 49 gives a negative offset.
            bounds1.X = bounds.X + (bounds.Width - 49) / 2;
            bounds1.Y = bounds.Y + (bounds.Height -23) / 2;
            bounds1.Width = 49;
            bounds1.Height = 23;

            // A cell is hot only when the pointer, converted to ListView client coordinates, lies
            // over this same item and sub-item.
            if (ListView.GetItemAt(point.X, point.Y) == e.Item && e.Item.GetSubItemAt(point.X, point.Y) == e.SubItem)
            {
                ButtonRenderer.DrawButton(e.Graphics, bounds1, e.SubItem.Text+"",
                    Font, true, System.Windows.Forms.VisualStyles.PushButtonState.Hot);
                _hot = e.Bounds;
            }
            else
            {
                ButtonRenderer.DrawButton(e.Graphics, bounds1, e.SubItem.Text + "",
                    Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Default);
            }
        }
    }
}

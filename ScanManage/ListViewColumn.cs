/*
 * Base for columns whose cells are drawn and clicked through a ListViewExtender: a derived class
 * implements Draw for each sub-item, and MouseClick raises Click with the mouse data, item and
 * sub-item. The column stores only its index; ListView and Font are read through Extender, so both
 * are null until an extender is assigned, and Invalidate does nothing before then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScanManage
{
    //
    // 概述:
    //     派生列的抽象类，为绘制、输入和事件处理定义一个虚拟的接口
    public abstract class ListViewColumn
    {
        //
        // 事件:
        //     Click
        //
        // 类型:
        //     System.EventHandler<ScanManage.ListViewColumnMouseEventArgs>
        public event EventHandler<ListViewColumnMouseEventArgs> Click;

        //
        // 构造函数:
        //     初始化ListView中特定列的ScanManage.ListViewColumn实例
        //
        // 参数:
        //   columnIndex:
        //     要修改的列索引
        //
        // 异常:
        //   System.ArgumentException:
        //     columnIndex 不是非负数.
        protected ListViewColumn(int columnIndex)
        {
            // Only negative indices are rejected here; the index is not checked against the
            // ListView's column count.
            if (columnIndex < 0)
            {
                throw new ArgumentException((string)null, "columnIndex");
            }
            ColumnIndex = columnIndex;
        }

        //
        // 摘要:
        //     获取一些被修改的ScanManage.ListViewExtender
        //
        // 返回结果:
        //     一些被修改的实例
        public virtual ListViewExtender Extender { get; protected internal set; }
        //
        // 摘要:
        //     已修改的列的索引
        //
        // 返回结果:
        //     索引指数
        public int ColumnIndex { get; private set; }

        //
        // 摘要:
        //     已修改的列的字体
        //
        // 返回结果:
        //     字体实例
        public virtual Font Font
        {
            get
            {
                // Gives null while no extender is attached.
                if (Extender != null)
                {
                    return Extender.Font;
                }
                return null;
            }
        }
        //
        // 摘要:
        //     已修改的列的ListView实例
        //
        // 返回结果:
        //     一些list视图列
        public ListView ListView
        {
            get
            {
                if (Extender != null)
                {
                    return Extender.ListView;
                }
                return null;
            }
        }

        //
        // 摘要:
        //     当列被单击时发生
        //
        // 参数:
        //   e:
        //     一些事件数据
        //
        //   item:
        //     包含subItem的ListViewItem
        //
        //   subItem:
        //     被单击的子项
        public virtual void MouseClick(MouseEventArgs e, ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            // Click is raised only when a handler is subscribed, and each call builds new
            // ListViewColumnMouseEventArgs from the mouse data, item and sub-item.
            if (Click != null)
            {
                Click(this, new ListViewColumnMouseEventArgs(e, item, subItem));
            }
        }
        //
        // 摘要:
        //     使子项的矩形区域无效
        //
        // 参数:
        //   item:
        //     项
        //
        //   subItem:
        //     Subitem
        public virtual void Invalidate(ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            if (Extender != null)
            {
                // Only the sub-item's own bounds are repainted, which leads to a fresh Draw for
                // that cell; the item argument is not used.
                Extender.ListView.Invalidate(subItem.Bounds);
            }
        }
        //
        // 摘要:
        //     绘制给定的子项
        //
        // 参数:
        //   e:
        //     绘制子项的事件数据
        public abstract void Draw(DrawListViewSubItemEventArgs e);
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScanManage
{
    /// <summary>
    /// Owner-draws a details ListView and hands the drawing and the mouse clicks of its registered
    /// columns to those columns; the other columns draw as usual.
    /// </summary>
    public class ListViewExtender
    {
        private readonly Dictionary<int, ListViewColumn> columns = new Dictionary<int, ListViewColumn>();

        public ListViewExtender(ListView listView)
        {
            ListView = listView;
            listView.OwnerDraw = true;
            listView.DrawColumnHeader += (sender, e) => e.DrawDefault = true;
            listView.DrawItem += (sender, e) => e.DrawDefault = false;
            listView.DrawSubItem += OnDrawSubItem;
            listView.MouseClick += OnMouseClick;
            listView.MouseMove += (sender, e) => listView.Invalidate();
        }

        public ListView ListView { get; private set; }

        public Font Font
        {
            get { return ListView.Font; }
        }

        public void AddColumn(ListViewColumn column)
        {
            column.Extender = this;
            columns[column.ColumnIndex] = column;
        }

        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ListViewColumn column;
            if (columns.TryGetValue(e.ColumnIndex, out column))
            {
                column.Draw(e);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = ListView.GetItemAt(e.X, e.Y);
            if (item == null)
            {
                return;
            }
            ListViewItem.ListViewSubItem subItem = item.GetSubItemAt(e.X, e.Y);
            if (subItem == null)
            {
                return;
            }
            ListViewColumn column;
            if (columns.TryGetValue(item.SubItems.IndexOf(subItem), out column))
            {
                column.MouseClick(e, item, subItem);
            }
        }
    }

    /// <summary>
    /// A column of buttons, drawn and clicked as ListDelButtonColumn's.
    /// </summary>
    public class ListViewButtonColumn : ListDelButtonColumn
    {
        public ListViewButtonColumn(int columnIndex)
            : base(columnIndex)
        {
        }
    }

    /// <summary>
    /// A click on a column's cell: the mouse event with the clicked item and subitem.
    /// </summary>
    public class ListViewColumnMouseEventArgs : MouseEventArgs
    {
        public ListViewColumnMouseEventArgs(MouseEventArgs e, ListViewItem item, ListViewItem.ListViewSubItem subItem)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; private set; }

        public ListViewItem.ListViewSubItem SubItem { get; private set; }
    }
}

/*
 * Holds a tab's title, icon, type and data string, and gives it value equality so instances
 * compare and hash by content. The string getters turn null into an empty string, so Equals and
 * GetHashCode can call methods on them without null checks.
 */
using System;

using System.Drawing;

namespace ScanManage.Model
{
    public class TabData
    {
        private string title;
        private Image icon;
        private string type;
        private string data;

        public TabData()
        {

        }

        public TabData(string title, Image icon, string type, string data)
        {
            this.title = title;
            this.icon = icon;
            this.type = type;
            this.data = data;
        }
        #region 成员访问器
        public string Title
        {
            // Because null reads back as "", a tab with a null title equals one with an empty
            // title, and both hash the same.
            get { if (title != null) return title; else return ""; }
            set { title = value; }
        }
        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        public string Type
        {
            get { if (type != null) return type; else return ""; }
            set { type = value; }
        }

        public string Data
        {
            get { if (data != null) return data; else return ""; }
            set { data = value; }
        }
        #endregion
        #region 重写equal方法,判断两个对象是否相等
        /// <summary>
        /// 重写equal方法,判断两个对象是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            //如果obj为空,则直接返回不相等
            if (obj == null)
            {
                return false;
            }
            //如果不是相应的类,则直接返回不相等
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            TabData tmp = (TabData)obj;
            //如果属性均相等,则返回相等

            return tmp.Title.Equals(this.Title)
                && tmp.Type.Equals(this.Type)
                && tmp.Data.Equals(this.Data);
        }

        /// <summary>
        /// 成员哈希码: 当Equal相等时, hashcode 值不相等,则判断为未找到, 因此重写 哈希码计算
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same three properties Equals compares, keeping equal tabs' hashes equal.
            // Changing a property after adding the tab to a hashed collection changes its hash.
            int hash = 17;
            hash = hash * 37 + this.Title.GetHashCode();
            hash = hash * 37 + this.Type.GetHashCode();
            hash = hash * 37 + this.Data.GetHashCode();
            return hash;
        }
        #endregion
    }
}

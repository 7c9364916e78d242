/*
 * Holds a text and path pair together with a list of child BindingItem entries, each built from
 * its own text and path pair.
 */
using System.Collections.Generic;

namespace ScanManage.Model
{
    public class Binding
    {
        private string text;
        private string path;
        private List<BindingItem> bindingItems = new List<BindingItem>();

        /// <summary>
        /// Text and Path stay null until the setters assign them; the item list starts empty with
        /// either constructor.
        /// </summary>
        public Binding()
        {
            
        }
        public Binding(string text,string path)
        {
            this.text = text;
            this.path = path;
        }
        public void AddBindingItem(string itemText, string itemPath)
        {
            bindingItems.Add(new BindingItem(itemText, itemPath));
        }
        /// <summary>
        /// Returns the internal list itself, so items a caller adds or removes change this Binding
        /// directly.
        /// </summary>
        public List<BindingItem> BindingItems
        {
            get
            {
                return bindingItems;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                this.text =value;
            }
        }
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                this.path = value;
            }
        }

    }
}

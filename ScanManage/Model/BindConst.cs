/*
 * Keeps every binding in memory, loaded from bindings.xml under the save path on the first access
 * to Instance; when the file is missing, that first access creates it with an empty bindings root.
 * Each change to the list, or to a binding's pages made through DelBindingItem, rewrites the
 * root's children from the list and saves the whole file, so the file follows the list and not the
 * other way round.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ScanManage.Utils;

namespace ScanManage.Model
{
    /// <summary>
    /// The bindings, kept in bindings.xml in the save folder as OcrContentConst keeps the OCR
    /// content: read once, and the whole file saved on each change. A binding's path is its folder
    /// joined with its text; its items are the pages in their order.
    /// </summary>
    public class BindConst
    {
        private static BindConst instance;
        private XmlDocument xmlDoc = new XmlDocument();
        private string xmlFile;
        private List<Binding> bindings = new List<Binding>();

        private BindConst()
        {
            // GetSavePath is joined by plain concatenation, so it has to end with a separator.
            xmlFile = PathUtils.GetSavePath() + "bindings.xml";
            if (!File.Exists(xmlFile))
            {
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
                xmlDoc.AppendChild(xmlDoc.CreateElement("bindings"));
                xmlDoc.Save(xmlFile);
            }
            else
            {
                // With no resolver, external resources named in the file are not fetched while
                // loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlFile);
            }
            foreach (XmlElement el in xmlDoc.SelectNodes("bindings/binding"))
            {
                Binding binding = new Binding(el.GetAttribute("text"), el.GetAttribute("path"));
                foreach (XmlElement item in el.SelectNodes("item"))
                {
                    binding.AddBindingItem(item.GetAttribute("text"), item.GetAttribute("path"));
                }
                bindings.Add(binding);
            }
        }

        public static BindConst Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BindConst();
                }
                return instance;
            }
        }

        /// <summary>The bindings of the folder.</summary>
        public List<Binding> GetBindings(string folder)
        {
            // This is an exact string comparison: a binding at C:\case\a\b1 belongs to C:\case\a,
            // so the folder must be passed without a trailing separator.
            return bindings.FindAll(b => Path.GetDirectoryName(b.Path) == folder);
        }

        public Binding GetBinding(string path)
        {
            // Returns the first binding with that path, or null when none has it.
            return bindings.Find(b => b.Path == path);
        }

        public void AddBinding(Binding binding)
        {
            bindings.Add(binding);
            Save();
        }

        public void DelBinding(Binding binding)
        {
            bindings.Remove(binding);
            Save();
        }

        /// <summary>Takes the page out of the binding.</summary>
        public void DelBindingItem(Binding binding, BindingItem item)
        {
            binding.BindingItems.Remove(item);
            Save();
        }

        private void Save()
        {
            XmlElement root = xmlDoc.DocumentElement;
            // RemoveAll drops every child of the root, so bindings and pages removed from the list
            // also vanish from the file.
            root.RemoveAll();
            foreach (Binding binding in bindings)
            {
                XmlElement el = xmlDoc.CreateElement("binding");
                el.SetAttribute("text", binding.Text);
                el.SetAttribute("path", binding.Path);
                foreach (BindingItem item in binding.BindingItems)
                {
                    XmlElement itemEl = xmlDoc.CreateElement("item");
                    itemEl.SetAttribute("text", item.Text);
                    itemEl.SetAttribute("path", item.Path);
                    el.AppendChild(itemEl);
                }
                root.AppendChild(el);
            }
            xmlDoc.Save(xmlFile);
        }
    }
}

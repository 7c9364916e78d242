using System;
using System.Collections.Generic;
using System.IO;
using ScanManage.Forms;
using ScanManage.Utils;

namespace ScanManage.Model
{
    /// <summary>
    /// The case library: the case folder, the folder selected in it with its items, the checked
    /// items and the item opened last. Items are named by their display text within the selected
    /// folder; deleted items go to the recycle folder.
    /// </summary>
    public class ScanTreeModel : IObservable
    {
        private List<IObserver> observers = new List<IObserver>();
        private ScanDirectory currentSelected;
        private ScanItem currentScanItem;
        private List<ScanItem> checkedScanItems = new List<ScanItem>();
        private bool isDisplayRecycle;

        public ScanTreeModel(string path)
        {
            RootPath = new DirectoryInfo(path).FullName;
            currentSelected = new ScanDirectory(RootPath);
        }

        /// <summary>The case folder.</summary>
        public string RootPath { get; private set; }

        /// <summary>The selected folder; selecting one clears the checks and lists its items.</summary>
        public ScanDirectory CurrentSelected
        {
            get { return currentSelected; }
            set
            {
                currentSelected = value;
                checkedScanItems.Clear();
                notiryAll(ModelType.ScanItemList);
            }
        }

        public ScanItem CurrentScanItem
        {
            get { return currentScanItem; }
        }

        /// <summary>Opens the item: its viewers follow it.</summary>
        public void SetCurrentScanItem(ScanItem scanItem)
        {
            currentScanItem = scanItem;
            notiryAll(ModelType.ScanItemImage);
        }

        /// <summary>Asks the library to show the recycle folder.</summary>
        public bool IsDisplayRecycle
        {
            get { return isDisplayRecycle; }
            set
            {
                isDisplayRecycle = value;
                notiryAll(ModelType.ScanTree);
            }
        }

        public ScanItem GetScanItem(string text)
        {
            return currentSelected.ScanItems.Find(item => item.Text == text);
        }

        public void CheckedScanItem(string text)
        {
            ScanItem item = GetScanItem(text);
            if (item != null && !checkedScanItems.Contains(item))
            {
                checkedScanItems.Add(item);
            }
        }

        public void UnCheckedScanItem(string text)
        {
            checkedScanItems.Remove(GetScanItem(text));
        }

        public List<ScanItem> CheckedScanItems
        {
            get { return new List<ScanItem>(checkedScanItems); }
        }

        /// <summary>Moves the file into the recycle folder and drops the item.</summary>
        private void Recycle(ScanItem item)
        {
            string target = Path.Combine(PathUtils.GetRecyclePath(), item.Text);
            FileHandle.DeleteFile(target);
            File.Move(item.FullPath, target);
            currentSelected.ScanItems.Remove(item);
            checkedScanItems.Remove(item);
        }

        /// <summary>Deletes the checked items; returns how many, 0 when none is checked.</summary>
        public int DelCheckedScanItems()
        {
            List<ScanItem> items = CheckedScanItems;
            foreach (ScanItem item in items)
            {
                Recycle(item);
            }
            if (items.Count > 0)
            {
                notiryAll(ModelType.ScanItemList);
            }
            return items.Count;
        }

        /// <summary>1 when the item was deleted, 0 when there is no such item.</summary>
        public int delScanItem(string text)
        {
            ScanItem item = GetScanItem(text);
            if (item == null)
            {
                return 0;
            }
            Recycle(item);
            return 1;
        }

        /// <summary>Copies the item's file into the folder: 1 when copied, 0 when it failed.</summary>
        public int copyItemTo(ScanItem scanItem, string destPath)
        {
            try
            {
                File.Copy(scanItem.FullPath, Path.Combine(destPath, scanItem.Text), true);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int copyItemTo(string text, string destPath)
        {
            ScanItem item = GetScanItem(text);
            return item == null ? 0 : copyItemTo(item, destPath);
        }

        /// <summary>Moves the item's file into the folder: 1 when moved, 0 when it failed.</summary>
        public int moveItemTo(string text, string destPath)
        {
            ScanItem item = GetScanItem(text);
            try
            {
                File.Move(item.FullPath, Path.Combine(destPath, item.Text));
                currentSelected.ScanItems.Remove(item);
                checkedScanItems.Remove(item);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Renames the item's file: 0 when the name is taken, 1 when renamed.</summary>
        public int RenameScanItem(string text, string newName)
        {
            ScanItem item = GetScanItem(text);
            string target = Path.Combine(currentSelected.FullPath, newName);
            if (item == null || File.Exists(target))
            {
                return 0;
            }
            File.Move(item.FullPath, target);
            item.Text = newName;
            item.FullPath = target;
            return 1;
        }

        /// <summary>
        /// Makes a new item of the type from the image named text (a PDF of it) and lists it;
        /// null when it failed.
        /// </summary>
        public ScanItem addScanItemAndUpdate(string text, ScanItem.FileType type)
        {
            ScanItem item = GetScanItem(text);
            string pdf = Path.ChangeExtension(item.FullPath, ".pdf");
            try
            {
                OneKeyPDFDialog.WritePdf(new List<string> { item.FullPath }, pdf);
            }
            catch (Exception)
            {
                return null;
            }
            ScanItem newItem = new ScanItem(Path.GetFileName(pdf), pdf, ScanItem.FileType.Pdf);
            currentSelected.ScanItems.RemoveAll(i => i.FullPath == pdf);
            currentSelected.ScanItems.Add(newItem);
            checkedScanItems.Clear();
            notiryAll(ModelType.ScanItemList);
            return newItem;
        }

        /// <summary>A PDF of each checked image: 0 when none is checked, 1 when all were made, 2 otherwise.</summary>
        public int PDFCheckedScanItems()
        {
            List<ScanItem> images = CheckedScanItems.FindAll(i => i.FType == ScanItem.FileType.Img);
            if (images.Count == 0)
            {
                return 0;
            }
            int made = 0;
            foreach (ScanItem image in images)
            {
                if (addScanItemAndUpdate(image.Text, ScanItem.FileType.Pdf) != null)
                {
                    made++;
                }
            }
            return made == images.Count ? 1 : 2;
        }

        /// <summary>
        /// Binds the checked images, in list order, into one new binding of the folder: 0 when no
        /// image is checked, 1 when bound.
        /// </summary>
        public int BindingCheckedScanItems()
        {
            List<ScanItem> images = currentSelected.ScanItems.FindAll(i => checkedScanItems.Contains(i) && i.FType == ScanItem.FileType.Img);
            if (images.Count == 0)
            {
                return 0;
            }
            int number = 1;
            while (GetScanItem("装订" + number) != null)
            {
                number++;
            }
            Binding binding = new Binding("装订" + number, Path.Combine(currentSelected.FullPath, "装订" + number));
            foreach (ScanItem image in images)
            {
                binding.AddBindingItem(image.Text, image.FullPath);
            }
            BindConst.Instance.AddBinding(binding);
            currentSelected.Refresh();
            checkedScanItems.Clear();
            notiryAll(ModelType.ScanItemList);
            return 1;
        }

        /// <summary>
        /// Undoes the checked bindings: 0 when nothing is checked, 2 when no binding is checked, 1
        /// when undone.
        /// </summary>
        public int UnBindingCheckedScanItems()
        {
            if (checkedScanItems.Count == 0)
            {
                return 0;
            }
            List<ScanItem> bindings = checkedScanItems.FindAll(i => i.FType == ScanItem.FileType.Binding);
            if (bindings.Count == 0)
            {
                return 2;
            }
            foreach (ScanItem item in bindings)
            {
                BindConst.Instance.DelBinding(BindConst.Instance.GetBinding(item.FullPath));
            }
            currentSelected.Refresh();
            checkedScanItems.Clear();
            notiryAll(ModelType.ScanItemList);
            return 1;
        }

        public void Attach(IObserver observer)
        {
            observers.Add(observer);
        }

        public void Detach(IObserver observer)
        {
            observers.Remove(observer);
        }

        public void notiryAll(ModelType modelType)
        {
            foreach (IObserver observer in observers.ToArray())
            {
                observer.update(modelType);
            }
        }
    }
}

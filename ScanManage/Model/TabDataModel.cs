/*
 * Keeps the list of open tabs and which one is current, and calls update(ModelType.TabData) on
 * each attached observer after a change. Tabs passed as objects are matched on equal Title, Type
 * and Data, while the string lookups match on Title and Data, or on Title alone. The TabDataList
 * and CurrentTabData setters change state without notifying anyone.
 */
using System.Collections.Generic;

namespace ScanManage.Model
{
    /*
	 * 顶部Tab数据模型
	 */
    public class TabDataModel : IObservable
    {
        private TabData currentTabData;
        private List<IObserver> observers = new List<IObserver>();
        private List<TabData> tabDataList = new List<TabData>();

        public TabDataModel()
        {

        }

        /// <summary>
        /// Matches by field values rather than by reference, so a new TabData with the same Title,
        /// Type and Data counts as already present.
        /// </summary>
        private bool Contains(List<TabData> tabDataList, TabData tabData)
        {
            foreach (TabData tempTabData in tabDataList)
            {
                if (tempTabData.Title.Equals(tabData.Title)
                    && tempTabData.Type.Equals(tabData.Type)
                    && tempTabData.Data.Equals(tabData.Data))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the first match is removed; the break is required because a List changed while
        /// foreach is still enumerating it throws on the next step.
        /// </summary>
        private void Remove(List<TabData> tabDataList, TabData tabData)
        {
            foreach (TabData tempTabData in tabDataList)
            {
                if (tempTabData.Title.Equals(tabData.Title)
                    && tempTabData.Type.Equals(tabData.Type)
                    && tempTabData.Data.Equals(tabData.Data))
                {
                    tabDataList.Remove(tempTabData);
                    break;
                }
            }
        }

        /// <summary>
        /// A duplicate is neither added nor made current, but observers are still notified, so a
        /// repeated add only refreshes them.
        /// </summary>
        public void AddTabData(TabData tabData)
        {
            if (!Contains(tabDataList, tabData))
            {
                tabDataList.Add(tabData);
                currentTabData = tabData;
            }

            notiryAll(ModelType.TabData);
        }

        public void RemoveTabData(TabData tabData)
        {
            if (Contains(tabDataList, tabData))
            {
                tabDataList.Remove(tabData);
                // Clears the current tab if it was the one removed, so CurrentTabData no longer
                // refers to it.
                if (tabData.Equals(currentTabData))
                {
                    currentTabData = null;
                }

                notiryAll(ModelType.TabData);
            }
        }

        /// <summary>
        /// Returns the first tab whose Title and Data match, ignoring Type, or null when none does.
        /// </summary>
        public TabData GetTabData(string title, string data)
        {
            foreach (TabData tabData in tabDataList)
            {
                if (tabData.Title.Equals(title) && tabData.Data.Equals(data))
                {
                    return tabData;
                }
            }
            return null;
        }

        public void RemoveTabData(string title, string data)
        {
            TabData tabData = GetTabData(title, data);
            if (tabData != null)
            {
                tabDataList.Remove(tabData);
                if (tabData.Equals(currentTabData))
                {
                    currentTabData = null;
                }

                notiryAll(ModelType.TabData);
            }
        }

        public bool Contains(string title)
        {
            foreach (TabData tabData in tabDataList)
            {
                if (tabData.Title.Equals(title))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does not check that the tab is in the list before making it current.
        /// </summary>
        public void UpdateCurrentTabData(TabData tabData)
        {
            currentTabData = tabData;
            notiryAll(ModelType.TabData);
        }

        public TabData CurrentTabData
        {
            get { return currentTabData; }
            set { currentTabData = value; }
        }

        public List<TabData> TabDataList
        {
            get { return tabDataList; }
            set { tabDataList = value; }
        }

        public void Attach(IObserver observer)
        {
            observers.Add(observer);
        }

        public void Detach(IObserver observer)
        {
            observers.Remove(observer);
        }

        /// <summary>
        /// Observers are called in the order they were attached.
        /// </summary>
        public void notiryAll(ModelType modelType)
        {

            foreach (IObserver observers_Ren in observers)
            {
                observers_Ren.update(modelType);
            }
        }
    }
}

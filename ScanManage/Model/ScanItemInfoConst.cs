/*
 * Keeps per-image attributes (level, tag and remark), keyed by the image's full path, in an XML
 * file under the save path. A single lazily created instance loads that file once into an
 * in-memory list. Lookups read only the list. Updates and deletes change both the list and the XML
 * document, then rewrite the file, so the two stay in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ScanManage.Utils;

namespace ScanManage.Model
{
    /// <summary>
    /// 单张扫描图片属性常量
    /// </summary>
    public class ScanItemInfoConst
    {
        /// <summary>
        /// Shared instance, built on the first read of Instance.
        /// </summary>
        private static ScanItemInfoConst instance;
        /// <summary>
        /// One entry per imageInfo element. Update and delete look an entry up here before finding
        /// its XML node, so this list must mirror xmlDoc.
        /// </summary>
        private List<ScanItemInfo> scanItemInfos = new List<ScanItemInfo>();

        // xml文档对象
        private XmlDocument xmlDoc;
        // xml根节点对象
        private XmlElement rootEl;
        // xml文档文件路径
        private string xmlFile;

        /// <summary>
        /// 构造函数
        /// </summary>
        private ScanItemInfoConst()
        {
            // The file name is appended directly to the save path, with no separator added.
            xmlFile = PathUtils.GetSavePath() + "imageInfos.xml";

            // 如果文件不存在, 则先创建
            if (!File.Exists(xmlFile))
            {
                // A missing file is created as a declaration plus an empty imageInfos root. It is
                // saved at once, so later runs take the load branch.
                xmlDoc = new XmlDocument();
                XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmlDec);
                XmlElement root = xmlDoc.CreateElement("imageInfos");
                xmlDoc.AppendChild(root);
                xmlDoc.Save(xmlFile);
            }
            else
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFile);
            }

            // 获取根节点对象
            rootEl = xmlDoc.DocumentElement;

            // 获取所有图片属性节点
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("imageInfos/imageInfo");
            // Each imageInfo element under the root becomes one entry. Two elements with the same
            // path both load, but lookups return only the first.
            foreach (XmlNode ndInfo in xmlNodeList)
            {
                ScanItemInfo scanItemInfo = new ScanItemInfo();

                // 获取图片全路径
                XmlAttributeCollection xmlAttrCol = ndInfo.Attributes;
                foreach (XmlAttribute xmlAttr in xmlAttrCol)
                {
                    // Only the path attribute is read. Any other attributes are ignored.
                    if (xmlAttr.Name.Equals("path"))
                    {
                        scanItemInfo.FullPath = xmlAttr.InnerText;
                    }
                }

                // 获取节点下图片属性
                XmlNodeList childList = ndInfo.ChildNodes;
                foreach (XmlNode child in childList)
                {
                    if (child.Name.Equals("level"))
                    {
                        // Non-numeric text such as "high" makes Convert.ToInt32 throw. The
                        // exception escapes the constructor and therefore the first Instance call.
                        scanItemInfo.Level = Convert.ToInt32(child.InnerText);
                    }
                    else if (child.Name.Equals("tag"))
                    {
                        scanItemInfo.Tag = child.InnerText;
                    }
                    else if (child.Name.Equals("remark"))
                    {
                        scanItemInfo.Remark = child.InnerText;
                    }
                }

                scanItemInfos.Add(scanItemInfo);
            }
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        public static ScanItemInfoConst Instance
        {
            get
            {
                // The first access reads the file from disk. Every later access reuses the same
                // object and its list.
                if (instance == null)
                {
                    instance = new ScanItemInfoConst();
                }
                return instance;
            }
        }

        /// <summary>
        /// 根据图片全路径获取对应的ScanItemInfo
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public ScanItemInfo GetScanItemInfo(string fullPath)
        {
            // Linear search where the first match wins. string.Equals is ordinal and
            // case-sensitive, so "C:\a.jpg" and "c:\a.jpg" are separate entries.
            foreach (ScanItemInfo scanItemInfo in scanItemInfos)
            {
                if (scanItemInfo.FullPath.Equals(fullPath))
                {
                    return scanItemInfo;
                }
            }
            // Null means no entry has this path.
            return null;
        }

        /// <summary>
        /// 根据图片全路径查找对应图片属性节点
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private XmlNode FindInfoNode(string fullPath)
        {
            // Queries the live document each call and skips elements that have no path attribute.
            foreach (XmlNode node in xmlDoc.SelectNodes("imageInfos/imageInfo"))
            {
                XmlAttribute pathAttr = node.Attributes["path"];
                if (pathAttr != null && pathAttr.Value.Equals(fullPath))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// 更新图片属性信息（保存到xml文件中）
        /// </summary>
        /// <param name="scanItemInfo">图片属性</param>
        public void UpdateScanItemInfo(ScanItemInfo scanItemInfo)
        {
            // An existing entry is changed in place, so any caller holding that object sees the
            // new values.
            ScanItemInfo scanItemInfoTmp = GetScanItemInfo(scanItemInfo.FullPath);
            // 如果对应图片属性信息已存在
            if (scanItemInfoTmp != null)
            {
                // 修改图片属性信息
                scanItemInfoTmp.Level = scanItemInfo.Level;
                scanItemInfoTmp.Tag = scanItemInfo.Tag;
                scanItemInfoTmp.Remark = scanItemInfo.Remark;

                // 查找对应图片属性节点
                XmlNode xmlNode = FindInfoNode(scanItemInfo.FullPath);
                // The node is expected to exist because the list entry was found.
                XmlNodeList xmlNodeList = xmlNode.ChildNodes;
                // 替换节点属性值
                foreach (XmlNode child in xmlNodeList)
                {
                    // Only level, tag and remark children that already exist are rewritten. A
                    // missing child is not recreated.
                    if (child.Name.Equals("level"))
                    {
                        child.InnerText = scanItemInfoTmp.Level.ToString();
                    }
                    else if (child.Name.Equals("tag"))
                    {
                        child.InnerText = scanItemInfoTmp.Tag;
                    }
                    else if (child.Name.Equals("remark"))
                    {
                        child.InnerText = scanItemInfoTmp.Remark;
                    }

                }
            }
            // 如果对应图片属性信息不存在
            else
            {
                // Children are written in the same element names the constructor reads back.
                XmlElement imageInfo = xmlDoc.CreateElement("imageInfo");
                imageInfo.SetAttribute("path", scanItemInfo.FullPath);
                XmlElement levelEl = xmlDoc.CreateElement("level");
                levelEl.InnerText = scanItemInfo.Level.ToString();
                XmlElement tagEl = xmlDoc.CreateElement("tag");
                tagEl.InnerText = scanItemInfo.Tag;
                XmlElement remarkEl = xmlDoc.CreateElement("remark");
                remarkEl.InnerText = scanItemInfo.Remark;
                imageInfo.AppendChild(levelEl);
                imageInfo.AppendChild(tagEl);
                imageInfo.AppendChild(remarkEl);

                rootEl.AppendChild(imageInfo);

                // The caller's own object is stored, so later changes to it also show in the list.
                scanItemInfos.Add(scanItemInfo);
            }

            // The whole document is rewritten after every update.
            xmlDoc.Save(xmlFile);
        }

        /// <summary>
        /// 删除图片属性信息
        /// </summary>
        /// <param name="scanItemInfo"></param>
        public void DelScanItemInfo(ScanItemInfo scanItemInfo)
        {
            // An unknown path does nothing and writes nothing.
            ScanItemInfo scanItemInfoTmp = GetScanItemInfo(scanItemInfo.FullPath);
            if (scanItemInfoTmp != null)
            {
                // 查找对应图片属性节点
                XmlNode xmlNode = FindInfoNode(scanItemInfo.FullPath);
                // The node is removed from the document, then the entry from the list, and the
                // file is saved last.
                xmlNode.ParentNode.RemoveChild(xmlNode);
                scanItemInfos.Remove(scanItemInfoTmp);
                xmlDoc.Save(xmlFile);
            }
        }
    }
}

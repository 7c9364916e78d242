/*
 * Keeps OCR results in one XML file, ocrContent.xml under the save folder, and mirrors them in an
 * in-memory list. The singleton's constructor creates the file with an empty ocrContents root if
 * it is absent, or loads it if present, then ReadOcrInfos fills the list, so later calls see both.
 * AddOcrContent and DelOcrContent change the XML, save the whole file at once and keep the list in
 * step. UpdateOcrContent rewrites only the XML text and relies on the caller having edited the
 * list's own object. Entries are keyed by the image path held in the path attribute.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System;
using ScanManage.Utils;

namespace ScanManage.Model
{
    public class OcrContentConst
    {
        /// <summary>
        /// Built on the first read of Instance and reused for the rest of the process.
        /// </summary>
        private static OcrContentConst instance;
        private XmlDocument xmlDoc;
        private XmlElement rootEl;
        private string xmlFile;

        private OcrContent currentOcrCont;  //当前文件识别的内容

        private List<OcrContent> ocrContents = new List<OcrContent>();  //识别内容集合

        private OcrContentConst()
        {
            // The save folder string and the file name are joined by plain concatenation, with no
            // separator added.
            xmlFile = PathUtils.GetSavePath() + "ocrContent.xml";
            if (!File.Exists(xmlFile))
            {
                xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);
                XmlElement root = xmlDoc.CreateElement("ocrContents");
                xmlDoc.AppendChild(root);
                xmlDoc.Save(xmlFile);
            }
            else
            {
                xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlFile);
            }
            rootEl = xmlDoc.DocumentElement;

            ReadOcrInfos();
        }

        /// <summary>
        /// 单例生成
        /// </summary>
        public static OcrContentConst Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new OcrContentConst();
                }
                return instance;
            }
        }

        /// <summary>
        /// 当前识别的内容
        /// </summary>
        public OcrContent CurrentOcrCont
        {
            get { return currentOcrCont; }
            set { currentOcrCont = value; }
        }

        /// <summary>
        /// 添加识别图片信息
        /// </summary>
        /// <param name="ocrContent">识别内容</param>
        public void AddOcrContent(OcrContent ocrContent)
        {
            // Each entry is written as an ocrContent element with path, filePath and time
            // attributes and the text in a CDATA child, which is the shape ReadOcrInfos and
            // UpdateOcrContent expect.
            XmlElement ocr = xmlDoc.CreateElement("ocrContent");
            ocr.SetAttribute("path", ocrContent.ImagePath);
            ocr.SetAttribute("filePath", ocrContent.FilePath);
            // The time uses the current culture's default format, which DateTime.Parse in
            // ReadOcrInfos reads back under the same culture.
            ocr.SetAttribute("time", ocrContent.OperateTime.ToString());
            XmlCDataSection content = xmlDoc.CreateCDataSection(ocrContent.Content);
            
            ocr.AppendChild(content);
            rootEl.AppendChild(ocr);
            xmlDoc.Save(xmlFile);
            // There is no check for an existing path: adding the same path twice makes two nodes,
            // and lookups keep returning the first.
            ocrContents.Add(ocrContent);
        }

        public void DelOcrContent(string path)
        {
            // Removes the XML node, then the list entry, then the text file at its FilePath; any
            // exception is only printed, so steps finished before it stay done.
            try
            {
                OcrContent ocr = GetOcrContent(path);
                XmlNode node = FindOcrNode(path);
                if (node != null)
                {
                    rootEl.RemoveChild(node);
                    xmlDoc.Save(xmlFile);
                }
                if (ocr != null)
                {
                    ocrContents.Remove(ocr);
                }
                if(ocr != null && File.Exists(ocr.FilePath)){
                    File.Delete(ocr.FilePath);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public OcrContent GetOcrContent(string path)
        {
            foreach (OcrContent ocr in ocrContents)
            {
                // String.Equals here is ordinal and case-sensitive, so paths that differ only in
                // case do not match.
                if (ocr.ImagePath.Equals(path))
                {
                    return ocr;
                }
            }
            return null;
        }

        public void UpdateOcrContent(OcrContent ocrContent)
        {
            // Requires a node for this path whose first child is the CDATA section; only the text
            // changes, and path, filePath and time keep their stored values.
            XmlNode node = FindOcrNode(ocrContent.ImagePath);

            XmlCDataSection cd = (XmlCDataSection)node.FirstChild;
            cd.InnerText = ocrContent.Content;
            xmlDoc.Save(xmlFile);
        }

        public List<OcrContent> OcrContents
        {
            get
            {
                // Returns the live list, so a caller's changes affect it directly without touching
                // the XML.
                return ocrContents;
            }
        }

        private XmlNode FindOcrNode(string path)
        {
            foreach (XmlNode node in xmlDoc.SelectNodes("ocrContents/ocrContent"))
            {
                XmlAttribute attr = node.Attributes["path"];
                if (attr != null && attr.Value == path)
                {
                    return node;
                }
            }
            return null;
        }

        private void ReadOcrInfos()
        {
            XmlNodeList ocrNodeList = xmlDoc.SelectNodes("ocrContents/ocrContent");
            foreach (XmlNode ocrNode in ocrNodeList)
            {
                OcrContent ocr = new OcrContent();
                XmlAttributeCollection arrts = ocrNode.Attributes;
                // Attributes may appear in any order; unknown ones are skipped, and missing ones
                // leave the property at its default.
                foreach (XmlAttribute attr in arrts)
                {
                    switch (attr.Name)
                    {
                        case "filePath":
                            ocr.FilePath = attr.InnerText;
                            break;
                        case "path":
                            ocr.ImagePath = attr.InnerText;
                            break;
                        case "time":
                            ocr.OperateTime = DateTime.Parse(attr.InnerText);
                            break;
                    }
                }
                // Each node's first child must be a CDATA section; a missing or different child
                // makes this step throw, and the exception escapes the singleton's constructor.
                XmlCDataSection cd = (XmlCDataSection)ocrNode.FirstChild;
                ocr.Content = cd.InnerText;
                ocrContents.Add(ocr);
            }
        }
    }
}

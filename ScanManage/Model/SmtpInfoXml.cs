/*
 * Keeps SMTP settings in a small XML file under the user's Personal folder and exposes them
 * through one lazily created instance. The constructor creates the file with empty host, port,
 * username and password elements when it is absent, or loads it otherwise. It then reads the four
 * children into a SmtpInfo. saveSmtpInfo writes a new SmtpInfo back into the same nodes and saves
 * the file. The password is stored encrypted with EncryptHelper and decrypted on load.
 */
using ScanManage.Utils;
using System;
using System.Xml;

namespace ScanManage.Model
{
    public class SmtpInfoXml
    {
        private static SmtpInfoXml instance;

        private XmlDocument xmlDoc;

        private XmlElement rootEl;

        private string xmlFile;

        private SmtpInfo smtpInfo;

        private string sKey = "YOUR_SECRET_KEY_PLACEHOLDER_0000";

        private string sIV = "YOUR_IV_0000";

        private SmtpInfoXml()
        {
            smtpInfo = new SmtpInfo();
            string spath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)+ "\\NorriZo\\smtp.xml";
            xmlFile = spath;
            if (!System.IO.File.Exists(xmlFile))
            {
                xmlDoc = new XmlDocument();
                XmlDeclaration xdec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xdec);
                XmlElement rootEl = xmlDoc.CreateElement("smtp");
                XmlElement hostEl = xmlDoc.CreateElement("host");
                XmlElement portEl = xmlDoc.CreateElement("port");
                XmlElement usernameEl = xmlDoc.CreateElement("username");
                XmlElement passwordEl = xmlDoc.CreateElement("password");
                
                rootEl.AppendChild(hostEl);
                rootEl.AppendChild(portEl);
                rootEl.AppendChild(usernameEl);
                rootEl.AppendChild(passwordEl);
                
                xmlDoc.AppendChild(rootEl);
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\NorriZo");
                xmlDoc.Save(xmlFile);
            }
            else
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFile);
            }

            // Set after either branch, so the field points at the root of both a new and a loaded
            // file; the rootEl in the creation branch is a separate local.
            rootEl = xmlDoc.DocumentElement;

            if (rootEl.HasChildNodes)
            {
                // Children are read by position, not by name: host first, then port, username and
                // password, the same order the creation branch appends them.
                XmlNode hostNode = rootEl.FirstChild;
                smtpInfo.Host = hostNode.InnerText;

                XmlNode protNode = hostNode.NextSibling;
                // An empty port falls back to 25, so a newly created file yields port 25; a
                // non-numeric value makes Convert.ToInt32 throw FormatException.
                if (protNode.InnerText!=null&&!protNode.InnerText.Equals(""))
                {
                    smtpInfo.Port = Convert.ToInt32(protNode.InnerText);
                }
                else
                {
                    smtpInfo.Port = 25;
                }

                XmlNode usernameNode = protNode.NextSibling;
                smtpInfo.Username = usernameNode.InnerText;

                XmlNode passwordNode = usernameNode.NextSibling;
                if (passwordNode.InnerText != null && !passwordNode.InnerText.Equals(""))
                {
                    smtpInfo.Password = EncryptHelper.DecryptString(passwordNode.InnerText, sKey, sIV);
                }
                else
                {
                    smtpInfo.Password = "";
                }
            }
        }

        public static SmtpInfoXml Instance {
            get
            {
                // The first access creates the instance, and that is when the file is created or
                // read.
                if (instance == null)
                {
                    instance = new SmtpInfoXml();
                }
                return instance;
            }
        }

        public SmtpInfo SmtpInfo { get { return smtpInfo; } }

        public void saveSmtpInfo(SmtpInfo smtpInfo)
        {
            this.smtpInfo = smtpInfo;
            XmlNode hostNode = rootEl.FirstChild;
            hostNode.InnerText = smtpInfo.Host;

            XmlNode protNode = hostNode.NextSibling;
            protNode.InnerText = smtpInfo.Port.ToString();

            XmlNode usernameNode = protNode.NextSibling;
            usernameNode.InnerText = smtpInfo.Username;

            XmlNode passwordNode = usernameNode.NextSibling;
            passwordNode.InnerText = EncryptHelper.EncryptString(smtpInfo.Password, sKey, sIV);

            xmlDoc.Save(xmlFile);
        }
    }
}

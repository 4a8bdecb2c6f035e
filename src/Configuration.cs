/*
 * Keeps the program's settings in an XML file, CanMonitor.conf, in a subfolder of the user's local
 * application data folder. The file is loaded once on first access and shared through static
 * state. RootNode creates the folder, and the file with an empty CanMonitor root, when they are
 * missing. CheckConf finds a named child element or creates it with optional default text, then
 * saves the whole document at once. Save does nothing until RootNode has loaded the document.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;


namespace CanMonitor
{
    public static class Configuration
    {
        static XmlDocument Doc;
        static FileInfo conf;

        public static XmlNode RootNode
        {
            get
            {
                String path;
                StringBuilder sb;
                DirectoryInfo di;
                StringBuilder sb1;

                // The file is read only on the first access. Later reads return the cached root
                // even if the file has since changed on disk.
                if (Doc == null)
                {
                    path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                    sb = new StringBuilder(path);
                    sb.Append("\\SelreTra");
                    di = new DirectoryInfo(sb.ToString());
                    if (!di.Exists)
                    {
                        di.Create();
                    }
                    Doc = new XmlDocument();
                    sb1 = new StringBuilder(di.FullName);
                    sb1.Append("\\CanMonitor.conf");
                    conf = new FileInfo(sb1.ToString());
                    if (conf.Exists)
                    {
                        Doc.Load(conf.FullName);
                    }
                    else
                    {
                        // The new file is written first and then read back, so Doc matches what is
                        // on disk.
                        Doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><CanMonitor></CanMonitor>");
                        Doc.Save(conf.FullName);
                        Doc = new XmlDocument();
                        Doc.Load(conf.FullName);
                    }
                }
                return Doc.DocumentElement;
            }
        }

        public static XmlNode CheckConf(String Name)
        {
            return CheckConf(RootNode, Name, null);
        }
        public static XmlNode CheckConf(String Name, String Default)
        {
            return CheckConf(RootNode, Name, Default);
        }
        public static XmlNode CheckConf(XmlNode RefNode, String Name)
        {
            return CheckConf(RefNode, Name, null);
        }

        public static XmlNode CheckConf(XmlNode RefNode, String Name, String Default)
        {
            // Only direct children are searched, by exact name. For example, CheckConf("Port",
            // "1") on an empty root adds <Port>1</Port> and saves. A null or empty Default leaves
            // the new element without text.
            XmlNode param = RefNode[Name];
            if (param == null)
            {
                param = RefNode.OwnerDocument.CreateNode(XmlNodeType.Element, Name, null);
                if((Default != null) && (Default.Length > 0))
                {
                    param.InnerText = Default;
                }
                RefNode.AppendChild(param);
                Save();
            }
            return param;
        }

        public static void Save()
        {
            if(Doc != null)
            {
                Doc.Save(conf.FullName);
            }
        }

    }
}

/*
 * Decides whether the program needs updating by comparing a local version list with a downloaded
 * one, works out which program files differ, and then runs the update in one of three ways
 * depending on which part of the dotted version changed. JudgeVersion fills the shared UpdateData
 * lists from two XML files, and GetContent and StartUpdate read those lists afterwards, so
 * JudgeVersion must run first. GetFilelist checks each entry of a downloaded manifest against the
 * local files by MD5 and adds the differing ones to UpdateData.Upfilelist, FileSize and AllSize.
 * CreateXml writes such a manifest for the local directory tree, using the dirs field that GetDirs
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections;


namespace AddIns_Global_View
{
    public class AutoUpdate
    {
        /// <summary>
        /// Holds the delegate that StartUpdate posts to the first open form. The field is static,
        /// so each call replaces it.
        /// </summary>
        private static ThreadStart threadProcess;
        /// <summary>
        /// Directory paths gathered by GetDirs and read by CreateXml. Entries stay across calls on
        /// the same instance.
        /// </summary>
        ArrayList dirs = new ArrayList();  
        public bool JudgeVersion()
        {
            try
            {
                // Clears the four shared lists so that a repeated call does not add to the results
                // of an earlier one.
                if (UpdateData.Contentinfo != null
                   && UpdateData.Contentinfo.Count > 0)
                    UpdateData.Contentinfo.Clear();

                if (UpdateData.Contentinfonew != null
                   && UpdateData.Contentinfonew.Count > 0)
                    UpdateData.Contentinfonew.Clear();

                if (UpdateData.Versioninfonew != null
                    && UpdateData.Versioninfonew.Count > 0)
                    UpdateData.Versioninfonew.Clear();

                if (UpdateData.Versioninfo != null
                    && UpdateData.Versioninfo.Count > 0)
                    UpdateData.Versioninfo.Clear();

                // The local file must have an "Update" root. The attribute values of the root's
                // grandchildren become versions, and those of the great-grandchildren become
                // content entries.
                XmlDocument doc = new XmlDocument();
                //加载Xml文件  
                doc.Load(UpdateData.UPDATE_VERSIONINFO);

                //获取根节点  
                XmlNode root = doc.SelectSingleNode("Update");
                //获取根节点的所有子节点   
                XmlNodeList childs = root.ChildNodes;
                //遍历子节点  
                foreach (XmlNode node in childs)
                {
                    //获取子节点的属性  
                    foreach (XmlAttribute attr in node.Attributes)
                    {
                        //列出我想要的属性  
                        XmlElement element = (XmlElement)node;
                        // This walk repeats once for each attribute of the outer node. The
                        // Contains checks below keep the repeats from adding duplicates.
                        XmlNodeList childlist = element.ChildNodes;
                        foreach (XmlNode childnode in childlist)
                        {
                            foreach (XmlAttribute childAttr in childnode.Attributes)
                            {
                                // Every attribute of a version element is added, in first-seen
                                // order, and duplicate values are dropped.
                                if (!UpdateData.Versioninfo.Contains(childAttr.Value))
                                {
                                    UpdateData.Versioninfo.Add(childAttr.Value);
                                }
                                XmlElement chilxml = (XmlElement)childnode;//将子节点类型转换为XmlElement类型
                                XmlNodeList chilist = chilxml.ChildNodes;
                                foreach (XmlNode cilnode in chilist)
                                {
                                    foreach (XmlAttribute subAttr in cilnode.Attributes)
                                    {
                                        // Content is also deduplicated. Two versions with
                                        // identical content text therefore share one entry, so
                                        // Contentinfo indices need not match Versioninfo indices.
                                        if (!UpdateData.Contentinfo.Contains(subAttr.Value))
                                        {
                                            UpdateData.Contentinfo.Add(subAttr.Value);
                                        }
                                    }
                                }
                            }
                                  
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Writes the current line number, the source file name and the exception to the
                // log. Parsing then stops, and the lists keep whatever was added before the
                // failure.
                H5sdkLog h5log = H5sdkLog.h5log;
                h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + ex);
            }


            //新版本
            try
            {
                // The downloaded version file is read from UpdateTemp relative to the current
                // working directory, not the program directory.
                XmlDocument doc1 = new XmlDocument();
                doc1.Load("./UpdateTemp/Versioninfo.xml");

                //获取根节点  
                XmlNode root1 = doc1.SelectSingleNode("Update");
                //获取根节点的所有子节点   
                XmlNodeList childs1 = root1.ChildNodes;
                //遍历子节点  
                foreach (XmlNode node in childs1)
                {
                    //获取子节点的属性  
                    foreach (XmlAttribute attr in node.Attributes)
                    {
                        // The Console calls in this loop only trace values and do not affect the
                        // lists.
                        if (node.Name == "Soft")
                            Console.WriteLine(attr.Value);
                        //列出我想要的属性  
                        XmlElement element = (XmlElement)node;
                        XmlNodeList childlist = element.ChildNodes;
                        foreach (XmlNode childnode in childlist)
                        {
                            foreach (XmlAttribute childAttr in childnode.Attributes)
                            {
                                Console.WriteLine(childAttr.Value);
                                // The new version list is deduplicated in the same way as the
                                // local one.
                                if (!UpdateData.Versioninfonew.Contains(childAttr.Value))
                                {
                                    UpdateData.Versioninfonew.Add(childAttr.Value);
                                }
                                XmlElement chilxml = (XmlElement)childnode;//将子节点类型转换为XmlElement类型
                                XmlNodeList chilist = chilxml.ChildNodes;
                                foreach (XmlNode cilnode in chilist)
                                {
                                    foreach (XmlAttribute subAttr in cilnode.Attributes)
                                    {
                                        Console.WriteLine(subAttr.Value);
                                        if (UpdateData.Contentinfonew.Count < UpdateData.Versioninfonew.Count)
                                        {
                                            UpdateData.Contentinfonew.Add(subAttr.Value);
                                        }
                                    }
                                }
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                H5sdkLog h5log = H5sdkLog.h5log;
                h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + ex);
            }

            //判断
            if (UpdateData.Versioninfo.Count == 0 || UpdateData.Versioninfonew.Count == 0
                || UpdateData.Versioninfo.Last() == UpdateData.Versioninfonew.Last())
                return true;
            else
                return false;
        }

        /// <summary>
        ///  生成Temp临时目录
        /// </summary>
        public void CreatDir()
        {
            // Creates a Temp folder under UpdateData.CurrPath only when one does not already
            // exist.
            if (!Directory.Exists(UpdateData.CurrPath + "\\" + "Temp"))
            {
                DirectoryInfo tempdir = Directory.CreateDirectory(UpdateData.CurrPath + "\\" + "Temp");
            }
        }

        /// <summary>
        /// 获取须要更新的文件列表
        /// </summary>
        public void GetFilelist()
        {
            // Loads UpdateTemp\AutoUpdate.xml, where each child element of the root holds elements
            // with Name, Src, Md5 and Size attributes, as CreateXml writes them. An item is queued
            // when its local file is missing or its MD5 differs. Any exception ends the whole scan
            // in the catch block, and items queued before it stay in the lists.
            string logtxt;
            try
            {
                logtxt = "";
                XmlDocument XDcoument = new XmlDocument();
                XDcoument.Load(".\\" + "\\" + "UpdateTemp" + "\\\\" + "AutoUpdate.xml");
                //获取根节点信息     
                XmlElement XRoot = XDcoument.DocumentElement;
                // Each child is cast to XmlElement, so a non-element child such as an XML comment
                // makes the cast throw and ends the scan.
                foreach (XmlElement X1 in XRoot)
                {
                    XmlNodeList XNodeList2 = X1.ChildNodes;
                    foreach (XmlElement XNode2 in XNodeList2)
                    {
                        Console.WriteLine(XNode2.Attributes["Name"].Value);
                        Console.WriteLine(XNode2.Attributes["Src"].Value);
                        // Items whose Src\Name path resolves outside the working directory are
                        // logged and skipped before any file is opened.
                        if (!IsInBaseDir(XNode2.Attributes["Src"].Value + "\\" + XNode2.Attributes["Name"].Value))
                        {
                            logtxt = "文件名" + XNode2.Attributes["Name"].Value + "路径不在程序目录内，已跳过";
                            GlobalData.WriteLogToFile(logtxt);
                            continue;
                        }
                        string filepath = "";
                        // An existing local file is hashed and queued only if its hash differs. A
                        // missing file goes to the else branch and is always queued.
                        if (File.Exists(XNode2.Attributes["Src"].Value + "\\" + XNode2.Attributes["Name"].Value))      
                        {
                            filepath = XNode2.Attributes["Src"].Value + "\\" + XNode2.Attributes["Name"].Value;
                            // GetFileName strips any folder part from Name, so the file that is
                            // hashed is Src\filename.
                            string filename = System.IO.Path.GetFileName(XNode2.Attributes["Name"].Value);
                            // FileShare.ReadWrite lets the file be read even while another process
                            // has it open for writing.
                            FileStream get_file = new FileStream(
                                    XNode2.Attributes["Src"].Value + "\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            filepath = XNode2.Attributes["Src"].Value + "\\" + filename;
                            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                            byte[] retVal = md5.ComputeHash(get_file);
                            get_file.Close();
                            StringBuilder sb = new StringBuilder();

                            // Each byte becomes two lowercase hex digits, giving 32 characters for
                            // MD5's 16 bytes. The comparison below is case-sensitive, so the
                            // manifest must hold lowercase hashes, as CreateXml writes them.
                            for (int i = 0; i < retVal.Length; i++)
                                sb.Append(retVal[i].ToString("x2"));
                            if (XNode2.Attributes["Md5"].Value != Convert.ToString(sb))
                            {
                                // When Src is exactly ".\", no extra separator is inserted. Src
                                // ".\" with Name "a.dll" gives ".\a.dll", and Src ".\sub" gives
                                // ".\sub\a.dll". Both keep the two-character ".\" prefix that
                                // StartUpdate strips.
                                if (XNode2.Attributes["Src"].Value != ".\\")
                                {
                                    UpdateData.Upfilelist.Add(XNode2.Attributes["Src"].Value + "\\" + XNode2.Attributes["Name"].Value);
                                    UpdateData.FileSize.Add(XNode2.Attributes["Size"].Value);
                                    // Size must be numeric. Convert.ToInt64 throws otherwise,
                                    // which ends the scan after the path and size string have
                                    // already been added.
                                    UpdateData.AllSize += Convert.ToInt64(XNode2.Attributes["Size"].Value);
                                    logtxt = "文件名" + XNode2.Attributes["Name"].Value + "MD5码：" + XNode2.Attributes["Md5"].Value + "本地MD5" + sb;
                                    GlobalData.WriteLogToFile(logtxt);
                                }
                                else
                                {
                                    UpdateData.Upfilelist.Add(XNode2.Attributes["Src"].Value + XNode2.Attributes["Name"].Value);
                                    UpdateData.FileSize.Add(XNode2.Attributes["Size"].Value);
                                    UpdateData.AllSize += Convert.ToInt64(XNode2.Attributes["Size"].Value);
                                    logtxt = "文件名" + XNode2.Attributes["Name"].Value + "MD5码：" + XNode2.Attributes["Md5"].Value + "本地MD5" + sb;
                                    GlobalData.WriteLogToFile(logtxt);
                                }
                            }

                        }
                        else
                        {
                            // Files that are missing locally are queued with the same path rule
                            // and logged as newly added.
                            if (XNode2.Attributes["Src"].Value != ".\\")
                            {
                                UpdateData.Upfilelist.Add(XNode2.Attributes["Src"].Value + "\\" + XNode2.Attributes["Name"].Value);
                                UpdateData.FileSize.Add(XNode2.Attributes["Size"].Value);
                                UpdateData.AllSize += Convert.ToInt64(XNode2.Attributes["Size"].Value);
                                logtxt = "文件名" + XNode2.Attributes["Name"].Value + "新增加文件";
                                GlobalData.WriteLogToFile(logtxt);
                            }
                            else
                            {
                                UpdateData.Upfilelist.Add(XNode2.Attributes["Src"].Value + XNode2.Attributes["Name"].Value);
                                UpdateData.FileSize.Add(XNode2.Attributes["Size"].Value);
                                UpdateData.AllSize += Convert.ToInt64(XNode2.Attributes["Size"].Value);
                                logtxt = "文件名" + XNode2.Attributes["Name"].Value + "新增加文件";
                                GlobalData.WriteLogToFile(logtxt);
                            }
                        }                   
                    }       
                }
            }
            catch (Exception ex)
            {
                // Logs the line number and file name with the exception. Lists filled so far are
                // kept.
                int LineNum = H5sdkLog.GetLineNum();
                string filename = H5sdkLog.GetCurSourceFileName();
                
                H5sdkLog h5log = H5sdkLog.h5log;
                h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
            }
            
            
        }
        
        /// <summary>
        /// 判断相对路径是否位于程序当前目录内
        /// </summary>
        private static bool IsInBaseDir(string relPath)
        {
            // Resolves the path against the current directory after turning backslashes into the
            // platform separator. It then checks, ignoring case, that the result starts with the
            // current directory plus a separator. "..\other\a.dll" fails and ".\sub\a.dll" passes.
            // The trailing separator stops a sibling folder such as "app2" from matching a base of
            // "app". Paths that cannot be resolved throw and return false, so the item is skipped.
            try
            {
                // TrimEnd followed by one appended separator ensures the base ends in exactly one
                // separator.
                string baseDir = Path.GetFullPath(".").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(relPath.Replace('\\', Path.DirectorySeparatorChar));
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a manifest with one ITEM for each .dll, .exe, .config, .xml, .png and .ico file
        /// under Currpath's subdirectories and the working directory. Each ITEM records the name,
        /// length, Src directory string and lowercase MD5. The file is saved as AutoUpdate.xml in
        /// the working directory, replacing any earlier one. The dirs field is read here, so
        /// entries from earlier calls are scanned again.
        /// </summary>
        public void CreateXml(string Currpath)
        {
            XmlDocument XML = new XmlDocument();
            XmlDeclaration XDceleration = XML.CreateXmlDeclaration("1.0", "", "yes");
            XmlNode root = XML.CreateElement("rootNodeName");
            XML.AppendChild(XDceleration);
            XmlElement ULE = XML.CreateElement("Update");
            XML.AppendChild(ULE);
            XmlNode ULN = XML.CreateElement("UpdateList");

            //需要遍历打包文件的目录
            GetDirs(Currpath);
            // The working directory is added after the recursive listing, under Src ".\", which
            // matches the special case in GetFilelist.
            dirs.Add(".\\");
            // Each ArrayList entry is cast to string.
            foreach (String dir in dirs)
            {
                DirectoryInfo getDir = new DirectoryInfo(dir);
                
                // Each extension has its own loop with identical steps. A file that fails to open
                // or hash is logged and left out, and the other files are still listed.
                foreach (FileInfo file in getDir.GetFiles("*.dll"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        // The length is read before hashing and becomes the Size that GetFilelist
                        // adds to AllSize.
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        // The node is appended only after every step has succeeded, so no partly
                        // filled ITEM is written.
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                // Same steps for executables.
                foreach (FileInfo file in getDir.GetFiles("*.exe"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                // Same steps for configuration files.
                foreach (FileInfo file in getDir.GetFiles("*.config"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                // Same steps for XML files. An AutoUpdate.xml left in the working directory by an
                // earlier run is listed too, with its old hash.
                foreach (FileInfo file in getDir.GetFiles("*.xml"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                // Same steps for PNG images.
                foreach (FileInfo file in getDir.GetFiles("*.png"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                // Same steps for icon files.
                foreach (FileInfo file in getDir.GetFiles("*.ico"))
                {
                    try
                    {
                        XmlElement node = XML.CreateElement("ITEM");
                        string filename = System.IO.Path.GetFileName(file.FullName);
                        FileStream get_file = new FileStream(
                            dir + ".\\" + filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        long getFileLen = get_file.Length;
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(get_file);
                        get_file.Close();

                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < retVal.Length; i++)
                            sb.Append(retVal[i].ToString("x2"));
                        node.SetAttribute("Name", filename);
                        node.SetAttribute("Size", Convert.ToString(getFileLen));
                        node.SetAttribute("Src", dir);
                        node.SetAttribute("Md5", Convert.ToString(sb));
                        ULN.AppendChild(node);
                    }
                    catch (Exception ex)
                    {
                        int LineNum = H5sdkLog.GetLineNum();
                        string filename = H5sdkLog.GetCurSourceFileName();
                        
                        H5sdkLog h5log = H5sdkLog.h5log;
                        h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + LineNum + H5sdkLog.H5Log.Nameinfo + filename + ex);
                    }
                }
                
                
            }

            // The list is attached only after all directories have been scanned.
            ULE.AppendChild(ULN);
            XML.Save("AutoUpdate.xml");
        }

        /// <summary>
        /// 获得更新内容
        /// </summary>
        public void GetContent()
        {
            UpdateData.UpContent = "";
            for (int i = 0;i<UpdateData.Versioninfonew.Count;i++)
            {
                if (UpdateData.Versioninfonew[i] == UpdateData.Versioninfo.Last())
                {
                    for (int j = 1; j < UpdateData.Versioninfonew.Count - i; j++)
                    {
                        UpdateData.UpContent += UpdateData.Versioninfonew[i + j] + " 版本:" + UpdateData.Contentinfonew[i + j] + "\n";
                    }
                        // Stops at the first match, so a repeated version string uses only its
                        // first position.
                        return;
                }
            }
        }
        /// <summary>
        /// 判断更新类型
        /// </summary>
        public void StartUpdate()
        {

            string currentVersion = Convert.ToString(UpdateData.Versioninfo.Last());
            string[] currentParts = currentVersion.Split('.');
            string newVersion = Convert.ToString(UpdateData.Versioninfonew.Last());
            string[] newParts = newVersion.Split('.');
            
            //强制更新
            if (currentParts[0] != newParts[0] || currentParts[1] != newParts[1])
            {
                // The forced path exits the process whether the user clicks OK or Cancel. With OK,
                // the file list is built and the update form runs modally first, and the exit
                // happens after that form closes.
                if (MessageBox.Show(UpdateData.UpContent, "强制更新提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    GetFilelist();
                    FroceUpdate();
                }
                Environment.Exit(0);
            }
            //选择更新
            else if (currentParts[2] != newParts[2])
            {
                if (MessageBox.Show(UpdateData.UpContent, "更新提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    GetFilelist();
                    // BeginInvoke queues the form on the first open form's UI thread and returns
                    // immediately. With no open form, indexing OpenForms throws.
                    threadProcess = () =>
                    {
                        UpdateForm updateForm = new UpdateForm();
                        updateForm.ShowDialog();
                    };
                    Application.OpenForms[0].BeginInvoke(threadProcess);// 在程序的界面线程上显示（Mono 的 X11 不容两个界面线程）
                    
                }
            }
            //静默更新
            else if(currentParts[3] != newParts[3])
            {
                // The silent flag is set before the file list is built and the downloads are
                // started.
                UpdateData.SILENT_FLAG = true;
                GetFilelist();
                for(int i = 0; i < UpdateData.Upfilelist.Count; i++)
                {
                    // Removes the two-character ".\" prefix from each entry, so ".\sub\a.dll"
                    // becomes "sub\a.dll" before it is appended to DOWN_PATH.
                    string DownName = UpdateData.Upfilelist[i].Remove(0,2);
                    string RqUrl = UpdateData.Upfilelist[i].Substring(2);
                    string url = UpdateData.DOWN_PATH + RqUrl;
                    GlobalData.SilentDownFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, url);
                }

                // Updatedemo.exe is started from the startup folder right after the downloads are
                // requested.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\Updatedemo.exe");
            }
            //不更新
            else
            {
               
            }

        }
        
        /// <summary>
        /// 强制更新
        /// </summary>
        private void FroceUpdate()
        {
            // ShowDialog blocks the caller until the update form closes.
            UpdateForm UFO = new UpdateForm();
             UFO.ShowDialog();
        }
        
        /// <summary>
        /// 选择更新
        /// </summary>
        private void ChoiceUpdate()
        {
            // Shows the update form modally, in the same way as FroceUpdate.
            UpdateForm UFO = new UpdateForm();
            UFO.ShowDialog();          
        }
        /// <summary>
        /// 获取文件夹下所有的文件
        /// </summary>
        /// <param name="path">目录的相对地址位置</param>
        /// <returns>所有的文件（包含目录子文件）</returns>
        public List<string> GetFiles(string path)
        {
            // Walks the tree recursively and returns bare file names without folders. The folder's
            // own files come first, then each subdirectory depth-first, so same-named files in
            // different folders appear more than once.
            List<string> dirs = Directory.GetDirectories(path).ToList<string>();
            List<string> files = Directory.GetFiles(path).ToList<string>();

            List<string> allFiles = new List<string>();

            foreach (string file in files)
            {
                allFiles.Add(Path.GetFileName(file));
            }

            foreach (string dir in dirs)
            {
                List<string> subFiles = GetFiles(dir);
                allFiles.AddRange(subFiles);
            }

            return allFiles;
        }

        /// <summary>
        /// Adds every subdirectory to the dirs field in depth-first pre-order. Each entry is a path
        /// as Directory.GetDirectories returns it, that is dirPath joined with the name.
        /// </summary>
        public void GetDirs(string dirPath)
        {
            if (Directory.GetDirectories(dirPath).Length > 0)
            {
                string str;
                String[] dirStr = Directory.GetDirectories(dirPath);
                for (int i = 0; i < dirStr.Length; i++)
                {
                    str = (String)dirStr[i];
                    dirs.Add(str);
                    GetDirs(str);
                }
            }
        }

        /// <summary>
        /// 资源复制
        /// </summary>
        public static void CopyFile(string Filepath)
        {
            // Copies a tree into the working directory, subfolders first, dropping the first two
            // segments of each folder path.
            List<string> ListMenu = Directory.GetDirectories(Filepath).ToList<String>();


            foreach (var menu in ListMenu)
            {
                CopyFile(menu);
            }


            foreach (string file in Directory.GetFiles(Filepath))
            {
                // For ".\UpdateTemp\sub", Dirindex is 1 and EntXindex is 10, so Finindex is 11.
                // Removing 12 characters leaves "\sub", and the target becomes ".\sub".
                int Dirindex = Filepath.IndexOf("\\");
                int EntXindex = Filepath.Substring(Dirindex + 1).IndexOf("\\");
                int Finindex = Dirindex + EntXindex;
                string tempFilepath = "." + Filepath.Remove(0, Finindex + 1);
                Console.WriteLine(tempFilepath);
                if (!Directory.Exists(tempFilepath))
                {
                    Directory.CreateDirectory(tempFilepath);
                }
                // Existing files at the target are overwritten.
                File.Copy(file, tempFilepath + "\\" + Path.GetFileName(file), true);
            }
        }
    }
}

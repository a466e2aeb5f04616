/*
 * Static, process-wide settings and accumulators for an update run: directory and file names, a
 * silent flag, old and new version and content lists, the list of files to update with their
 * sizes, and a running total size. Every member is a static field that any code can change. No
 * list is cleared here, so a second run appends to the entries left by the first. CurrPath
 * captures the current directory once, when the type is initialised. DOWM_MAX is 1024 × 1024 × 10,
 * which is 10,485,760.
 */
using System;
using System.Collections.Generic;


namespace AddIns_Global_View
{
    /// <summary>
    /// 存储一些线程使用的数据
    /// </summary>
    public class UpdateData
    {
        /// <summary>
        /// Builds an empty instance; all state is static, so instances share nothing of their own.
        /// </summary>
        public UpdateData() { }
        //临时的文件夹
       public static string DOWN_PATH = "Update\\";
       /// <summary>
       /// Relative paths, resolved against the process's current directory each time they are used,
       /// not against CurrPath.
       /// </summary>
       public static string TEMP_PATH = "./UpdateTemp";
       public static string WTEMP_PATH = "Update";
       public static string JINGMO_PATH = "./SilentTemp";//不经过操作符的

       //是否静默的标志
       public static  bool SILENT_FLAG = false;

       public static  string UPDATE_VERSIONINFO = "Versioninfo.xml";
       public static string UPDATE_ATTOPUDATE = "AutoUpdate.xml";
       public static string UPDATE_EXE = "Updatedemo.exe";
      //更新时的内容框
       public static string UpContent = "更新内容：\n";


       //用来装版本信息
       public static List<string> Versioninfo = new List<string>();
       public static List<string> Contentinfo = new List<string>();

       /// <summary>
       /// Kept apart from Versioninfo and Contentinfo so the old and new entries can be compared.
       /// </summary>
       public static List<string> Versioninfonew = new List<string>();
       public static List<string> Contentinfonew = new List<string>();

        //保存当前客户端目录的路径
       public static string CurrPath = Environment.CurrentDirectory;
      //要更新的文件信息
       public static List<string> Upfilelist = new List<string>();
       //每个文件的大小
       public static List<string> FileSize = new List<string>();
       //所有文件的总大小
       public static long AllSize = 0;
       
       //文件的最大大小
       public static uint DOWM_MAX = 1024 * 1024 *10;
    }

}

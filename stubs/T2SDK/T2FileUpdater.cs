// Stand-in for the T2 trading SDK: the file updater, which asks the update service for the files
// that are newer than the client's. The service here is the folder "T2Update" beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Alnonex.Framework.Communication
{
    public class T2FileUpdater
    {
        private readonly string clientDir;
        private readonly string serverDir;
        private OnRecvFileListEventHandler onReceiveFileList;

        internal T2FileUpdater(string clientDir)
        {
            this.clientDir = clientDir;
            serverDir = Path.Combine(clientDir, "T2Update");
        }

        /// <summary>Raised (on a worker thread) with the list of newer files once a handler is attached.</summary>
        public event OnRecvFileListEventHandler OnReceiveFileList
        {
            add
            {
                onReceiveFileList += value;
                ThreadPool.QueueUserWorkItem(o => value(this, GetNewerFiles()));
            }
            remove { onReceiveFileList -= value; }
        }

        internal List<T2UpdateFileInfo> GetNewerFiles()
        {
            List<T2UpdateFileInfo> list = new List<T2UpdateFileInfo>();
            if (!Directory.Exists(serverDir)) return list;
            foreach (string file in Directory.GetFiles(serverDir))
            {
                FileInfo offered = new FileInfo(file);
                FileInfo local = new FileInfo(Path.Combine(clientDir, offered.Name));
                if (!local.Exists || local.LastWriteTimeUtc < offered.LastWriteTimeUtc)
                    list.Add(new T2UpdateFileInfo { FileName = offered.Name, Size = offered.Length, FileTime = offered.LastWriteTime });
            }
            return list;
        }

        /// <summary>Total size of the files, as text (e.g. "1.25MB").</summary>
        public string GetTotalSize(List<T2UpdateFileInfo> filelist)
        {
            long total = 0;
            foreach (T2UpdateFileInfo f in filelist) total += f.Size;
            if (total >= 1024 * 1024) return (total / 1024.0 / 1024.0).ToString("0.##") + "MB";
            if (total >= 1024) return (total / 1024.0).ToString("0.##") + "KB";
            return total + "B";
        }

        /// <summary>Time of the newest file, as text.</summary>
        public string GetFileTime(List<T2UpdateFileInfo> filelist)
        {
            DateTime newest = DateTime.MinValue;
            foreach (T2UpdateFileInfo f in filelist) if (f.FileTime > newest) newest = f.FileTime;
            return newest.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

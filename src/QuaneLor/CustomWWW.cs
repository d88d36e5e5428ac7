/*
 * Wraps a UnityEngine.WWW request for a path. When a "file" path names an existing file whose path
 * contains any character above 0x7F, the file is first copied into Application.persistentDataPath
 * under a generated name, and the request loads that copy instead. Dispose releases the request
 * and deletes the copy if one was made.
 */
namespace QuaneLor
{
    using System.IO;
    using UnityEngine;

    public class CustomWWW
    {
        private bool m_ContainCHS;
        private string m_TargetPath;

        public CustomWWW(string path)
        {
            this.m_TargetPath = path;
            // Only paths starting with "file" are checked. Any other path is passed to WWW
            // unchanged.
            if (path.StartsWith("file"))
            {
                string sourceFileName = path.Replace("file://", string.Empty);
                if (sourceFileName.StartsWith("/"))
                {
                    sourceFileName = sourceFileName.Substring(1, sourceFileName.Length - 1);
                }
                if (File.Exists(sourceFileName))
                {
                    this.CheckContainCHS(sourceFileName);
                    if (this.m_ContainCHS)
                    {
                        // If the name has no '.', LastIndexOf gives -1 and the whole path becomes
                        // the extension.
                        string extension = sourceFileName.Substring(sourceFileName.LastIndexOf('.') + 1);
                        // The copy is named extension, then an id of its own, then extension
                        // again, so the original file type is kept.
                        string copyName = extension + "-" + System.Guid.NewGuid().ToString("N") + "." + extension;
                        this.m_TargetPath = Application.persistentDataPath + "/" + copyName;
                        File.Copy(sourceFileName, this.m_TargetPath, true);
                        this.m_TargetPath = "file:///" + this.m_TargetPath;
                    }
                }
            }
            this.www = new WWW(this.m_TargetPath);
        }

        private void CheckContainCHS(string path)
        {
            for (int i = 0; i < path.Length; i++)
            {
                // Any character above 0x7F counts, not only Chinese ones. The first such character
                // ends the scan.
                if (path[i] > '\x007f')
                {
                    this.m_ContainCHS = true;
                    return;
                }
            }
            this.m_ContainCHS = false;
        }

        public void Dispose()
        {
            this.www.Dispose();
            if (this.m_ContainCHS)
            {
                File.Delete(this.m_TargetPath.Replace("file:///", string.Empty));
            }
        }

        public string error
        {
            get
            {
                if (this.www == null)
                {
                    return "WWW is Not Ready";
                }
                return this.www.error;
            }
        }

        public UnityEngine.WWW www { get; private set; }
    }
}

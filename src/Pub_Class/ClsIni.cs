/*
 * Reads and writes INI files as UTF-8 text lines, matching section and key names without regard to
 * case and trimming names and values. FindFile first turns the given path into one that exists on
 * disk where it can. ReadIni returns the NotFound text when the file, section or key is missing.
 * WriteIni replaces a key in place or inserts it, adding the section at the end of the file when
 * needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Pub_Class
{
    /// <summary>
    /// INI 文件读写（节、键、值）
    /// </summary>
    public class ClsIni
    {
        /// <summary>
        /// A stored value equal to this text cannot be told apart from a missing key.
        /// </summary>
        public const string NotFound = "没有找到！";

        //路径里的 \ 和 / 都当分隔符，文件名不分大小写（与 Windows 相同）
        private static string FindFile(string sFile)
        {
            string sPath = sFile.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            if (File.Exists(sPath)) return sPath;
            string sDir = Path.GetDirectoryName(sPath);
            if (string.IsNullOrEmpty(sDir)) sDir = ".";
            if (Directory.Exists(sDir))
            {
                foreach (string f in Directory.GetFiles(sDir))
                {
                    // Only the file name is compared without case; the directory must exist as
                    // given.
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(sPath), StringComparison.OrdinalIgnoreCase)) return f;
                }
            }
            // With no match the normalized path is returned, so WriteIni creates the file there.
            return sPath;
        }

        public static string ReadIni(string sSection, string sKey, string sFile)
        {
            string sPath = FindFile(sFile);
            if (!File.Exists(sPath)) return NotFound;
            string sCur = "";
            foreach (string sLine in File.ReadAllLines(sPath, Encoding.UTF8))
            {
                string s = sLine.Trim();
                if (s.StartsWith("[") && s.EndsWith("]")) sCur = s.Substring(1, s.Length - 2).Trim();
                else if (string.Equals(sCur, sSection, StringComparison.OrdinalIgnoreCase) && s.Contains("="))
                {
                    // The split is at the first '=', so a value may contain '=': "PassWord=a=b"
                    // reads as "a=b".
                    int i = s.IndexOf('=');
                    if (string.Equals(s.Substring(0, i).Trim(), sKey, StringComparison.OrdinalIgnoreCase)) return s.Substring(i + 1).Trim();
                }
            }
            return NotFound;
        }

        public static bool WriteIni(string sSection, string sKey, string sValue, string sFile)
        {
            try
            {
                string sPath = FindFile(sFile);
                List<string> lines = File.Exists(sPath) ? new List<string>(File.ReadAllLines(sPath, Encoding.UTF8)) : new List<string>();
                string sCur = null;
                int iSection = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string s = lines[i].Trim();
                    if (s.StartsWith("[") && s.EndsWith("]"))
                    {
                        // Only the first section with the wanted name is searched; reaching the
                        // next header ends the loop.
                        if (iSection >= 0) break;
                        sCur = s.Substring(1, s.Length - 2).Trim();
                        if (string.Equals(sCur, sSection, StringComparison.OrdinalIgnoreCase)) iSection = i;
                    }
                    else if (iSection >= 0 && s.Contains("=") && string.Equals(s.Substring(0, s.IndexOf('=')).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                    {
                        // The line is rewritten with the caller's spelling of the key and without
                        // its original spacing.
                        lines[i] = sKey + "=" + sValue;
                        File.WriteAllLines(sPath, lines.ToArray(), new UTF8Encoding(false));
                        return true;
                    }
                }
                if (iSection < 0)
                {
                    lines.Add("[" + sSection + "]");
                    iSection = lines.Count - 1;
                }
                // New keys go right after the header: writing UserName into "[Erp]", "Server=a"
                // gives "[Erp]", "UserName=x", "Server=a".
                lines.Insert(iSection + 1, sKey + "=" + sValue);
                File.WriteAllLines(sPath, lines.ToArray(), new UTF8Encoding(false));
                return true;
            }
            catch (Exception e)
            {
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }
    }
}

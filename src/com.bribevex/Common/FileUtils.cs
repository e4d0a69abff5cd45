/*
 * Wraps System.IO calls so that every copy or write first creates the destination's parent
 * directory, and text is written with Global.UTF8; reads pass straight through, and a delete skips
 * a file that is not there.
 */
using System.IO;

namespace com.bribevex.Common
{
    // 文件读写, 写入前自动创建所在目录
    public static class FileUtils
    {
        public static void FileCopy(string srcPath, string dstPath)
        {
            CreateParentDirectory(dstPath);
            File.Copy(srcPath, dstPath, true);
        }

        public static void FileDelete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static void WriteAllLines(string path, string[] lines)
        {
            CreateParentDirectory(path);
            File.WriteAllLines(path, lines, Global.UTF8);
        }

        public static void WriteAllText(string path, string text)
        {
            CreateParentDirectory(path);
            File.WriteAllText(path, text, Global.UTF8);
        }

        private static void CreateParentDirectory(string path)
        {
            // Path.GetDirectoryName gives an empty or null result for a bare name such as "a.txt"
            // or a root path, so no directory is created and the path is used as given.
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}

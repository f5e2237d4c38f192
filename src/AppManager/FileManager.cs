/*
 * Wraps two file-system helpers: one creates a folder only when it is missing, and the other
 * returns the process's current working directory.
 */
using System.IO;

namespace AppManager
{
    public static class FileManager
    {
        // 指定フォルダーがなければ作る
        public static void CheckExistDirectoryAndCreate(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        public static string GetCurrentDirectory()
        {
            return Directory.GetCurrentDirectory();
        }
    }
}

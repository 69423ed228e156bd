using System.IO;

namespace DataAccess
{
    public class TextFileTool
    {
        /// <summary>
        /// Whether the file exists.
        /// </summary>
        public static bool CheckFile(string path)
        {
            return File.Exists(path);
        }
    }
}

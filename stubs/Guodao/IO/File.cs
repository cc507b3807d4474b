// 替身：Guodao 工具库的文件操作（stand-in for the maker's own utility library; called members only）
using System.IO;

namespace Guodao.IO
{
    public static class File
    {
        /// <summary>
        /// 创建存放该文件的文件夹
        /// </summary>
        public static void CreateFileDirectory(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }
    }
}

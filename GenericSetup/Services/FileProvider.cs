/*
 * Answers whether a file exists at a path, through File.Exists.
 */
using System.IO;

namespace GenericSetup.Services
{
    public class FileProvider
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}

/*
 * Checks the string path helpers for writing, appending and reading a whole file, and their null
 * results.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Player.Tests
{
    public class FileExtensionsTests
    {
        [Fact]
        public void WriteAppendAndReadBackWhole()
        {
            string path = Path.GetTempFileName();
            using (FileStream stream = path.OpenWrite())
            {
                stream.Write(Encoding.ASCII.GetBytes("abc"));
            }

            using (FileStream stream = path.OpenAppend())
            {
                stream.Write(new byte[10000]);
            }

            byte[] data = path.ReadAllBytes();

            // 3 written bytes plus 10000 appended zero bytes give 10003, so appending keeps the
            // earlier content.
            Assert.Equal(10003, data.Length);
            Assert.Equal("abc", Encoding.ASCII.GetString(data, 0, 3));
            File.Delete(path);
        }

        [Fact]
        public void ShortMissingAndEmptyPathsGiveNull()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2 });

            // A two-byte file is expected to read as null, and so are a deleted path and an empty
            // one.
            Assert.Null(path.ReadAllBytes());
            File.Delete(path);
            Assert.Null(path.ReadAllBytes());
            Assert.Null(string.Empty.ReadAllBytes());
        }
    }
}

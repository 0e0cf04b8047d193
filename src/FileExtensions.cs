/*
 * Extension methods on a path string that open FileStreams with fixed sharing and an 8192-byte
 * buffer, plus ReadAllBytes, which reads a whole file through OpenRead and returns null instead of
 * throwing on any failure.
 */
using libmpv.Extensions;
using System;
using System.IO;

public static class FileExtensions
{
    /// <summary>
    /// 以只读方式打开文件。
    /// </summary>
    /// <param name="path">文件路径。</param>
    /// <returns></returns>
    public static FileStream OpenRead(this string path)
    {
        // While the stream is open, other processes may read the file but not write it; a missing
        // file throws FileNotFoundException.
        return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 8192, FileOptions.None);
    }

    /// <summary>
    /// 创建（覆盖）文件并以写入方式打开。
    /// </summary>
    /// <param name="path">文件路径。</param>
    /// <returns></returns>
    public static FileStream OpenWrite(this string path)
    {
        // FileMode.Create truncates an existing file to zero length before writing.
        return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 8192, FileOptions.None);
    }

    /// <summary>
    /// 以追加方式打开文件。
    /// </summary>
    /// <param name="path">文件路径。</param>
    /// <returns></returns>
    public static FileStream OpenAppend(this string path)
    {
        // Append creates the file if absent and puts every write at the end, which is why only
        // write access is allowed.
        return new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read, 8192, FileOptions.None);
    }

    /// <summary>
    /// 读取文件的全部内容，失败或文件过小时返回 null。
    /// </summary>
    /// <param name="path">文件路径。</param>
    /// <returns></returns>
    public static byte[] ReadAllBytes(this string path)
    {
        if (path.IsNullOrEmpty())
        {
            return null;
        }

        try
        {
            using FileStream stream = path.OpenRead();
            long size = stream.Length;
            // Files of 0, 1 or 2 bytes are rejected as too small, returning null just like a
            // failure.
            if (size < 3L)
            {
                return null;
            }

            byte[] buffer = new byte[(int)size];
            using BinaryReader reader = new BinaryReader(stream);
            int total = 0;
            int read;
            // Reads until Read returns 0; whenever the buffer fills it grows by 8192 bytes, e.g. a
            // 10-byte file fills 10, grows to 8202, then the next read returns 0.
            do
            {
                read = reader.Read(buffer, total, buffer.Length - total);
                total += read;
                if (total == buffer.Length)
                {
                    Array.Resize(ref buffer, buffer.Length + 8192);
                }
            } while (read != 0);

            // Trims the spare capacity, so in the example above 8202 shrinks back to total 10.
            if (total < buffer.Length)
            {
                Array.Resize(ref buffer, total);
            }

            return buffer;
        }
        catch
        {
        }

        // Reached only when an exception was swallowed above.
        return null;
    }
}

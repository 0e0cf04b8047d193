/*
 * Fetches a JSON object from a remote source, falling back to a second source, and compares a date
 * field in it with a date parsed from a fixed string. When the remote date is later, it logs a
 * message field, asks the user on the UI thread, and on Yes saves configuration, starts a program
 * from the application directory and kills the current process. DownloadUrl is static shared state
 * set from the reply whenever its key is present, even when no prompt follows.
 */
using libmpv.Extensions;
using libmpv.HttpWeb;
using libmpv.Json;
using sfvip_player.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

public sealed class UpdateChecker
{
    /// <summary>
    /// Stays null until a reply contains the key at index 9, and is overwritten on each check whose
    /// reply has it.
    /// </summary>
    public static string DownloadUrl;

    /// <summary>
    /// 异步检查更新。
    /// </summary>
    /// <returns></returns>
    public static async Task CheckForUpdateAsync()
    {
        // Runs on a worker thread; every failure is swallowed by the empty catch, so the check
        // never reports errors.
        await Task.Run(async () =>
        {
            try
            {

                // 获取更新数据。
                string result = DownloadString(strs.GetStr(1));
                // A missing response, or one not starting with '{', is treated as invalid, and the
                // second source is tried instead.
                if (result?.FirstOrDefault() != '{')
                {
                    result = DownloadString(strs.GetStr(3));
                }
                var Data = JsonSerializer.DeserializeObject<Dictionary<string, object>>(result);
                // Without the date key at index 6 nothing can be compared, so the check ends
                // silently.
                if ((Data == null) || (!Data.ContainsKey(strs.GetStr(6))))
                {
                    return;
                }

                if (Data.ContainsKey(strs.GetStr(9)))
                {
                    DownloadUrl = (string)Data[strs.GetStr(9)];
                }

                // A non-string value makes the cast throw, which the outer catch swallows; an
                // unparsable date just skips the prompt.
                if ((DateTime.TryParse((string)Data[strs.GetStr(6)], out DateTime UpdateTime))
                    && (GetLastUpdateTime() < UpdateTime))
                {
                    await DispatcherHelper.InvokeSynchronouslyOnUI(async () =>
                    {
                        // If the key at index 4 is missing, the indexer throws
                        // KeyNotFoundException.
                        string Text = (string)Data[strs.GetStr(4)];
                        Log.Write(strs.GetStr(8) + Text);
                        // 用户选择是否更新？？
                        var ret = await sfvip_player.Controls.MessageBox.MessageBox.ShowAsync(null, strs.GetStr(5) + Text + strs.GetStr(7), strs.GetStr(0),
                            sfvip_player.Controls.MessageBox.MsgBoxButtons.YesNoCancel);

                        if (ret == sfvip_player.Controls.MessageBox.MsgBoxResult.Yes)
                        {
                            // Saved first because Kill ends the process at once, without normal
                            // shutdown.
                            ConfigMng.SaveConfig();
                            // The program path is resolved against the application base directory,
                            // and UseShellExecute lets the shell start it.
                            Process.Start(new ProcessStartInfo() { FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strs.GetStr(2)), UseShellExecute = true });
                            Process.GetCurrentProcess().Kill();
                        }
                    }, DispatcherPriority.Send);
                }
            }
            catch { }
        });
    }


    /// <summary>
    /// 发送web请求，结果以string形式返回。
    /// </summary>
    /// <param name="url">请求地址。</param>
    /// <returns></returns>
    public static string? DownloadString(string url)
    {
        try
        {
            using HttpWebClient httpClient = new HttpWebClient();
            string Result = httpClient.GetString(url);

            // An empty reply becomes null, so callers need only test for null.
            return Result.IsNullOrEmpty() ? null : Result;
        }
        catch
        {
        }

        return null;
    }

    /// <summary>
    /// 返回上一次检查更新的时间。
    /// </summary>
    /// <returns></returns>
    private static DateTime GetLastUpdateTime()
    {
        // Throws FormatException on an unparsable string; in CheckForUpdateAsync that lands in the
        // catch and skips the prompt.
        return DateTime.Parse(strs.GetStr(10));
    }
}

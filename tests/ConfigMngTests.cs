/*
 * Adds an account to the shared static collection, saves it, and reads config.json from the test's
 * base folder to check the saved address.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using libmpv.Json;
using sfvip_player.Classes;
using sfvip_player.Helpers;
using Xunit;

namespace Player.Tests
{
    public class ConfigMngTests
    {
        [Fact]
        public void SaveConfigWritesTheAccountsBesideTheProgram()
        {
            ConfigMng.Accounts.Add(new Account { Name = "news", Address = "http://localhost/list.m3u" });

            ConfigMng.SaveConfig();

            byte[] data = Path.Combine(AppContext.BaseDirectory, "config.json").ReadAllBytes();
            var saved = JsonSerializer.DeserializeObject<List<Account>>(Encoding.UTF8.GetString(data));
            // Accounts is static and may already hold entries, so only the last saved item is
            // checked.
            Assert.Equal("http://localhost/list.m3u", saved[^1].Address);
        }
    }
}

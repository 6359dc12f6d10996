using Microsoft.Win32;
using Xunit;

namespace Noteee.Tests
{
    public class storeaccounttests
    {
        // The remembered login that login reads at start, and the log-out that clears it. The password is not kept in plain text.
        [Fact]
        public void remembers_the_login_until_log_out()
        {
            storeaccount account = new storeaccount();
            account.WriteAccount("remembered@example.com", "secret");

            Assert.True(account.CheckAccount());
            Assert.Equal(new[] { "remembered@example.com", "secret" }, account.ReadAccount());
            Assert.NotEqual("secret", Properties.Settings.Default.password);

            account.DeleteAccount();
            Assert.False(account.CheckAccount());

            // registryclass keeps the same account in the user registry; setaccount leaves a stored account alone.
            registryclass registry = new registryclass("Software\\Noteee.Tests", "remembered@example.com", "secret");
            registry.removeaccount();
            Assert.True(registry.setaccount());

            Assert.Equal(new[] { "remembered@example.com", "secret" }, registry.getaccount());
            Assert.NotEqual("secret", Registry.CurrentUser.OpenSubKey("Software\\Noteee.Tests").GetValue("password"));
            Assert.True(registry.removeaccount());
        }
    }
}

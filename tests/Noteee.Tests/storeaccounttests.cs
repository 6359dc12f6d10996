using Xunit;

namespace Noteee.Tests
{
    public class storeaccounttests
    {
        // The remembered login that login reads at start, and the log-out that clears it.
        [Fact]
        public void remembers_the_login_until_log_out()
        {
            storeaccount account = new storeaccount();
            account.WriteAccount("remembered@example.com", "secret");

            Assert.True(account.CheckAccount());
            Assert.Equal(new[] { "remembered@example.com", "secret" }, account.ReadAccount());

            account.DeleteAccount();
            Assert.False(account.CheckAccount());
        }
    }
}

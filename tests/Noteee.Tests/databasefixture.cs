using System;
using FirebaseServer;

namespace Noteee.Tests
{
    // Starts the database stand-in inside the test process on the port of the firebasepath setting.
    public class databasefixture : IDisposable
    {
        private readonly DatabaseServer server;

        public databasefixture()
        {
            server = new DatabaseServer(new Uri(Properties.Settings.Default.firebasepath).Port);
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}

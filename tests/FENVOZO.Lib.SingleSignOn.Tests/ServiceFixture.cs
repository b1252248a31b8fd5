using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Web.Configuration;
using System.Web.Security;
using Xunit;

namespace FENVOZO.Lib.SingleSignOn.Tests {
    /// <summary>
    /// Starts the stand-in sign-on service (stubs/MembershipService) on a free port for the whole
    /// run and writes the static key file.
    /// </summary>
    public sealed class ServiceFixture : IDisposable {
        public const string Key = "static-test-key";
        private readonly Process service;

        public string Url { get; private set; }
        public string KeyFile { get; private set; }

        public ServiceFixture() {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            string script = Path.Combine(dir, "stubs", "MembershipService", "membership_service.py");
            service = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0 " + Key) {
                UseShellExecute = false, RedirectStandardOutput = true });
            string line = service.StandardOutput.ReadLine() ?? throw new InvalidOperationException("The stand-in service did not start.");
            Url = line.Substring(line.IndexOf("http", StringComparison.Ordinal));

            KeyFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xkey");
            MediumTrustSecurity.WriteKeyFile(KeyFile, Key);
        }

        /// <summary>
        /// A provider set up in static mode with the same Initialize call the host makes.
        /// </summary>
        public WebServiceMembershipProvider CreateProvider(string keyFile) {
            WebServiceMembershipProvider provider = new WebServiceMembershipProvider();
            provider.Initialize("SingleSignOn", new NameValueCollection {
                { "ServiceUrl", Url }, { "ServiceMode", "Static" }, { "ServiceKeyFile", keyFile } });
            return provider;
        }

        /// <summary>
        /// Creates a user with the password "secret1" and the answer "cat" through a static-mode provider.
        /// </summary>
        public MembershipUser CreateUser(string name, string email = null) {
            MembershipCreateStatus status;
            MembershipUser user = CreateProvider(KeyFile).CreateUser(name, "secret1", email ?? name + "@example.org", "Pet?", "cat", true, null, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            return user;
        }

        /// <summary>
        /// Runs a job in an application domain of its own, as a web host runs each application, so
        /// that it starts with the provider that App.config registers and SecurityContext's
        /// process-wide state untouched by the other tests.
        /// </summary>
        public void RunInHost(CrossAppDomainDelegate job) {
            AppDomain host = AppDomain.CreateDomain("host", null, AppDomain.CurrentDomain.SetupInformation);
            try {
                host.SetData("ServiceUrl", Url);
                host.SetData("Job", job);
                host.DoCallBack(RunJob);
                string failure = (string)host.GetData("Failure");
                Assert.True(failure == null, failure);
            }
            finally {
                AppDomain.Unload(host);
            }
        }

        private static void RunJob() {
            AppDomain host = AppDomain.CurrentDomain;
            // The config names the service's address, and this run's port is only known now: set
            // it before Membership loads the registered provider.
            MembershipSection section = (MembershipSection)WebConfigurationManager.GetSection("system.web/membership");
            section.Providers["SingleSignOn"].Parameters["ServiceUrl"] = (string)host.GetData("ServiceUrl");
            try {
                ((CrossAppDomainDelegate)host.GetData("Job"))();
            }
            catch (Exception e) {
                // The library's and the assertions' exceptions do not cross domains; their text does.
                host.SetData("Failure", e.ToString());
            }
        }

        public void Dispose() {
            service.Kill();
            service.Dispose();
            File.Delete(KeyFile);
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}

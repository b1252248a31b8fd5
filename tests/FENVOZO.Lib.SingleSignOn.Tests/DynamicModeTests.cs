/*
 * Checks the provider's dynamic-key mode and the key-file helpers. Each dynamic test first creates
 * its user through the fixture's static-mode provider. It then asserts inside RunInHost, whose
 * fresh application domain loads the provider that App.config registers and starts with
 * SecurityContext's process-wide state untouched. The key-file test runs in the test domain itself
 * and checks where ResolveKeyFile points for names starting with "@" and "~/".
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.Security;
using Xunit;

namespace FENVOZO.Lib.SingleSignOn.Tests {
    /// <summary>
    /// Goes through the provider that App.config registers as the default one, in dynamic mode.
    /// </summary>
    [Collection("Service")]
    public class DynamicModeTests {
        private readonly ServiceFixture fixture;

        public DynamicModeTests(ServiceFixture fixture) {
            this.fixture = fixture;
        }

        [Fact]
        public void InitializeKeyGivesTheKeyThatEveryCallSendsUntilExpired() {
            fixture.CreateUser("jack");
            fixture.RunInHost(() => {
                Assert.True(SecurityContext.InitializeKey("jack", "secret1"));
                Assert.Equal(WebServiceSecurityMode.Dynamic, SecurityContext.Mode);
                Assert.Equal("jack", Membership.GetUser("jack", false).UserName);

                ((WebServiceMembershipProvider)Membership.Provider).ExpireKey();
                // Once the key has expired, the service answers the next call with InvalidSession,
                // and CurrentKey throws rather than returning a key.
                ServiceException refused = Assert.Throws<ServiceException>(() => Membership.GetUser("jack", false));
                Assert.StartsWith("Server Error: InvalidSession: ", refused.Message);
                ApplicationException noKey = Assert.Throws<ApplicationException>(() => SecurityContext.CurrentKey);
                Assert.Equal("Service key not initialized.", noKey.Message);
            });
        }

        [Fact]
        public void InitializeKeyWithWrongCredentialsGivesNoKey() {
            fixture.CreateUser("kate");
            fixture.RunInHost(() => {
                // With a wrong password, InitializeKey returns false instead of throwing, and no
                // key is left behind.
                Assert.False(SecurityContext.InitializeKey("kate", "wrong"));
                Assert.Throws<ApplicationException>(() => SecurityContext.CurrentKey);
            });
        }

        [Fact]
        public void KeyFileIsWrittenAndReadBackBesideTheProgramOrAboveTheLibrary() {
            string program = Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
            // A name starting with @ resolves beside the running program, whose path is the first
            // command-line argument.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(program), "sso.xkey"), MediumTrustSecurity.ResolveKeyFile("@sso.xkey"));

            string path = Path.GetTempFileName();
            MediumTrustSecurity.WriteKeyFile(path, "key <&> value");
            Assert.Equal("key <&> value", MediumTrustSecurity.ReadKeyFile(path));
            File.Delete(path);

            // "~/name" outside a web request: the folder above the library's, here one with a space.
            string site = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + " site");
            // A ~/ name resolves one folder above the library's own folder. The library is
            // therefore copied into site/bin and called there through reflection, because the
            // test's own copy would resolve against the test output folder.
            string library = Path.Combine(Directory.CreateDirectory(Path.Combine(site, "bin")).FullName, "FENVOZO.Lib.SingleSignOn.dll");
            File.Copy(typeof(MediumTrustSecurity).Assembly.Location, library);
            MediumTrustSecurity.WriteKeyFile(Path.Combine(site, "sso.xkey"), "site key");
            MethodInfo resolve = Assembly.LoadFile(library).GetType(typeof(MediumTrustSecurity).FullName).GetMethod("ResolveKeyFile");
            Assert.Equal("site key", MediumTrustSecurity.ReadKeyFile((string)resolve.Invoke(null, new object[] { "~/sso.xkey" })));
            Directory.Delete(site, true);
        }
    }
}

using System;
using System.IO;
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
                Assert.False(SecurityContext.InitializeKey("kate", "wrong"));
                Assert.Throws<ApplicationException>(() => SecurityContext.CurrentKey);
            });
        }

        [Fact]
        public void KeyFileIsWrittenAndReadBackBesideTheProgram() {
            string program = Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
            Assert.Equal(Path.Combine(Path.GetDirectoryName(program), "sso.xkey"), MediumTrustSecurity.ResolveKeyFile("@sso.xkey"));

            string path = Path.GetTempFileName();
            MediumTrustSecurity.WriteKeyFile(path, "key <&> value");
            Assert.Equal("key <&> value", MediumTrustSecurity.ReadKeyFile(path));
            File.Delete(path);
        }
    }
}

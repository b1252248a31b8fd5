/*
 * Drives each WebServiceMembershipProvider operation against the running sign-on service, using a
 * static-mode provider built from the fixture's key file. All tests share the "Service" collection
 * fixture, so they talk to one service process whose users persist from test to test. That is why
 * each test creates its own user name, and why totals over all users are checked only as lower
 * bounds. Error cases check the message of the ServiceException, which carries the service's text
 * after "Server Error: ".
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Security;
using Xunit;

namespace FENVOZO.Lib.SingleSignOn.Tests {
    [Collection("Service")]
    public class MembershipProviderTests {
        private readonly ServiceFixture fixture;
        private readonly WebServiceMembershipProvider provider;

        public MembershipProviderTests(ServiceFixture fixture) {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so each test gets its own provider on the
            // shared key file.
            provider = fixture.CreateProvider(fixture.KeyFile);
        }

        [Fact]
        public void CreatedUserIsFoundByNameAndByProviderKey() {
            MembershipUser created = fixture.CreateUser("carol");
            Assert.Equal("carol", created.UserName);
            Assert.Equal("carol@example.org", created.Email);
            Assert.True(created.IsApproved);

            MembershipUser byName = provider.GetUser("carol", false);
            Assert.Equal(created.ProviderUserKey, byName.ProviderUserKey);
            Assert.Equal("Pet?", byName.PasswordQuestion);
            Assert.Equal("carol", provider.GetUser(created.ProviderUserKey, true).UserName);
        }

        [Fact]
        public void ValidateUserLocksOutAtTheMaximumAndUnlockClearsIt() {
            fixture.CreateUser("dave");
            Assert.True(provider.ValidateUser("dave", "secret1"));
            Assert.False(provider.ValidateUser("dave", "wrong"));

            // MaxInvalidPasswordAttempts is 3, so the one failure above plus two in this loop make
            // three. That locks the user out, and even the right password then fails until
            // UnlockUser.
            for (int i = 1; i < provider.MaxInvalidPasswordAttempts; i++) provider.ValidateUser("dave", "wrong");
            Assert.True(provider.GetUser("dave", false).IsLockedOut);
            Assert.False(provider.ValidateUser("dave", "secret1"));

            Assert.True(provider.UnlockUser("dave"));
            Assert.False(provider.GetUser("dave", false).IsLockedOut);
            Assert.True(provider.ValidateUser("dave", "secret1"));
        }

        [Fact]
        public void FindsPageByNameByEmailAndAllWithTheTotal() {
            fixture.CreateUser("find-a", "a@find.test");
            fixture.CreateUser("find-b", "b@find.test");
            fixture.CreateUser("find-c", "c@other.test");
            int total;

            // % matches any text, and paging takes an index and a size. Page 1 of size 2 over the
            // three find- users skips the first two and gives only find-c, while total still
            // counts all three matches.
            MembershipUserCollection page = provider.FindUsersByName("find-%", 1, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal(new[] { "find-c" }, page.Cast<MembershipUser>().Select(u => u.UserName));

            page = provider.FindUsersByEmail("%@find.test", 0, 10, out total);
            Assert.Equal(2, total);
            Assert.Equal(new[] { "find-a", "find-b" }, page.Cast<MembershipUser>().Select(u => u.UserName));

            // Other tests add users to the same service, so only the page size is exact here.
            page = provider.GetAllUsers(0, 2, out total);
            Assert.Equal(2, page.Count);
            Assert.True(total >= 3);
        }

        [Fact]
        public void ChangesPasswordThenQuestionAndAnswer() {
            fixture.CreateUser("erin");
            Assert.True(provider.ChangePassword("erin", "secret1", "secret2"));
            Assert.True(provider.ValidateUser("erin", "secret2"));

            Assert.True(provider.ChangePasswordQuestionAndAnswer("erin", "secret2", "Town?", "york"));
            Assert.Equal("Town?", provider.GetUser("erin", false).PasswordQuestion);
        }

        [Fact]
        public void ResetPasswordGivesTheNewPasswordThatGetPasswordReturns() {
            fixture.CreateUser("fred");
            // The answer given at creation authorizes the reset, and GetPassword with the same
            // answer returns the password that ResetPassword issued.
            string password = provider.ResetPassword("fred", "cat");
            Assert.True(provider.ValidateUser("fred", password));
            Assert.Equal(password, provider.GetPassword("fred", "cat"));
        }

        [Fact]
        public void UpdateUserKeepsTheChangesAndDeleteUserRemovesIt() {
            MembershipUser user = fixture.CreateUser("gina");
            user.Email = "gina@new.test";
            user.Comment = "moved";
            user.IsApproved = false;
            // UpdateUser sends the edited user as a whole. Reading it back shows that the email,
            // comment and approval were all stored, and the new email now finds the name.
            provider.UpdateUser(user);

            MembershipUser stored = provider.GetUser("gina", false);
            Assert.Equal("gina@new.test", stored.Email);
            Assert.Equal("moved", stored.Comment);
            Assert.False(stored.IsApproved);
            Assert.Equal("gina", provider.GetUserNameByEmail("gina@new.test"));

            Assert.True(provider.DeleteUser("gina", true));
            // After deletion, a lookup by name throws instead of returning null, because the
            // service response carries no user data.
            ServiceException gone = Assert.Throws<ServiceException>(() => provider.GetUser("gina", false));
            Assert.Equal("Server Error: Response contains no data.", gone.Message);
        }

        [Fact]
        public void NewUserCountsAsOnline() {
            int before = provider.GetNumberOfUsersOnline();
            fixture.CreateUser("hank");
            // The count must rise by exactly one. That holds because tests in one collection run
            // one after another, so no other test creates users meanwhile.
            Assert.Equal(before + 1, provider.GetNumberOfUsersOnline());
        }

        [Fact]
        public void PolicyPropertiesComeFromTheService() {
            // Other tests rely on this policy: the lockout test on 3 attempts, the reset test on
            // reset and retrieval being enabled.
            Assert.True(provider.EnablePasswordReset);
            Assert.True(provider.EnablePasswordRetrieval);
            Assert.Equal(3, provider.MaxInvalidPasswordAttempts);
            Assert.Equal(0, provider.MinRequiredNonAlphanumericCharacters);
            Assert.Equal(6, provider.MinRequiredPasswordLength);
            Assert.Equal(10, provider.PasswordAttemptWindow);
            Assert.Equal(MembershipPasswordFormat.Clear, provider.PasswordFormat);
            Assert.Equal("", provider.PasswordStrengthRegularExpression);
            Assert.True(provider.RequiresQuestionAndAnswer);
            Assert.True(provider.RequiresUniqueEmail);
        }

        [Fact]
        public void ApplicationNameIsSetThenRead() {
            provider.ApplicationName = "/shop";
            Assert.Equal("/shop", provider.ApplicationName);
        }

        [Fact]
        public void DuplicateUserNameGivesItsStatusAndNoUser() {
            fixture.CreateUser("ivy");
            MembershipCreateStatus status;
            // A duplicate name gives a null user and reports the reason in the out status, not
            // through an exception.
            Assert.Null(provider.CreateUser("ivy", "secret1", "other@example.org", "q", "a", true, null, out status));
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);
        }

        [Fact]
        public void KeyTheServiceDoesNotKnowIsRefused() {
            string keyFile = Path.GetTempFileName();
            MediumTrustSecurity.WriteKeyFile(keyFile, "unknown-key");
            // The key file is read during Initialize, so deleting it at once does no harm. The
            // unknown key is sent only with the later call, which the service refuses.
            WebServiceMembershipProvider stranger = fixture.CreateProvider(keyFile);
            File.Delete(keyFile);

            ServiceException refused = Assert.Throws<ServiceException>(() => stranger.ValidateUser("carol", "secret1"));
            Assert.StartsWith("Server Error: InvalidSession: ", refused.Message);
        }

        [Fact]
        public void ExpiredStaticKeyIsNoLongerSent() {
            // After ExpireKey the provider no longer sends the key it read, so the service refuses
            // the call just as it refuses an unknown key.
            provider.ExpireKey();
            ServiceException refused = Assert.Throws<ServiceException>(() => provider.ValidateUser("carol", "secret1"));
            Assert.StartsWith("Server Error: InvalidSession: ", refused.Message);
        }

        [Fact]
        public void InitializeNeedsServiceUrlAndAReadableKeyFile() {
            // Without ServiceUrl, Initialize throws ArgumentNullException. With the URL present
            // but no file at the key path, it throws ApplicationException about the unreadable
            // file.
            Assert.Throws<ArgumentNullException>(() => new WebServiceMembershipProvider().Initialize("SingleSignOn",
                new NameValueCollection { { "ServiceMode", "Static" }, { "ServiceKeyFile", fixture.KeyFile } }));

            ApplicationException missing = Assert.Throws<ApplicationException>(
                () => fixture.CreateProvider(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xkey")));
            Assert.StartsWith("Cannot read local key file.", missing.Message);
        }
    }
}

/*
 * Checks the transfer types with no service involved. Users go into UserCollectionResult and
 * MembershipUserServiceResponse, and what comes back is compared field by field. The User helper
 * gives each date field its own month and each user its own day, so a value copied into the wrong
 * field, or taken from the wrong user, fails the comparison.
 */
using System;
using System.Linq;
using System.Web.Security;
using FENVOZO.Lib.SingleSignOn.ServiceResponses;
using Xunit;

namespace FENVOZO.Lib.SingleSignOn.Tests {
    public class TransferTypeTests {
        private static MembershipUser User(string name, int day) {
            return new MembershipUser("SingleSignOn", name, "key-" + name, name + "@example.org", "Pet?", "note", true, false,
                new DateTime(2020, 1, day), new DateTime(2020, 2, day), new DateTime(2020, 3, day),
                new DateTime(2020, 4, day), new DateTime(2020, 5, day));
        }

        [Fact]
        public void UserCollectionCarriesEveryFieldThereAndBack() {
            MembershipUserCollection users = new MembershipUserCollection { User("lena", 1), User("mark", 2) };
            UserCollectionResult result = new UserCollectionResult();
            result.SetUserCollection(users);
            // TotalRecords follows the count of the collection that was set, here two.
            Assert.Equal(2, result.TotalRecords);

            MembershipUser back = result.GetUserCollection()["mark"];
            MembershipUser sent = users["mark"];
            Assert.Equal(new object[] { sent.UserName, sent.ProviderUserKey, sent.Email, sent.PasswordQuestion, sent.Comment, sent.IsApproved, sent.IsLockedOut,
                    sent.CreationDate, sent.LastLoginDate, sent.LastActivityDate, sent.LastPasswordChangedDate, sent.LastLockoutDate },
                new object[] { back.UserName, back.ProviderUserKey, back.Email, back.PasswordQuestion, back.Comment, back.IsApproved, back.IsLockedOut,
                    back.CreationDate, back.LastLoginDate, back.LastActivityDate, back.LastPasswordChangedDate, back.LastLockoutDate });

            // An empty collection gives a total of zero and, on the way back, null rather than an
            // empty collection.
            result.SetUserCollection(new MembershipUserCollection());
            Assert.Equal(0, result.TotalRecords);
            Assert.Null(result.GetUserCollection());
        }

        [Fact]
        public void MembershipUserResponseCarriesACopyOfTheUser() {
            MembershipUserServiceResponse response = new MembershipUserServiceResponse();
            response.SetMembershipUser(User("nina", 3));
            Assert.Equal("nina", response.Data.UserName);
            Assert.Equal("key-nina", response.Data.ProviderUserKey);
            Assert.Equal(new DateTime(2020, 3, 3), response.Data.LastActivityDate);
            // The lockout date, the last of the five dates User passes, lands in the response's
            // LastLockOutDate.
            Assert.Equal(new DateTime(2020, 5, 3), response.Data.LastLockOutDate);
        }
    }
}

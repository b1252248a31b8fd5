using System;
using System.Web.Security;

namespace FENVOZO.Lib.SingleSignOn.Example {
    /// <summary>
    /// App.config registers WebServiceMembershipProvider as the default membership provider, so
    /// every Membership call below goes to the sign-on service.
    /// Usage: Example.exe KEY USERNAME PASSWORD EMAIL
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            if (args.Length != 4) {
                Console.Error.WriteLine("Usage: Example.exe KEY USERNAME PASSWORD EMAIL");
                return 2;
            }
            // The provider reads the key file when Membership first loads it.
            MediumTrustSecurity.WriteKeyFile(MediumTrustSecurity.ResolveKeyFile("@sso.xkey"), args[0]);

            MembershipUser created = Membership.CreateUser(args[1], args[2], args[3]);
            Console.WriteLine("created: {0} <{1}> {2}", created.UserName, created.Email, created.ProviderUserKey);
            Console.WriteLine("validated: {0}", Membership.ValidateUser(args[1], args[2]));
            foreach (MembershipUser user in Membership.FindUsersByName(args[1])) {
                Console.WriteLine("found: {0} <{1}> created {2:u}", user.UserName, user.Email, user.CreationDate);
            }
            return 0;
        }
    }
}

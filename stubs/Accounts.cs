// Stand-in for the host machine's account store: replaces
// System.DirectoryServices.AccountManagement with a check against an accounts file named by the
// environment variable ACCOUNTS_FILE, one "user:password" line each ("domain\user:password" for a
// domain account).
using System;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain, ApplicationDirectory }

    public class PrincipalContext
    {
        public const string AccountsFileVariable = "ACCOUNTS_FILE";

        private readonly string name;

        public PrincipalContext(ContextType contextType) : this(contextType, null) { }

        public PrincipalContext(ContextType contextType, string name)
        {
            this.name = name;
        }

        public bool ValidateCredentials(string userName, string password)
        {
            string file = Environment.GetEnvironmentVariable(AccountsFileVariable);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return false;
            string account = string.IsNullOrEmpty(name) ? userName : name + "\\" + userName;
            return File.ReadAllLines(file).Any(line => line == account + ":" + password);
        }
    }
}

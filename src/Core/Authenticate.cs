/*
 * Checks a user name and password against Windows accounts. It uses the machine's domain when the
 * computer is joined to one, and the local machine's accounts otherwise. A name containing a
 * backslash picks the domain explicitly. Any exception during the check leaves the result false,
 * so callers get a yes or no and never an exception.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.DirectoryServices.ActiveDirectory;


namespace AutoMate.Plugins.Advanced.Core
{
    public class Authenticate
    {
        public static bool AuthenticateUser(string username, string password)
        {
            bool isValid = false;
            PrincipalContext _Context;
            try
            {
                if (IsJoinedToDomain())
                {
                    if (username.Contains("\\"))
                    {
                        string[] usernameparts = username.Split(new char[] { '\\' });
                        _Context = new PrincipalContext(ContextType.Domain, usernameparts[0]);
                        isValid = _Context.ValidateCredentials(usernameparts[1], password);
                    }
                    else
                    {
                        // Without a domain prefix, the context is the domain the computer belongs
                        // to.
                        _Context = new PrincipalContext(ContextType.Domain);
                        isValid = _Context.ValidateCredentials(username, password);

                    }

                }
                else
                {
                    _Context = new PrincipalContext(ContextType.Machine);
                    isValid = _Context.ValidateCredentials(username, password);
                }
            }
            catch
            {


            }
            return isValid;

        }

        /// <summary>
        /// Domain.GetComputerDomain throws when the computer is not joined to a domain or the
        /// domain cannot be found. Any exception therefore counts as not joined, and only a
        /// completed call counts as joined.
        /// </summary>
        private static bool IsJoinedToDomain()
        {
            bool status = false;

            try
            {
                Domain _domain = Domain.GetComputerDomain();
                status = true;
            }
            catch (Exception)
            { }
            return status;

        }
    }
}

/*
 * Checks the plug-in's core helpers directly, without a host. It covers the random password
 * generator's length and character-set rules, the account-file lookup behind user authentication,
 * and the Actions.Utilities helpers that map type names to runtime types and parse text into
 * values. Within this file, only the account test changes process-wide state: an environment
 * variable, which it clears again in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Core;
using Xunit;

namespace AutoMate.Plugins.Advanced.Tests
{
    public class CoreTests
    {
        private const string Upper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ", Lower = "abcdefghijklmnopqrstuvwxyz", Digits = "0123456789";

        /// <summary>
        /// Passes only when every character of the password lies in at least one set and every set
        /// supplies at least one character. For "Ab3" with Upper, Lower and Digits both checks
        /// hold, while "AB3" fails the second check for Lower.
        /// </summary>
        private static void AssertDrawnFrom(string password, params string[] sets)
        {
            Assert.All(password, c => Assert.Contains(sets, set => set.IndexOf(c) >= 0));
            Assert.All(sets, set => Assert.Contains(password, c => set.IndexOf(c) >= 0));
        }

        [Fact]
        public void GeneratesPasswords()
        {
            RandomPassword generator = new RandomPassword();
            string standard = generator.Generate();
            // With no arguments the length varies, so only the 8 to 10 range can be asserted, and
            // all three default sets must appear.
            Assert.InRange(standard.Length, 8, 10);
            AssertDrawnFrom(standard, Upper, Lower, Digits);
            Assert.Equal(14, generator.Generate(14).Length);
            // Flags combine with |. Here the password may hold only digits, the eight bracket
            // characters and the minus sign, and each of the three groups must occur even at the
            // shortest length of 5.
            string chosen = generator.Generate(5, 7, CharacterSet.Digits | CharacterSet.Brackets | CharacterSet.Minus);
            Assert.InRange(chosen.Length, 5, 7);
            AssertDrawnFrom(chosen, Digits, "()[]{}<>", "-");
        }

        [Fact]
        public void RejectsImpossibleLengths()
        {
            RandomPassword generator = new RandomPassword();
            // An impossible length gives null rather than an exception: zero, a negative minimum,
            // or a minimum above the maximum, as in 9 to 8.
            Assert.Null(generator.Generate(0));
            Assert.Null(generator.Generate(-3, 5, CharacterSet.Digits));
            Assert.Null(generator.Generate(9, 8, CharacterSet.Digits));
        }

        [Fact]
        public void ChecksAnAccountAgainstTheAccountStore()
        {
            // The account store is a text file of name:password lines found through the
            // ACCOUNTS_FILE environment variable, so the test writes its own file and points the
            // variable at it.
            string accounts = Path.GetTempFileName();
            File.WriteAllLines(accounts, new[] { "alice:Secr3t", "bob:hunter2" });
            Environment.SetEnvironmentVariable("ACCOUNTS_FILE", accounts);
            try
            {
                Assert.True(Authenticate.AuthenticateUser("alice", "Secr3t"));
                // A match needs the name together with that user's own password. Bob's password
                // fails for alice, and an unknown name fails whatever the password.
                Assert.False(Authenticate.AuthenticateUser("alice", "hunter2"));
                Assert.False(Authenticate.AuthenticateUser("carol", "Secr3t"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ACCOUNTS_FILE", null);
                File.Delete(accounts);
            }
        }

        [Fact]
        public void HelpsWithPrimitiveTypes()
        {
            // "int32" is accepted in lower case, but the C# keyword "int" is not.
            Assert.True(Actions.Utilities.IsPrimitiveType("int32"));
            Assert.False(Actions.Utilities.IsPrimitiveType("int"));
            // IsArrayType holds only for an array of a supported primitive; a custom element type
            // or a name without [] gives false.
            Assert.True(Actions.Utilities.IsArrayType("DateTime[]"));
            Assert.False(Actions.Utilities.IsArrayType("Customer[]"));
            Assert.False(Actions.Utilities.IsArrayType("Int32"));
            Assert.Equal(42L, Actions.Utilities.CreateObject("Int64", "42"));
            Assert.Equal(typeof(double[]), Actions.Utilities.CreateArrayType("Double[]"));
            // For each of the fifteen values, GetTypeOfObject gives a name that CreateType turns
            // back into the same runtime type.
            foreach (object value in new object[] { "text", true, (byte)1, 'c', (short)2, 3, 4L, 5f, 6d, 7m, (ushort)8, 9u, 10ul, (sbyte)-1, DateTime.Today })
                Assert.Equal(value.GetType(), Actions.Utilities.CreateType(Actions.Utilities.GetTypeOfObject(value)));
        }

        [Fact]
        public void RejectsValuesAndNamesThatDoNotFit()
        {
            Assert.Throws<FormatException>(() => Actions.Utilities.CreateObject("Int32", "abc"));
            // 300 is above Byte's maximum of 255, so the parse overflows instead of wrapping.
            Assert.Throws<OverflowException>(() => Actions.Utilities.CreateObject("Byte", "300"));
            // An unsupported type such as Guid gives null instead of an exception. Unlike
            // IsPrimitiveType, the array helper does not accept the lower-case "int32".
            Assert.Null(Actions.Utilities.CreateObject("Guid", "0"));
            Assert.Null(Actions.Utilities.CreateType("Guid"));
            Assert.Null(Actions.Utilities.CreateArrayType("int32[]"));
            Assert.Null(Actions.Utilities.GetTypeOfObject(Guid.Empty));
        }
    }
}

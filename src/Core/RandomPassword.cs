namespace AutoMate.Plugins.Advanced.Core
{
    using System;
    using System.Text;
    using System.Security.Cryptography;
    using System.Collections.Generic;

    /// <summary>
    /// Class to generate cryptographically random passwords
    /// </summary>
    public class RandomPassword
    {
        //Define default min and max password lengths.
        private int DEFAULT_MIN_PASSWORD_LENGTH = 8;
        /// <summary>
        /// Generate() uses this 8..10 range; Generate(int) bypasses it and asks for one exact
        /// length.
        /// </summary>
        private int DEFAULT_MAX_PASSWORD_LENGTH = 10;

        //Define character sets to be used
        private CharacterSet Set = CharacterSet.UpperCase | CharacterSet.LowerCase | CharacterSet.Digits;
        private String PASSWORD_CHARS_LCASE = "abcdefghijklmnopqrstuvwxyz";
        private String PASSWORD_CHARS_UCASE = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private String PASSWORD_CHARS_NUMERIC = "0123456789";
        private String PASSWORD_CHARS_MINUS = "-";
        private String PASSWORD_CHARS_UNDERSCORE = "_";
        private String PASSWORD_CHARS_SPACE = " ";
        private String PASSWORD_CHARS_BRACKETS = "()[]{}<>";
        private String PASSWORD_CHARS_SPECIAL = "`~!@#$%^&*+=\\|;:'\",./?";
        /// <summary>
        /// Filled once per instance with the 128 characters whose codes run from 128 to 255.
        /// </summary>
        private String PASSWORD_CHARS_HIGHANSI = GetHighAsciiCharacters();

        /// <summary>
        /// Method to generate random password
        /// </summary>
        /// <returns>Secure random password</returns>
        public String Generate()
        {
            // Returns null instead of throwing when a length is zero or negative, or min exceeds
            // max.
            return Generate(DEFAULT_MIN_PASSWORD_LENGTH,
                            DEFAULT_MAX_PASSWORD_LENGTH, this.Set);
        }

        /// <summary>
        /// Method to geenerate random password
        /// </summary>
        /// <param name="length">length</param>
        /// <returns>string</returns>
        public String Generate(int length)
        {
            return Generate(length, length, this.Set);
        }

        /// <summary>
        /// Method to create random password
        /// </summary>
        /// <param name="minLength">Minimum password length</param>
        /// <param name="maxLength">Maximum password length</param>
        /// <param name="charSet">Character Set</param>
        /// <returns>Secure random password</returns>
        public String Generate(int minLength, int maxLength,
                                          CharacterSet charSet)
        {
            //Check min and max length validity.
            if (minLength <= 0 || maxLength <= 0 || minLength > maxLength)
                return null;

            // One array per selected flag, in a fixed order: upper, lower, digits, minus,
            // underscore, space, brackets, special, high range. The order sets which index each
            // group gets in the pools below.
            var listOfCharSet = new List<char[]>();
            if ((charSet & CharacterSet.UpperCase) == CharacterSet.UpperCase)
            {
                listOfCharSet.Add(PASSWORD_CHARS_UCASE.ToCharArray());
            }

            if ((charSet & CharacterSet.LowerCase) == CharacterSet.LowerCase)
            {
                listOfCharSet.Add(PASSWORD_CHARS_LCASE.ToCharArray());
            }

            if ((charSet & CharacterSet.Digits) == CharacterSet.Digits)
            {
                listOfCharSet.Add(PASSWORD_CHARS_NUMERIC.ToCharArray());
            }

            if ((charSet & CharacterSet.Minus) == CharacterSet.Minus)
            {
                listOfCharSet.Add(PASSWORD_CHARS_MINUS.ToCharArray());
            }

            if ((charSet & CharacterSet.Underscore) == CharacterSet.Underscore)
            {
                listOfCharSet.Add(PASSWORD_CHARS_UNDERSCORE.ToCharArray());
            }

            if ((charSet & CharacterSet.Space) == CharacterSet.Space)
            {
                listOfCharSet.Add(PASSWORD_CHARS_SPACE.ToCharArray());
            }

            if ((charSet & CharacterSet.Brackets) == CharacterSet.Brackets)
            {
                listOfCharSet.Add(PASSWORD_CHARS_BRACKETS.ToCharArray());
            }

            if ((charSet & CharacterSet.Special) == CharacterSet.Special)
            {
                listOfCharSet.Add(PASSWORD_CHARS_SPECIAL.ToCharArray());
            }

            if ((charSet & CharacterSet.HighAnsi) == CharacterSet.HighAnsi)
            {
                listOfCharSet.Add(PASSWORD_CHARS_HIGHANSI.ToCharArray());
            }

            //Define the size of the array to store the unique pool of characters
            var poolOfChars = new char[listOfCharSet.Count][];

            //Initialize the array with character sets
            for (int aIndex = 0; aIndex < listOfCharSet.Count; aIndex++)
            {
                // Each entry is a fresh array from ToCharArray, so the swaps below reorder a copy
                // and never touch the source strings.
                poolOfChars[aIndex] = listOfCharSet[aIndex];
            }

            //Define array to store the number of characters in each set
            int[] charSetLengths = new int[poolOfChars.Length];
            // Each count shrinks as characters are drawn, so the unused part of a pool is always
            // its first charSetLengths[i] entries.
            for (int aIndex = 0; aIndex < charSetLengths.Length; aIndex++)
                charSetLengths[aIndex] = poolOfChars[aIndex].Length;

            //Order in which the character sets are still to be used
            int[] charSetsRemainingOrder = new int[poolOfChars.Length];
            // Starts as 0..n-1; swaps below move used group indexes past lastRemainingSetIndex so
            // groups rotate before any repeats.
            for (int aIndex = 0; aIndex < charSetsRemainingOrder.Length; aIndex++)
                charSetsRemainingOrder[aIndex] = aIndex;

            //Use a cryptographically safe random number generator
            Random random = new CryptoRandom();

            //Now create a actual password array of size equal to random length
            char[] password = null;
            // Random.Next has an exclusive upper bound, so maxLength + 1 lets maxLength itself be
            // chosen. With 8 and 10 the length is 8, 9 or 10.
            if (minLength < maxLength)
                password = new char[random.Next(minLength, maxLength + 1)];
            else
                password = new char[minLength];

            // For three groups this is 2, the highest index still unused in this round. With no
            // flags set it is -1 and the loop below fails on the first character.
            int lastRemainingSetIndex = (charSetsRemainingOrder.Length - 1);

            for (int aIndex = 0; aIndex < password.Length; aIndex++) {
                int remainingSetIndex = 0;
                int charSetIndex = 0;
                int lastCharIndex = 0;
                int charIndex = 0;

                // The exclusive bound means index lastRemainingSetIndex itself is never drawn while
                // it is above zero, so the last unused group is only reached at index 0.
                if (lastRemainingSetIndex == 0)
                    remainingSetIndex = 0;
                else
                    remainingSetIndex = random.Next(0, lastRemainingSetIndex);

                charSetIndex = charSetsRemainingOrder[remainingSetIndex];
                // Highest index among this group's unused characters; it is 0 when one is left or
                // the group has a single character.
                lastCharIndex = charSetLengths[charSetIndex] - 1;
                if (lastCharIndex == 0)
                    charIndex = 0;
                else
                    charIndex = random.Next(0, lastCharIndex + 1);

                // Draws from the unused front of the group, so a character does not repeat within
                // a group until the group has been used up.
                password[aIndex] = poolOfChars[charSetIndex][charIndex];

                //If only one character is left in the set, reset the set to
                //its full length. Otherwise swap the picked character to the
                //end of the set, so that we dont end up picking the same
                //character again
                if (lastCharIndex == 0)
                    charSetLengths[charSetIndex] =
                                 poolOfChars[charSetIndex].Length;
                else
                {
                    // Moves the picked character to the end of the unused range, which then
                    // shrinks by one.
                    if (lastCharIndex != charIndex)
                    {
                        char temp = poolOfChars[charSetIndex][lastCharIndex];
                        poolOfChars[charSetIndex][lastCharIndex] = poolOfChars[charSetIndex][charIndex];
                        poolOfChars[charSetIndex][charIndex] = temp;
                    }
                    charSetLengths[charSetIndex]--;
                }

                // When the last group of a round is used, every group becomes available again; no
                // swap is needed because all indexes still sit in the array.
                if (lastRemainingSetIndex == 0)
                    lastRemainingSetIndex = (charSetsRemainingOrder.Length - 1);
                else
                {
                    // Same swap as for characters: the used group index goes past the shrinking
                    // bound.
                    if (lastRemainingSetIndex != remainingSetIndex)
                    {
                        int temp = charSetsRemainingOrder[lastRemainingSetIndex];
                        charSetsRemainingOrder[lastRemainingSetIndex] = charSetsRemainingOrder[remainingSetIndex];
                        charSetsRemainingOrder[remainingSetIndex] = temp;
                    }
                    lastRemainingSetIndex--;
                }
            }

            // If any group was chosen more times than it holds characters, the front is refilled
            // by resetting its count, so repeats only start then.
            return new string(password);
        }
        /// <summary>
        /// Casts each code from 128 to 255 straight to char, so they are Unicode code points, not a
        /// code page.
        /// </summary>
        private static string GetHighAsciiCharacters()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 128; i <= 255; i++)
            {
                sb.Append((char)i);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Random number source backed by a cryptographic generator
        /// </summary>
        private sealed class CryptoRandom : Random
        {
            /// <summary>
            /// A single shared generator serves every CryptoRandom instance.
            /// </summary>
            private static readonly RandomNumberGenerator Rng = new RNGCryptoServiceProvider();

            /// <summary>
            /// Random.Next(int, int) derives its result from Sample, so overriding it sends Next
            /// through the cryptographic generator.
            /// </summary>
            protected override double Sample()
            {
                byte[] bytes = new byte[8];
                Rng.GetBytes(bytes);
                // The shift keeps the top 53 bits, the precision of a double.
                ulong value = BitConverter.ToUInt64(bytes, 0) >> 11;
                // Dividing by 2^53 gives a value in [0, 1), never 1. For example a value of 2^52
                // gives 0.5.
                return value / (double)(1UL << 53);
            }
        }
    }
}

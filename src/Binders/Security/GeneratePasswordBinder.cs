/*
 * Binds the generate-password action, which works in one of two modes. One mode uses
 * character-class flags plus extra characters and a length; the other uses a pattern with an
 * optional permute flag. Load reads every key whatever the mode, giving the upper-case, lower-case
 * and digit flags a true fallback, the other classes false, and Length the text "8". Save writes
 * the mode, then only that mode's keys, then the shared exclusion and result settings, and it
 * skips several of them when they are empty or at their default. RFilter reports an empty value as
 * a missing parameter named by the matching Param constant.
 */
using AutoMate.Plugins.Advanced.Actions;
namespace AutoMate.Plugins.Advanced.Binders.Security
{
    public class GeneratePasswordBinder : GenericBinder
    {
        public GeneratePasswordBinder() { }
        private PasswordGenerationMode _PwdGenMode;
        public PasswordGenerationMode PwdGenMode
        {
            get
            {
                return _PwdGenMode;
            }
            set
            {
                _PwdGenMode = value;
                RaisePropertyChanged(nameof(PwdGenMode));
            }
        }

        private bool _bUpperCase;
        public bool bUpperCase
        {
            get
            {
                return _bUpperCase;
            }
            set
            {
                _bUpperCase = value;
                RaisePropertyChanged(nameof(bUpperCase));
            }
        }

        private bool _bSpace;
        public bool bSpace
        {
            get
            {
                return _bSpace;
            }
            set
            {
                _bSpace = value;
                RaisePropertyChanged(nameof(bSpace));
            }
        }

        private bool _bLowerCase;
        public bool bLowerCase
        {
            get
            {
                return _bLowerCase;
            }
            set
            {
                _bLowerCase = value;
                RaisePropertyChanged(nameof(bLowerCase));
            }
        }

        private bool _bSpecial;
        public bool bSpecial
        {
            get
            {
                return _bSpecial;
            }
            set
            {
                _bSpecial = value;
                RaisePropertyChanged(nameof(bSpecial));
            }
        }

        private bool _bDigits;
        public bool bDigits
        {
            get
            {
                return _bDigits;
            }
            set
            {
                _bDigits = value;
                RaisePropertyChanged(nameof(bDigits));

            }
        }

        private bool _bBrackets;
        public bool bBrackets
        {
            get
            {
                return _bBrackets;
            }
            set
            {
                _bBrackets = value;
                RaisePropertyChanged(nameof(bBrackets));
            }
        }

        private bool _bMinus;
        public bool bMinus
        {
            get
            {
                return _bMinus;
            }
            set
            {
                _bMinus = value;
                RaisePropertyChanged(nameof(bMinus));
            }
        }

        private bool _bHighAnsi;
        public bool bHighAnsi
        {
            get
            {
                return _bHighAnsi;
            }
            set
            {
                _bHighAnsi = value;
                RaisePropertyChanged(nameof(bHighAnsi));
            }
        }

        private bool _bUnderline;
        public bool bUnderline
        {
            get
            {
                return _bUnderline;
            }
            set
            {
                _bUnderline = value;
                RaisePropertyChanged(nameof(bUnderline));
            }
        }



        /// <summary>
        /// Kept as text, not a number. Nothing here parses it or checks its range, so any string,
        /// even a non-numeric one, is saved as given.
        /// </summary>
        private string _Length;
        public string Length
        {
            get
            {
                return _Length;
            }
            set
            {
                _Length = value;
                RaisePropertyChanged(nameof(Length));
            }
        }

        private string _IncludeCharacters;
        public string IncludeCharacters
        {
            get
            {
                return _IncludeCharacters;
            }
            set
            {
                _IncludeCharacters = value;
                RaisePropertyChanged(nameof(IncludeCharacters));
            }
        }


        private string _Pattern;
        public string Pattern
        {
            get
            {
                return _Pattern;
            }
            set
            {
                _Pattern = value;
                RaisePropertyChanged(nameof(Pattern));
            }
        }

        private bool _bPermute;
        public bool bPermute
        {
            get
            {
                return _bPermute;
            }
            set
            {
                _bPermute = value;
                RaisePropertyChanged(nameof(bPermute));

            }
        }

        private string _ResultVariable;
        public string ResultVariable
        {
            get
            {
                return _ResultVariable;
            }
            set
            {
                _ResultVariable = value;
                RaisePropertyChanged(nameof(ResultVariable));
            }
        }

        /// <summary>
        /// Keys under which the settings are stored. RFilter finds them by reflection from the
        /// suffix after Param, so renaming one changes which name RFilter accepts.
        /// </summary>
        public const string ParamGenerateUsing = "GENERATEUSING";
        public const string ParamLength = "LENGTH";
        public const string ParamUpperCase = "UPPERCASE";
        public const string ParamLowerCase = "LOWERCASE";
        public const string ParamDigits = "DIGITS";
        public const string ParamSpecial = "SPECIAL";
        public const string ParamBrackets = "BRACKETS";
        public const string ParamHighAnsi = "HIGHANSI";
        public const string ParamMinus = "MINUS";
        public const string ParamUnderline = "UNDERLINE";
        public const string ParamSpace = "SPACE";
        public const string ParamInclude = "INCLUDE";
        public const string ParamExcludeLookAlike = "EXCLUDELOOKALIKE";
        public const string ParamNoRepeatingCharacters = "NOREPEATINGCHARS";
        public const string ParamExclude = "EXCLUDE";
        public const string ParamResultVariable = "RESULTVARIABLE";
        public const string ParamPattern = "PATTERN";
        public const string ParamPermute = "PERMUTE";
        /// <summary>
        /// A second key read for the upper-case flag. Load lets it override UPPERCASE when it is
        /// present, but Save never writes it.
        /// </summary>
        public const string ParamUpperCase_V9 = "UPPDERCASE";
        /// <summary>
        /// The default length as text. Save compares Length against it with ordinal string
        /// equality, so "08" or " 8" counts as different and is written.
        /// </summary>
        public const string Default_PasswordLength = "8";
        /// <summary>
        /// Example: RFilter(value, "Length") with an empty or whitespace value throws with
        /// "LENGTH", and non-empty values pass through unchanged. The lookup searches static fields
        /// only, public or not.
        /// </summary>
        public string RFilter(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                var info = typeof(GeneratePasswordBinder).GetField($"Param{name}", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                throw new MissingRequiredParameterException(info.GetValue(info.Name).ToString());
            }
            return value;
        }
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // CharacterSet is the fallback mode. Save always writes the mode, so parameters
            // written by this binder never rely on that fallback.
            PwdGenMode = p.GetEnum<PasswordGenerationMode>(ParamGenerateUsing, PasswordGenerationMode.CharacterSet);
            bUpperCase = p.GetBoolean(ParamUpperCase, true);
            // Checked after the first read, so a value under the second key replaces the one just
            // read from UPPERCASE.
            if (p.Has(ParamUpperCase_V9))
            {
                bUpperCase = p.GetBoolean(ParamUpperCase_V9, true);
            }
            bLowerCase = p.GetBoolean(ParamLowerCase, true);
            bDigits = p.GetBoolean(ParamDigits, true);
            bMinus = p.GetBoolean(ParamMinus, false);
            bUnderline = p.GetBoolean(ParamUnderline, false);
            bSpace = p.GetBoolean(ParamSpace, false);
            bSpecial = p.GetBoolean(ParamSpecial, false);
            bBrackets = p.GetBoolean(ParamBrackets, false);
            bHighAnsi = p.GetBoolean(ParamHighAnsi, false);
            IncludeCharacters = p.GetString(ParamInclude);
            // Length falls back to "8", the same value Save leaves out, so an unchanged default
            // round-trips without being stored.
            Length = p.GetString(ParamLength, Default_PasswordLength);
            ResultVariable = p.GetString(ParamResultVariable);
            Pattern = p.GetString(ParamPattern);
            bPermute = p.GetBoolean(ParamPermute, false);
            bExclude = p.GetBoolean(ParamExcludeLookAlike, false);
            bNoRepeatingCharacters = p.GetBoolean(ParamNoRepeatingCharacters, false);
            Exclude = p.GetString(ParamExclude);
        }
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(ParamGenerateUsing, PwdGenMode);
            // Only the chosen mode's settings are written. Example: in Pattern mode no class flags
            // are saved, so after a reload they take Load's fallbacks (upper, lower and digits
            // true, the rest false), whatever they were before.
            if (PwdGenMode == PasswordGenerationMode.CharacterSet)
            {
                p.Set(ParamUpperCase, bUpperCase, true);
                p.Set(ParamLowerCase, bLowerCase, true);
                p.Set(ParamDigits, bDigits, true);
                p.Set(ParamMinus, bMinus);
                p.Set(ParamUnderline, bUnderline);
                p.Set(ParamSpace, bSpace);
                p.Set(ParamSpecial, bSpecial);
                p.Set(ParamBrackets, bBrackets);
                p.Set(ParamHighAnsi, bHighAnsi);
                p.Set(ParamInclude, IncludeCharacters);
                // Length is written only when it is non-empty and not "8". An empty Length is left
                // out and reloads as "8".
                if (!string.Equals(Length, Default_PasswordLength) && !string.IsNullOrEmpty(Length))
                    p.Set(ParamLength, Length);

            }
            else
            {
                // An empty pattern is not written, while the permute flag is written in either
                // state.
                if (!string.IsNullOrEmpty(Pattern))
                    p.Set(ParamPattern, Pattern);
                p.Set(ParamPermute, bPermute);
            }
            // These settings apply in both modes. The two flags are always written; the result
            // variable and the exclusion list are written only when non-empty.
            if(!string.IsNullOrEmpty(ResultVariable))
                p.Set(ParamResultVariable, ResultVariable);
            p.Set(ParamExcludeLookAlike, bExclude);
            p.Set(ParamNoRepeatingCharacters, bNoRepeatingCharacters);
            if (!string.IsNullOrEmpty(Exclude))
                p.Set(ParamExclude, Exclude);
        }

        /// <summary>
        /// Shared by both modes. Load reads this flag and the no-repeat flag with false as the
        /// fallback, and reads Exclude as plain text.
        /// </summary>
        private bool _bExclude;
        public bool bExclude
        {
            get
            {
                return _bExclude;
            }
            set
            {
                _bExclude = value;
                RaisePropertyChanged(nameof(bExclude));
            }
        }

        private bool _bNoRepeatingCharacters;
        public bool bNoRepeatingCharacters
        {
            get
            {
                return _bNoRepeatingCharacters;
            }
            set
            {
                _bNoRepeatingCharacters = value;
                RaisePropertyChanged(nameof(bNoRepeatingCharacters));
            }
        }

        private string _Exclude;
        public string Exclude
        {
            get
            {
                return _Exclude;
            }
            set
            {
                _Exclude = value;
                RaisePropertyChanged(nameof(Exclude));

            }
        }
    }
}

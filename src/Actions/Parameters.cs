/*
 * Holds the string keys by which this plugin's activities name their parameters, plus a few
 * default values, grouped into web service, security and JSON regions. Every member is a const, so
 * the compiler copies each value into the code that uses it, and changing a value means rebuilding
 * those callers too.
 */
namespace AutoMate.Plugins.Advanced.Actions
{
    public class Parameters
    {
		#region Webservice parameters
		/// <summary>
		/// Code using these keys sees only the string value, so a constant can be renamed without
		/// effect, but editing its value changes the key itself.
		/// </summary>
		public const string ParamDllPath = "DLLFILEPATH";
        public const string ParamType = "TYPE";
        public const string ParamUnloadDll = "UNLOADDLL";
        public const string ParamMethodName = "METHODNAME";
        /// <summary>
        /// ParamOldMethodName is a separate key from ParamMethodName; the two values differ by one
        /// letter and do not match each other.
        /// </summary>
        public const string ParamOldMethodName = "METHODENAME";
        public const string ParamDefine = "DEFINE";
        public const string ParamReturnType = "RETURNTYPE";
        public const string ParamResultStructure = "RESULTSTRUCTURE";
        public const string ParamResultVariable = "RESULTVARIABLE";
        public const string ParamResultDataset = "RESULTDATASET";

        public const string ParamProxyType = "PROXYTYPE";
        public const string ParamProxyPort = "PROXYPORT";
        public const string ParamProxyServer = "PROXYSERVER";
        public const string ParamProxyUser = "PROXYUSERNAME";
        public const string ParamProxyPassword = "PROXYPASSWORD";
        public const string ParamWsdl = "WSDLURL";

        public const string ParamProtocol = "PROTOCOL";
        public const string ParamTimeout = "TIMEOUT";
        public const string ParamTypeName = "TYPENAME";
        public const string ParamCustomType = "CUSTOMTYPENAME";

        public const string ParamUsername = "USERNAME";
        /// <summary>
        /// ParamPassword has the same value as TaskAction.PPassword, so both constants name one
        /// key.
        /// </summary>
        public const string ParamPassword = "PASSWORD";
        public const string ParamDomain = "DOMAINNAME";
        public const string ParamAuthType = "AUTHENTICATIONTYPE";
        public const string ParamCertificate = "CERTIFICATE";
        public const string ParamPassphrase = "PASSPHRASE";

        /// <summary>
        /// Defaults are stored as text, so a caller must parse them before numeric use;
        /// int.Parse(Default_Timeout), for example, gives 100.
        /// </summary>
        public const string Default_Timeout = "100";
        public const string Default_ProxyPort = "808";
		#endregion

		#region Security parameters
		public const string ParamMinLength = "MINLENGTH";
		public const string ParamMexLength = "MAXLENGTH";
		public const string ParamGenerateUsing = "GENERATEUSING";
		public const string ParamLength = "LENGTH";
		public const string ParamUppderCase = "UPPDERCASE";
		public const string ParamLowerCase = "LOWERCASE";
		public const string ParamDigits = "DIGITS";
		public const string ParamMinus = "MINUS";
		public const string ParamUnderline = "UNDERLINE";
		public const string ParamSpace = "SPACE";
		public const string ParamSpecial = "SPECIAL";
		public const string ParamBrackets = "BRACKETS";
		public const string ParamHighAnsi = "HIGHANSI";
		public const string ParamInclude = "INCLUDE";
		public const string ParamRequestVariable = "REQUESTVARIABLE";
		public const string ParamResponseVariable = "RESPONSEVARIABLE";
		public const string ParamPermute = "PERMUTE";
		public const string ParamPattern = "PATTERN";
		public const string ParamExcludeLookAlike = "EXCLUDELOOKALIKE";
		public const string ParamNoRepeatingCharacters = "NOREPEATINGCHARS";
		public const string ParamExclude = "EXCLUDE";


		/// <summary>
		/// Also text rather than a number, so it needs parsing too, giving 8.
		/// </summary>
		public const string Default_PasswordLength = "8";
		#endregion

		#region JSON parameters
		/// <summary>
		/// Like the other defaults, this value must be parsed before it is used as a number.
		/// </summary>
		public const string Default_JSONMaxLength = "2";

		public const string PFilename = "FILENAME";
		public const string PScript = "SCRIPT";
		#endregion
	}
}

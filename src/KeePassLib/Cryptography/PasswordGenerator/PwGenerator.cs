using System.Security.Cryptography;

namespace KeePassLib.Cryptography.PasswordGenerator
{
	/// <summary>
	/// Password generator type.
	/// </summary>
	public enum PasswordGeneratorType
	{
		/// <summary>
		/// No values are given, so the order sets the numbers (0, 1, 2), and reordering changes any
		/// stored value.
		/// </summary>
		CharSet,
		Pattern,
		Custom
	}

	/// <summary>
	/// Error codes returned by password generators.
	/// </summary>
	public enum PwgError
	{
		/// <summary>
		/// Only Success is 0, so a zero result means the generator produced a password.
		/// </summary>
		Success = 0,
		Unknown = 1,
		TooFewCharacters = 2,
		UnknownAlgorithm = 3
	}
}

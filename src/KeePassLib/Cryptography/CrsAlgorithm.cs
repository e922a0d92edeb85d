using System.Security.Cryptography;

namespace KeePassLib.Cryptography
{
	/// <summary>
	/// Cryptographic streaming algorithms enumeration.
	/// </summary>
	public enum CrsAlgorithm
	{
		/// <summary>
		/// Null (insecure) algorithm.
		/// </summary>
		Null = 0,

		/// <summary>
		/// Arc4 variant.
		/// </summary>
		ArcFourVariant = 1,

		/// <summary>
		/// Salsa20.
		/// </summary>
		Salsa20 = 2,

		/// <summary>
		/// Number of algorithms in this enum.
		/// </summary>
		Count = 3
	}
}

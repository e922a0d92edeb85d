/*
 * Named character groups, each a distinct power of two, so several can be OR-ed into one int mask.
 */
namespace AutoMate.Plugins.Advanced.Core
{
	public enum CharacterSet : int
	{
		UpperCase = 0x1,
		LowerCase = 0x2,
		Digits    = 0x4,
		Minus     = 0x10,
		Underscore = 0x20,
		Space     = 0x40,
		Special   = 0x80,
		Brackets  = 0x100,
		HighAnsi  = 0x200
	}
}

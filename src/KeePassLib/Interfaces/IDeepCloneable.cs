using System;

namespace KeePassLib.Interfaces
{
	/// <summary>
	/// Interface for deep cloning objects.
	/// </summary>
	/// <typeparam name="T">Type of the class implementing the interface.</typeparam>
	public interface IDeepCloneable<T> where T : class
	{
		/// <summary>
		/// Clone the object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		T CloneDeep();
	}
}

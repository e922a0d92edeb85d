using System;

namespace AutoMate.Plugins.Advanced.Core
{
    /// <summary>
    /// used to return an object of a given type
    /// </summary>
    public class JsonType : IDisposable
    {
        /// <summary>
        /// Name paired with DerivedType. Neither property is checked or set by this class.
        /// </summary>
        public string ObjectName { get; set;  }
        public Type DerivedType { get; set; }

        public void Dispose()
        {

        }
    }
}

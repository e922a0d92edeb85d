/*
 * Holds a runtime Type; its Dispose does nothing.
 */
using System;

namespace AutoMate.Plugins.Advanced.Core
{
    public class AutoMateType : IDisposable
    {
        public Type DerivedType { get; set; }
        public void Dispose()
        {
        }
    }
}

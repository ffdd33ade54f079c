/*
 * Registry key handle wrapper; the shared LocalMachine instance wraps a fixed predefined value
 * without ownership, and ReleaseHandle reports success while closing nothing.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace Obrotro.GroupPolicy.Accessors
{

    internal class RegistryHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        internal static readonly RegistryHandle LocalMachine = new RegistryHandle(new IntPtr(unchecked((int)0x80000002)));

        internal RegistryHandle() : base(true) { }
        private RegistryHandle(IntPtr handle) : base(false)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            return true;
        }
    }
}

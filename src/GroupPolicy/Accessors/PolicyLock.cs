using System;

namespace Obrotro.GroupPolicy.Accessors
{
    public abstract partial class PolicySettingsBase
    {
        internal partial class PolicyLock
        {
            /// <summary>The Linux registry store takes no policy lock handles, so there is nothing held to release.</summary>
            private void Dispose(bool disposing)
            {
            }
        }
    }
}

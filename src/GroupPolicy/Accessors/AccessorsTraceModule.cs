/*
 * Empty installer-marked type whose Type identifies the trace module for Tracer.Accessors.
 */
using System.ComponentModel;

namespace Obrotro.GroupPolicy.Accessors
{
    [RunInstaller(true)]
    public class AccessorsTraceModule
    {
    }
}

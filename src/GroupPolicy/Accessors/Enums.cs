/*
 * Plain integer enums for the group policy accessors, with no protobuf names. Accessibility starts
 * at 5, so default(Accessibility), which is 0, is no named member. Severity runs from Critical at
 * 0 to Insignificant at 9.
 */
namespace Obrotro.GroupPolicy.Accessors
{
    internal enum Accessibility
    {
        Public = 5,
        ProtectedInternal = 6,
        Internal = 7,
        Protected = 8,
        Private = 9
    }

    public enum PolicyResult
    {
        EnabledGpo = 0,
        DisabledGpo = 1,
        Local = 2,
        SessionProperty = 3,
        Default = 4,
        Cache = 5
    }

    internal enum Severity
    {
        Critical = 0,
        Urgent = 1,
        Significant = 2,
        Important = 3,
        ImportantDetailed = 4,
        Informational = 5,
        InformationalDetailed = 6,
        Notable = 7,
        NotableDetailed = 8,
        Insignificant = 9
    }
}

/*
 * Outcome of a login attempt, carried in LoginResponse.Status.
 */
namespace DocuSign.Integrations.Authentication.RemoteSession
{
    public enum LoginStatus
    {
        Success,
        Failure,
        AccessDenied
    }
}

// Stand-in for the XDMessaging library (cross-process messaging between the program's windows).
// 001 only declares a field of this type (AudioLibrary.client) and never creates or calls it,
// so the type carries no members.
namespace XDMessaging
{
    public sealed class XDMessagingClient
    {
    }
}

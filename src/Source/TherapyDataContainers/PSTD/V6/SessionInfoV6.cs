/*
 * Version 6 session info; it adds no members to the base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V6
{
    public class SessionInfoV6 : SessionInfo
    {
    }
}

/*
 * Version 4 session info; it adds no members to the base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class SessionInfoV4 : SessionInfo
    {
    }
}

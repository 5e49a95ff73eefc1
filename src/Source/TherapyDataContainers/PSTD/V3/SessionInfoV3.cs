/*
 * Version 3 session info; it adds no members to the base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class SessionInfoV3 : SessionInfo
    {
    }
}

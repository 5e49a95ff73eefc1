/*
 * Version 4 summarized session; it adds no members to the base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class SummarizedSessionV4 : SummarizedSession
    {
    }
}

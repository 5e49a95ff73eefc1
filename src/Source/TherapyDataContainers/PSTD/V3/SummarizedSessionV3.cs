/*
 * Version 3 summarized session; it adds no members to the base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class SummarizedSessionV3 : SummarizedSession
    {
    }
}

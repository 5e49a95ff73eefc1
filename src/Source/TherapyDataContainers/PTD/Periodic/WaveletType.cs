/*
 * Tells whether a channel's wavelets are sampled periodic or compressed.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public enum WaveletType
    {
        PERIODIC,
        COMPRESSED
    }
}

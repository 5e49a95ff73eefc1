/*
 * Version 3 root container, which sets Version to 3 on construction.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class PatientSummarizedTherapyDataV3 : PatientSummarizedTherapyData
    {
        public PatientSummarizedTherapyDataV3()
        {
            Version = 3;
        }
    }
}

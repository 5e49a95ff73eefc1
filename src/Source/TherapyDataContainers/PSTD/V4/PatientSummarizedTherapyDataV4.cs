/*
 * Version 4 root container, which sets Version to 4 on construction.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class PatientSummarizedTherapyDataV4 : PatientSummarizedTherapyData
    {
        public PatientSummarizedTherapyDataV4()
        {
            Version = 4;
        }
    }
}

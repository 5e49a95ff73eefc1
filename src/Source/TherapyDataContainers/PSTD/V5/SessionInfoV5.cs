using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V5
{
    public class SessionInfoV5 : SessionInfo
    {
        /// <summary>
        /// The variant as version 5 session infos speak it, kept in the base's flags:
        /// ADVANCED is VAPS there, every other variant keeps its number.
        /// </summary>
        public new TherapyModeVariant ModeVariant
        {
            // Reached only through a SessionInfoV5 reference; callers holding a SessionInfo see
            // the raw flags.
            get
            {
                // VAPS reads as ADVANCED; any other value, FLEX|VAPS (5) too, is cast unchanged.
                return base.ModeVariant == TherapyModeVariantFlags.VAPS ? TherapyModeVariant.ADVANCED : (TherapyModeVariant)base.ModeVariant;
            }
            set
            {
                // ADVANCED (2) is stored as VAPS (4).
                base.ModeVariant = value == TherapyModeVariant.ADVANCED ? TherapyModeVariantFlags.VAPS : (TherapyModeVariantFlags)value;
            }
        }
    }
}

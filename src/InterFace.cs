namespace TelviLix
{
    /// <summary>
    /// Arguments of DLL_GPLB32SetOptType for the status reads; the other reads pass the same
    /// pair as literals (0x04, 0x13).
    /// </summary>
    public static class InterFace
    {
        public enum DWN_LIB_OPT_OBJECT_DEV : byte
        {
            DWN_DEV_PLUGIN = 0x04,
        }

        public enum DWN_LIB_OPT_TYPE : byte
        {
            DWN_OPT_FOR_USER_READ_MODEL = 0x13,
        }
    }
}

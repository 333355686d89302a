namespace Bralerio.Shared.VMGold.MF
{
    /// <summary>
    /// The mutual-fund masters and plans; each member names its table.
    /// </summary>
    public enum MFDEMasters
    {
        Bonus,
        Brokerage,
        Registration,
        Distributor,
        Dividend,
        FolioAlert,
        FundClass,
        vmgMFMASTER_REBALANCER,
        /// <summary>
        /// Reads the vmgMFMASTER_REBALANCER table.
        /// </summary>
        GetReBalancer,
        vwACT_INTIMATION_TEMPLATE,
        VwACT_SEND_OTP,
        VwACT_SIP,
        STPMaster,
        SWPMaster,
        SubBrokCateRule,
        UpfrontReconcillationStatement
    }
}

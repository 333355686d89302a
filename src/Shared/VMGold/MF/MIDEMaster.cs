namespace Bralerio.Shared.VMGold.MF
{
    /// <summary>
    /// The masters served through the extended data-access interface; each member names its table.
    /// </summary>
    public enum MIDEMaster
    {
        Agency,
        CommissionBill,
        NAVEntryExtended,
        RiderExtended,
        MiULIPFundMaster
    }
}

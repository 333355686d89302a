using System;
using System.Data;
using System.Globalization;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Example
{
    /// <summary>
    /// The library in use, as a back-office screen would use it: two agencies saved and listed, a
    /// monthly SIP saved with the dates the library works out, and a save that is refused.
    /// Arguments, each optional: two agency names, the SIP's start date (yyyy-MM-dd), its SIP day
    /// and its number of instalments.
    /// </summary>
    internal static class Program
    {
        #region sample values

        private static string[] agencyNames = { "North agency", "South agency" };
        private static DateTime sipStart = new DateTime(2026, 1, 10);
        private static int sipDay = 5;
        private static int installments = 12;

        #endregion

        private static void Main(string[] args)
        {
            if (args.Length > 1) agencyNames = new[] { args[0], args[1] };
            if (args.Length > 2) sipStart = DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (args.Length > 3) sipDay = int.Parse(args[3]);
            if (args.Length > 4) installments = int.Parse(args[4]);

            DataLib dataLib = new DataLib();

            AgencyBL agencies = new AgencyBL(dataLib);
            foreach (string name in agencyNames)
            {
                DataRow agency = agencies.GetMasterRow();
                agency["Name"] = name;
                agencies.SaveMaster(agency);
                Console.WriteLine("Saved agency " + agency["AgencyID"] + ": " + name);
            }
            Console.WriteLine("Agency key list:");
            foreach (DataRow key in agencies.GetMasterKeyData("Name").Rows)
            {
                Console.WriteLine("  " + key["AgencyID"] + "  " + key["Name"]);
            }

            SIPBL sips = new SIPBL(dataLib);
            DataRow sip = sips.GetMasterRow();
            sip["RegiDate"] = sipStart;
            sip["StarDate"] = sipStart;
            sip["SIPTranDate"] = sipStart;
            sip["Frequency"] = "M";
            sip["SIPDay"] = sipDay;
            sip["NoOfInst"] = installments;
            sip["SipVali"] = "0";
            sips.SaveMaster(sip);
            DataRow stored = sips.GetMasterRow(sip["SIPID"]);
            Console.WriteLine("Saved monthly SIP " + sip["SIPID"] + " from " + sipStart.ToString("yyyy-MM-dd") + ", SIP day " + sipDay + ", " + installments + " instalments:"
                + " transaction date " + ((DateTime)stored["SIPTranDate"]).ToString("yyyy-MM-dd") + ", end date " + ((DateTime)stored["EndDate"]).ToString("yyyy-MM-dd"));

            try
            {
                agencies.SaveMaster(agencies.GetMasterRow());
            }
            catch (Bralerio.AppServices.Exception.Exception refused)
            {
                Console.WriteLine("Agency without a name refused: " + refused.Message);
            }
        }
    }
}

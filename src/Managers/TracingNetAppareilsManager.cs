/*
 * Looks up TracingNetAppareils devices by barcode, optionally limited to one POS. Values are
 * passed to SQLQuery for the ? placeholders. The single-row lookup builds a TracingNetAppareils
 * object from the pipe-delimited result, and the list method returns raw text for active devices
 * ordered by NomAppareil.
 */
using System;
using Common.Resources.Common;
using Common.Resources.Objects;

namespace Common.Resources.Managers
{
    public static class TracingNetAppareilsManager
    {

        public static string GetNomAppareilTracingNetAppareilsForBarCodeAndPOS(string barCode, string DBIDPos)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT TracingNetAppareils.NomAppareil " +
                " from TracingNetAppareils " +
                " WHERE  TracingNetAppareils.CodeBarre=? AND IDMainPOS=?  ;", barCode, DBIDPos);
        }

        /// <summary>
        /// Matches the barcode across every POS and returns the single-record text from SQLQuery.
        /// </summary>
        public static string GetNomAppareilTracingNetAppareilsForBarCode(string barCode)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT TracingNetAppareils.NomAppareil " +
                " from TracingNetAppareils " +
                " WHERE  TracingNetAppareils.CodeBarre=?  ;", barCode);
        }

        /// <summary>
        /// Builds the object from ID, NomAppareil, the barcode that was passed in, FreqNett parsed
        /// as an int, and IDMainPOS. An empty result gives null.
        /// </summary>
        public static TracingNetAppareils GetTracingNetAppareilsForBarCodeForPOS(string barCode, string DBIDPos)
        {
            string ret = 
                SQLQuery.FnExecSelectQuery("SELECT ID, NomAppareil, FreqNett, IDMainPOS" +
                " FROM TracingNetAppareils " +
                " WHERE TracingNetAppareils.CodeBarre=? AND IDMainPOS=?  ;", barCode, DBIDPos);

            if(ret == "")
            {
                return null;
            }

            // Fields 0 to 2 are read from the start of the text, the first row. Field 3 is cut at
            // the first ';' so the row terminator is not part of IDMainPOS.
            return new TracingNetAppareils(
                ret.Split('|')[0],
                ret.Split('|')[1],
                barCode,
                int.Parse(ret.Split('|')[2]),
                ret.Split(';')[0].Split('|')[3]);
        }

       


        /// <summary>
        /// Each row is ID|NomAppareil|CodeBarre|FreqNett ending in ';'. Only active devices of the
        /// POS are included.
        /// </summary>
        public static String getListTracingNetAppareilsPerPos(string DBIDPos)
        {


            return SQLQuery.FnExecSelectQuery("SELECT ID, NomAppareil, CodeBarre, FreqNett " +
                
                " FROM TracingNetAppareils " +
                
                "WHERE " +
                "Active='1' AND " +
                "IDMainPOS=? " +
                "ORDER BY NomAppareil  ; ", DBIDPos);

        }

      


    }
}

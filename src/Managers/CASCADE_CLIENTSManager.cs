/*
 * Reads CASCADE_CLIENTS. It can return the active clients as ID and NomClient pairs parsed from
 * SQLQuery's pipe-and-semicolon text, or one client's ID looked up by name.
 */
using Common.Resources.Objects;
using System;
using System.Collections.Generic;
using Common.Resources.Common;

namespace Common.Resources.Managers
{
    public static class CASCADE_CLIENTSManager
    {
        public static List<CASCADE_CLIENTS> GetListActiveClients()
        {


            List<CASCADE_CLIENTS> returnedData = new List<CASCADE_CLIENTS>();




            String distantDbClients = SQLQuery.FnExecSelectQuery("SELECT CASCADE_CLIENTS.ID, CASCADE_CLIENTS.NomClient  FROM CASCADE_CLIENTS WHERE CASCADE_CLIENTS.Active='1'  ; ");



            // No active client gives null rather than an empty list, so callers must check for it.
            if (distantDbClients == "")
            {
                return null;

            }

            // Each row ends with ';', so counting separators gives the number of clients. For
            // example, "1|A;2|B;" gives 2.
            int amountClients = (distantDbClients.Length - distantDbClients.Replace(";", "").Length) / ";".Length;

            for (int i = 0; i < amountClients; i++)
            {
                // Each row supplies ID (field 0) and NomClient (field 1).
                returnedData.Add(new CASCADE_CLIENTS(distantDbClients.Split(';')[i].Split('|')[0], distantDbClients.Split(';')[i].Split('|')[1]));


            }


            return returnedData;

        }

        public static String GetClientForNomClient(string posNameReceveur)
        {
            // The name is bound through the ? placeholder, and the match is on NomClient equality.
            String ret =SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT ID FROM CASCADE_CLIENTS WHERE CASCADE_CLIENTS.NomClient=?;", posNameReceveur);

            // An unknown name comes back as an empty string and is turned into null.
            if(ret== "")
            {
                return null;
            }

            return ret;
        }
    }
}

/*
 * Builds the list of CashDroType entries from the CashDroType table, sorted by Valeur ascending.
 * The query comes back as one string. The code splits it on ';' into records and each record on
 * '|' into ID, name and value, so one entry is made per ';' found.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Common.Resources.Common;
using Common.Resources.Objects;


namespace Common.Resources.Managers
{
    public static class CashDroTypeManager
    {

        public static List<CashDroType> GetCashDroTypeListing()
        {
            
            List<CashDroType> cashDroTypeListing = new List<CashDroType>();
            string listing = getListCashDroType();


            string textToFind = ";";
            // Counts the ';' characters by comparing lengths before and after removing them. For
            // "1|A|0.5;2|B|1;" that is 14 - 12 = 2, so two records are read.
            int nbrCashDroTypes = ((listing.Length - listing.Replace(textToFind, "").Length) / textToFind.Length);
            

            for (int i = 0; i < nbrCashDroTypes; i++)
            {
                // A value such as "0.50" is read with its '.' decimal whatever the culture.
                cashDroTypeListing.Add(new CashDroType(listing.Split(';')[i].Split('|')[0], listing.Split(';')[i].Split('|')[1], Double.Parse(listing.Split(';')[i].Split('|')[2], CultureInfo.InvariantCulture)));

            }
            return cashDroTypeListing;
        }
        public static string getListCashDroType()
        {
            // Selects exactly the three columns the parser reads, in the order ID, Nom, Valeur.
            return SQLQuery.FnExecSelectQuery("SELECT CashDroType.ID, CashDroType.Nom, CashDroType.Valeur " +
                " FROM CashDroType " +
                " ORDER BY Valeur ASC " +
                " ; ");

        }
    }
}

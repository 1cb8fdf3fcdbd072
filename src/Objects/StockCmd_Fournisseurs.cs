/*
 * Holds a supplier's ID, name, phone, fax, mail and barcode. Only the ID and the name can be read
 * back from it.
 */
using System;
using System.IO.Ports;
using Common.Resources.Common;

namespace Common.Resources.Objects
{
    public class StockCmd_Fournisseurs
    {
        /*DB ID */
        string DBID;
        String name;
        String tel;
        String fax;
        String mail;
        String barcode;

        public StockCmd_Fournisseurs(String DBID, String name, String tel, String fax, String mail, String barcode)
        {
            this.DBID = DBID;
            this.name = name;
            this.tel = tel;
            this.fax = fax;
            this.mail = mail;
            this.barcode = barcode;

        }

        public String getDBID()
        {
            return this.DBID;
        }

        /// <summary>
        /// Returns the supplier's name as its text form.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }


    }
}

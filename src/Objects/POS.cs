/*
 * Holds a point of sale's ID, names, address, tva, email and agreement number. Four constructors
 * fill whichever of these the caller has, and nothing changes them afterwards. It makes no
 * database calls.
 */
namespace Common.Resources.Objects
{
    public class POS
    {
        private string address;
        private string tva;
        private string shortname;
        private string longName;
        private string ID;
        private string email;
        /// <summary>
        /// Starts as "", so constructors that omit it leave it empty rather than null.
        /// </summary>
        private string numeroAgreement = "";

        /// <summary>
        /// email stays null with this form.
        /// </summary>
        public POS(string ID, string a, string t, string sn, string ln)
        {
            this.ID = ID;
            address = a;
            tva = t;
            shortname = sn;
            longName = ln;
        }
        public string GETNumeroAgreement()
        {
            return numeroAgreement;
        }


        /// <summary>
        /// address, tva and email stay null here, so their getters return null.
        /// </summary>
        public POS(string ID, string sn, string ln)
        {
            this.ID = ID;
            shortname = sn;
            longName = ln;
        }
        public POS(string ID, string a, string t, string sn, string ln, string email, string numeroAgreement)
        {
            this.ID = ID;
            address = a;
            tva = t;
            shortname = sn;
            longName = ln;
            this.email = email;
            this.numeroAgreement = numeroAgreement;
        }
        /// <summary>
        /// Same as the seven-argument form with an empty agreement number.
        /// </summary>
        public POS(string ID, string a, string t, string sn, string ln, string email)
        {
            this.ID = ID;
            address = a;
            tva = t;
            shortname = sn;
            longName = ln;
            this.email = email;
            this.numeroAgreement = "";
        }

        /// <summary>
        /// Returns the long name, which is the text shown when the object is displayed in a list.
        /// </summary>
        public override string ToString()
        {
            return longName;
        }
        public string GetDBID()
        {
            return ID;
        }
        public string GetEmail()
        {
            return email;
        }
        public string GetAddress()
        {
            return address;
        }
        public string GetTVA()
        {
            return tva;
        }
    }
}

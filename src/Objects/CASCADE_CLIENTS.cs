/*
 * Holds a client's ID and name; both constructors store only these two values, and GetNomClient is
 * the only accessor.
 */
using System;

namespace Common.Resources.Objects
{
    public class CASCADE_CLIENTS
    {
        private String ID;
        private String NomClient;
        public CASCADE_CLIENTS(String ID, String NomClient, String adresse, String email, String Telephone, String TVA)
        {
            this.ID = ID;
            this.NomClient = NomClient;
        }

        public CASCADE_CLIENTS(String ID, String NomClient)
        {
            this.ID = ID;
            this.NomClient = NomClient;
        }

        public String GetNomClient()
        {
            return NomClient;
        }
    }
}

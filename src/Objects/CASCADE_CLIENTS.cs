using System;

namespace Common.Resources.Objects
{
    public class CASCADE_CLIENTS
    {
        private String ID;
        private String NomClient;
        /// <summary>
        /// This overload ignores all its arguments and leaves ID and NomClient null.
        /// </summary>
        public CASCADE_CLIENTS(String ID, String NomClient, String adresse, String email, String Telephone, String TVA)
        {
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

/*
 * Carries one lot output: the lot, the supplier POS, the client POS or cascade client, the date
 * and hour, the employee and the quantity. An invoice ID can be attached later. Some getters shape
 * values for SQL text: GetIDPOSClient and GetIDCASCADECLIENT turn an empty string into the word
 * NULL, and GetQTEForDB renders the quantity as text.
 */
using System;

namespace Common.Resources.Objects
{
    public class TracingSortieLotsLivraison
    {
        private string DBID;
        private string IDLot;
        private string IDPOSFournisseur = "";
        private string IDPOSClient = "";
        private string IDCASCADECLIENT = "";
        private DateTime DateSortie;
        private string IDEmploye;
        private int QTE;

        /// <summary>
        /// The hour is kept as a separate string, apart from the DateTime DateSortie.
        /// </summary>
        private string HeureSortie;
        /// <summary>
        /// The constructor does not take this, so it stays "" until SetIDFacture is called.
        /// </summary>
        private string IDFacture = "";

        public TracingSortieLotsLivraison(string DBID, string IDLot, string IDPOSFournisseur, string IDPOSClient, DateTime DateSortie, string IDEmploye, int QTE, 
            string HeureSortie, string IDCASCADECLIENT)
        {
            this.DBID = DBID;
            this.IDLot = IDLot;
            this.IDPOSFournisseur = IDPOSFournisseur;
            this.IDPOSClient = IDPOSClient;
            this.QTE = QTE;
            this.DateSortie = DateSortie;
            this.IDEmploye = IDEmploye;
            this.HeureSortie = HeureSortie;
            this.IDCASCADECLIENT = IDCASCADECLIENT;
        }

        public string GetDBID() { return DBID; }
        /// <summary>
        /// Replaces the database ID after construction; nothing else changes.
        /// </summary>
        public void SetDBID(string newBDID)
        {
            DBID = newBDID;
        }
        public void SetIDLot(string IDLot)
        {
            this.IDLot = IDLot;
        }
        public void SetIDFacture(string IDFacture)
        {
            this.IDFacture = IDFacture;
        }
        public string GetIDLot() { return IDLot; }
        public string GetIDPOSFournisseur() { return IDPOSFournisseur; }
        public string GetIDPOSClient()
        {
            // An empty value becomes the four-letter text NULL, not a null reference. A null field
            // is returned unchanged, since only "" matches.
            if (IDPOSClient == "") { return "NULL"; }
            return IDPOSClient;
        }
        public string GetIDCASCADECLIENT()
        {
            // Same rule as GetIDPOSClient: "" becomes the text NULL.
            if (IDCASCADECLIENT == "") { return "NULL"; }
            return IDCASCADECLIENT;
        }
        public DateTime GetDateSortie() { return DateSortie; }
        public string GetIDEmploye() { return IDEmploye; }
        public int GetQTE() { return QTE; }
        public string GetQTEForDB() { return QTE.ToString(); }

        public string GetHeureSortie() { return HeureSortie; }

        public string GetIDFacture() { return IDFacture; }
    }
}

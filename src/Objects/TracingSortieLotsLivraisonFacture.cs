/*
 * Holds an invoice header for lot outputs: ID, output date, supplier POS, client POS, an optional
 * cascade client and the invoice number. The two constructors differ only in whether they set
 * IDCASCADECLIENT. The ID and invoice number can be replaced later through setters.
 */
using System;
namespace Common.Resources.Objects
{
    public class TracingSortieLotsLivraisonFacture
    {
        private string ID;
        private DateTime dateSortie;

        private string IDPOSFournisseur;
        private string IDPOSClient;
        /// <summary>
        /// Left null by the five-argument constructor. Unlike TracingSortieLotsLivraison, no getter
        /// here replaces empty values with NULL text.
        /// </summary>
        private string IDCASCADECLIENT;

        /// <summary>
        /// Both constructors overwrite this default, so it stays "" only if "" is passed.
        /// </summary>
        private string NumeroFacture = "";
        public TracingSortieLotsLivraisonFacture(string ID, DateTime dateSortie, string IDPOSFournisseur, string NumeroFacture, string IDPOSClient)
        {
            this.ID = ID;
            this.dateSortie = dateSortie;
            this.IDPOSFournisseur = IDPOSFournisseur;
            this.NumeroFacture = NumeroFacture;
            this.IDPOSClient = IDPOSClient;
        }

        public TracingSortieLotsLivraisonFacture(string ID, DateTime dateSortie, string IDPOSFournisseur, string NumeroFacture, string IDPOSClient, string IDCASCADECLIENT)
        {
            this.ID = ID;
            this.dateSortie = dateSortie;
            this.IDPOSFournisseur = IDPOSFournisseur;
            this.NumeroFacture = NumeroFacture;
            this.IDPOSClient = IDPOSClient;
            this.IDCASCADECLIENT = IDCASCADECLIENT;
        }
        public string GetID() { return ID; }

        public DateTime GetdateSortie() { return dateSortie; }

        public string GetIDPOSFournisseur() { return IDPOSFournisseur; }
        public string GetIDPOSClient() { return IDPOSClient; }
        public string GetNumeroFacture() { return NumeroFacture; }
        public string GetIDCASCADECLIENT() { return IDCASCADECLIENT; }

        public void SetNumeroFacture(string s) { NumeroFacture = s; }
        /// <summary>
        /// Lets the ID be replaced after construction, for example once the stored row's ID is
        /// known.
        /// </summary>
        public void SetID(string ID) { this.ID = ID; }
    }
}

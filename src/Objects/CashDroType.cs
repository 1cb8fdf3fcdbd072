/*
 * Pairs an ID and a name with a numeric Valeur in public fields; ToString returns Nom, so any
 * display that calls ToString shows the name.
 */
using System;

namespace Common.Resources.Objects
{
    public class CashDroType
    {
        public String Nom = "";
        public double Valeur;

        public String ID;
        public CashDroType (String ID,  String Nom, double Valeur)
        {
            this.ID = ID;
            this.Nom = Nom;
            this.Valeur = Valeur;
        }

        public override string ToString()
        {
            return Nom;
        }

      



    }
}

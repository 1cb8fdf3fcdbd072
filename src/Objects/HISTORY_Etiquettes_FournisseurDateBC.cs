/*
 * Writes one label-printing event to HISTORY_Etiquettes_FournisseurDateBC. An event is a supplier,
 * an employee, a label count, a POS, a device, the creation date and time, and the date printed on
 * the labels. Each call to FnSaveToDB inserts a new row and does not merge with existing rows.
 */
using System;
using Common.Resources.Common;
using System.IO.Ports;

namespace Common.Resources.Objects
{
    public class HISTORY_Etiquettes_FournisseurDateBC
    {
        /*DB ID */
        private int ID;

        private int NombreEtiquettes;

        private DateTime DateCreation;
        private DateTime TimeCreation;
        private DateTime DateSurEtiq;

        private String IDDevice;
        private String IDFournisseur;
        private String IDEmployee;
        private String IDMainPos;

        /* constructors */
        public HISTORY_Etiquettes_FournisseurDateBC(String IDFournisseur, String IDEmployee, int NombreEtiquettes, String IDMainPos,
            DateTime DateCreation, DateTime TimeCreation, String IDDevice, DateTime DateSurEtiq)
        {
            this.IDFournisseur = IDFournisseur;
            this.IDEmployee = IDEmployee;
            this.NombreEtiquettes = NombreEtiquettes;
            this.IDMainPos = IDMainPos;
            this.DateCreation = DateCreation;
            this.TimeCreation = TimeCreation;
            this.IDDevice = IDDevice;
            this.DateSurEtiq = DateSurEtiq;
        }

      
        /* BEGIN : Méthods */

        public bool FnSaveToDB()
        {
            // Every value is bound as a parameter. The creation date and time go into separate
            // columns as yyyy-MM-dd and HH:mm:ss, so only the date part of DateCreation and only
            // the time part of TimeCreation are kept. DateSurEtiq is stored as a date. Returns the
            // insert's success flag.
            return SQLQuery.FnExecInsertQuery("INSERT INTO `HISTORY_Etiquettes_FournisseurDateBC` (`ID`, `IDFournisseur`, `IDEmployee`, `DateCreation`, `TimeCreation`, `NombreEtiquettes`,  `IDMainPos`, `IDDevice`, `DateSurEtiq`) " +
              "VALUES (NULL, ?, ?, ?, ?, ?, ?, ?, ?);", IDFournisseur, IDEmployee, DateCreation.ToString("yyyy-MM-dd"), TimeCreation.ToString("HH:mm:ss"), NombreEtiquettes, IDMainPos, IDDevice, DateSurEtiq.ToString("yyyy-MM-dd"));
        }
        
        /* END : Méthods */

    }
}

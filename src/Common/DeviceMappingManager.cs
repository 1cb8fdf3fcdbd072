namespace Common.Resources.Common
{
    /// <summary>
    /// Finds a device's outlet, employee and day type, and an outlet's printer of a label type;
    /// "" for a device or outlet it doesn't know.
    /// </summary>
    public static class DeviceMappingManager
    {
        public static string getPOSIDForDevice(string deviceID)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT IDMainPOS FROM DeviceMapping WHERE IDDevice=? ;", deviceID);
        }

        public static string getEmployeeIDForDevice(string deviceID)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT IDEmployee FROM DeviceMapping WHERE IDDevice=? ;", deviceID);
        }

        /// <summary>
        /// SolConst._SMALL_JOURNEE or SolConst._BIG_JOURNEE.
        /// </summary>
        public static string getTypeJourneeForDevice(string deviceID)
        {
            return SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT TypeJournee FROM DeviceMapping WHERE IDDevice=? ;", deviceID);
        }

        /// <summary>
        /// type is SolConst._SMALL_ETIQ, _BIG_ETIQ or _ROULEAU_ETIQ.
        /// </summary>
        public static string getPrinterHostNamePerPOSAndType(string posID, string type)
        {
            return posID == "" ? "" : SQLQuery.FnExecSelectQueryOneRecordReturn("SELECT HostName FROM PrinterMapping WHERE IDMainPOS=? AND TypePrinter=? ;", posID, type);
        }
    }
}

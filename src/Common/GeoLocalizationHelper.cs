/*
 * Maps a free-text address to a point-of-sale ID. Hard-coded town and street keywords are tried in
 * a fixed order against SolConst IDs, and the first hit wins. When none match, the keyword lists
 * stored per outlet in the POS table are tried. If nothing matches, the result is -1. The answer
 * depends on the order of the checks as much as on the keywords themselves.
 */
using System;

namespace Common.Resources.Common
{
    public static class GeoLocalizationHelper
    {
        public static int GetIDForAddress(string address)
        {
            // Lower-casing makes the match case-insensitive against the lower-case literals below;
            // a null address throws here.
            address = address.ToLower();
            // Contains tests substrings, so a keyword also hits inside longer words, and the first
            // block that matches decides the result.
            if (address.Contains("incourt") || address.Contains("opprebais"))
            {
                return SolConst._ID_POS_INCOURT;
            }
            if (address.Contains("thorembais") || address.Contains("perwez"))
            {
                return SolConst._ID_POS_BURGERONE;
            }
            if (address.Contains("jodoigne") || address.Contains("jodoigne"))
            {
                return SolConst._ID_POS_FRITESANDCO;
            }
            if (address.Contains("dinant") || address.Contains("sorinnes"))
            {
                return SolConst._ID_POS_DINANT;
            }
            if (address.Contains("genappe") || address.Contains("bousval"))
            {
                return SolConst._ID_POS_SNACKTESTING;
            }
            if (address.Contains("marcinelle") || address.Contains("philippeville"))
            {
                return SolConst._ID_POS_MARCINELLE;
            }
            // "gill" is a bare substring, so any address holding those four letters anywhere lands
            // on this ID.
            if (address.Contains("lodelinsart") || address.Contains("gill") || address.Contains("jumet") || address.Contains("chaussée de bruxelles") || address.Contains("chaussee de bruxelles"))
            {
                return SolConst._ID_POS_LODELINSART;
            }
            if (address.Contains("hensies") || address.Contains("douane"))
            {
                return SolConst._ID_POS_HENSIES;
            }
            if (address.Contains("gosselies") || address.Contains("wright"))
            {
                return SolConst._ID_POS_AIRPORT;
            }
            if (address.Contains("nalinnes") || address.Contains("rue des écoles"))
            {
                return SolConst._ID_POS_GERPINNES;
            }
            if (address.Contains("binches") || address.Contains("rue zéphirin fontaine"))
            {
                return SolConst._ID_POS_BINCHES;
            }
            if (address.Contains("andenne") || address.Contains("chaussée de ciney") || address.Contains("chaussee de ciney"))
            {
                return SolConst._ID_POS_ANDENNE;
            }
            // This block comes before the Namur one, so an address holding both "rue de namur" and
            // "namur" returns the Chatelet ID, not the Namur ID.
            if (address.Contains("chatelet") || address.Contains("rue de namur"))
            {
                return SolConst._ID_POS_CHATELET;
            }
            if (address.Contains("strepy") || address.Contains("strépy") || address.Contains("ascenseur"))
            {
                return SolConst._ID_POS_STREPY;
            }
            if (address.Contains("waterloo") || address.Contains("henri rolin"))
            {
                return SolConst._ID_POS_WATERLOO;
            }
            if (address.Contains("wierde") || address.Contains("marche"))
            {
                return SolConst._ID_POS_WIERDE;
            }
            if (address.Contains("julie billiard") || address.Contains("namur"))
            {
                return SolConst._ID_POS_NAMUR;
            }
            if (address.Contains("montigny") || address.Contains("montigny"))
            {
                return SolConst._ID_POS_MONTY;
            }
            if (address.Contains("fritacasa") || address.Contains("fritacasa"))
            {
                return SolConst._ID_POS_CAS;
            }
            if (address.Contains("pates") || address.Contains("pates"))
            {
                return SolConst._ID_POS_AIP;
            }
            if (address.Contains("beer") || address.Contains("beer"))
            {
                return SolConst._ID_POS_AIB;
            }
            if (address.Contains("cantine") || address.Contains("cantine"))
            {
                return SolConst._ID_POS_CANTINE;
            }
            if (address.Contains("fictif") || address.Contains("fictif"))
            {
                return SolConst._ID_POS_FICTIF;
            }
            if (address.Contains("brochet") || address.Contains("brochet"))
            {
                return SolConst._ID_POS_BROCHETTE;
            }
            if (address.Contains("wavre") || address.Contains("wavre"))
            {
                return SolConst._ID_POS_WAVRE;
            }
            // Fallback: each outlet's GeoLocation holds comma-separated keywords tried against the
            // address in ID order, lower-cased as the address is.
            string listing = SQLQuery.FnExecSelectQuery("SELECT ID, GeoLocation FROM POS  ORDER BY ID  ; ");
            // Rows are counted by their ';' separators, so every row must end with one:
            // "3|a,b;7|c;" gives 2 rows.
            int amount = (listing.Length - listing.Replace(";", "").Length) / ";".Length;
            for (int i = 0; i < amount; i++)
            {
                // Fields in a row are split on '|'; the ID comes first, and int.Parse throws if it
                // is not a number.
                int id = int.Parse(listing.Split(';')[i].Split('|')[0]);
                // The added comma makes the last keyword count too: "a,b" becomes "a,b," with 2
                // commas, so both a and b are tried.
                string geoLocation = listing.Split(';')[i].Split('|')[1] + ",";
                int count = (geoLocation.Length - geoLocation.Replace(",", "").Length) / ",".Length;
                for (int k = 0; k < count; k++)
                {
                    string keyword = geoLocation.Split(',')[k].ToLower();
                    // Empty keywords, from ",," or a trailing comma in the stored list, are
                    // skipped, because every string contains "" and would otherwise match any
                    // address.
                    if (keyword != "" && address.Contains(keyword))
                    {
                        return id;
                    }
                }
            }
            // -1 also comes back when the POS query returns no rows at all.
            return -1;
        }
    }
}

/*
 * Static string names for 26 decal UI regions, ui_decal_0 through ui_decal_25, each holding its
 * field name with Decal capitalised.
 */
namespace R
{
    /// <summary>
    /// Fields are sorted as strings, so ui_decal_10 comes before ui_decal_2; they are static but
    /// not readonly, so any code can reassign them at run time.
    /// </summary>
    public static class UIDecal_Regions
    {
        public static string ui_decal_0 = "ui_Decal_0";
        public static string ui_decal_1 = "ui_Decal_1";
        public static string ui_decal_10 = "ui_Decal_10";
        public static string ui_decal_11 = "ui_Decal_11";
        public static string ui_decal_12 = "ui_Decal_12";
        public static string ui_decal_13 = "ui_Decal_13";
        public static string ui_decal_14 = "ui_Decal_14";
        public static string ui_decal_15 = "ui_Decal_15";
        public static string ui_decal_16 = "ui_Decal_16";
        public static string ui_decal_17 = "ui_Decal_17";
        public static string ui_decal_18 = "ui_Decal_18";
        public static string ui_decal_19 = "ui_Decal_19";
        public static string ui_decal_2 = "ui_Decal_2";
        public static string ui_decal_20 = "ui_Decal_20";
        public static string ui_decal_21 = "ui_Decal_21";
        public static string ui_decal_22 = "ui_Decal_22";
        public static string ui_decal_23 = "ui_Decal_23";
        public static string ui_decal_24 = "ui_Decal_24";
        public static string ui_decal_25 = "ui_Decal_25";
        public static string ui_decal_3 = "ui_Decal_3";
        public static string ui_decal_4 = "ui_Decal_4";
        public static string ui_decal_5 = "ui_Decal_5";
        public static string ui_decal_6 = "ui_Decal_6";
        public static string ui_decal_7 = "ui_Decal_7";
        public static string ui_decal_8 = "ui_Decal_8";
        public static string ui_decal_9 = "ui_Decal_9";
    }
}

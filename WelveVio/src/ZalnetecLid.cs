/*
 * Fixed integer codes grouped by name prefix into Rangering, BaneType, Klasse, Mklasse,
 * HovedOvelse and OvelseDef. Each member is a static read-only property returning a literal, so
 * values cannot change at run time. Values are unique within each group but not across groups, so
 * a bare int does not show which group it came from. The Klasse, Mklasse and OvelseDef names line
 * up with the text identifiers in InrxId.
 */
namespace WelveVio
{
    public class ZalnetecLid
    {
        /// <summary>
        /// Rangering codes 10, 20 and 30 are the same numbers as BaneType_10m, BaneType_25m and
        /// BaneType_50m, so comparing a Rangering value with a BaneType value would match them.
        /// </summary>
        public static int Rangering_Bane { get { return 10; } }
        public static int Rangering_Felt { get { return 20; } }
        public static int Rangering_Luft { get { return 30; } }

        /// <summary>
        /// BaneType steps by 10, from 10 up to 40.
        /// </summary>
        public static int BaneType_10m { get { return 10; } }
        public static int BaneType_25m { get { return 20; } }
        public static int BaneType_50m { get { return 30; } }
        public static int BaneType_Felt { get { return 40; } }

        /// <summary>
        /// Klasse_None is negative, below every other Klasse code; the rest run from 101 to 111,
        /// then jump to 161 to 169 from Klasse_Jr onward.
        /// </summary>
        public static int Klasse_None { get { return -100; } }
        public static int Klasse_A { get { return 101; } }
        public static int Klasse_B { get { return 102; } }
        public static int Klasse_C { get { return 103; } }
        public static int Klasse_D { get { return 104; } }
        public static int Klasse_U16 { get { return 105; } }
        public static int Klasse_U14 { get { return 106; } }
        public static int Klasse_U12 { get { return 107; } }
        public static int Klasse_AR { get { return 108; } }
        public static int Klasse_Apen_Sr { get { return 109; } }
        public static int Klasse_Apen { get { return 110; } }
        public static int Klasse_Apen_2 { get { return 111; } }
        public static int Klasse_Jr { get { return 161; } }
        public static int Klasse_SH1_P1 { get { return 162; } }
        public static int Klasse_SH1_P2 { get { return 163; } }
        public static int Klasse_SH1_P3 { get { return 164; } }
        public static int Klasse_SH1_P4 { get { return 165; } }
        public static int Klasse_SH1_P5 { get { return 166; } }
        public static int Klasse_SH1_P1_J { get { return 167; } }
        public static int Klasse_SH1_P3_J { get { return 168; } }
        public static int Klasse_SH_Apen { get { return 169; } }

        /// <summary>
        /// Mklasse_None is -200 and the first run is 201 to 210. The 26x run from Mklasse_Jr onward
        /// matches the Klasse 16x run one for one, e.g. Mklasse_SH1_P1 262 against Klasse_SH1_P1
        /// 162.
        /// </summary>
        public static int Mklasse_None { get { return -200; } }
        public static int Mklasse_Apen { get { return 201; } }
        public static int Mklasse_M { get { return 202; } }
        public static int Mklasse_K { get { return 203; } }
        public static int Mklasse_V55 { get { return 204; } }
        public static int Mklasse_V65 { get { return 205; } }
        public static int Mklasse_V73 { get { return 206; } }
        public static int Mklasse_V { get { return 207; } }
        /// <summary>
        /// Mklasse_Jr is declared between 207 and 208 but holds 261, grouping it with the other 26x
        /// codes.
        /// </summary>
        public static int Mklasse_Jr { get { return 261; } }
        public static int Mklasse_Jm { get { return 208; } }
        public static int Mklasse_Jk { get { return 209; } }
        public static int Mklasse_U { get { return 210; } }
        /// <summary>
        /// 213 to 215 follow 210, leaving 211 and 212 unassigned in this group.
        /// </summary>
        public static int Mklasse_U12 { get { return 213; } }
        public static int Mklasse_U14 { get { return 214; } }
        public static int Mklasse_U16 { get { return 215; } }
        public static int Mklasse_SH1_P1 { get { return 262; } }
        public static int Mklasse_SH1_P2 { get { return 263; } }
        public static int Mklasse_SH1_P3 { get { return 264; } }
        public static int Mklasse_SH1_P4 { get { return 265; } }
        public static int Mklasse_SH1_P5 { get { return 266; } }
        public static int Mklasse_SH1_P1_J { get { return 267; } }
        public static int Mklasse_SH1_P3_J { get { return 268; } }
        public static int Mklasse_SH_Apen { get { return 269; } }

        /// <summary>
        /// HovedOvelse codes read as 20000 plus a two-digit group times 100 plus a sub-step of 10.
        /// Luft_C is 20000 + 3*100 + 3*10 = 20330, and St25m takes group 10 to reach 21010.
        /// </summary>
        public static int HovedOvelse_Felt { get { return 20110; } }
        public static int HovedOvelse_Fri_A { get { return 20210; } }
        public static int HovedOvelse_Fri_B { get { return 20220; } }
        public static int HovedOvelse_Luft_A { get { return 20310; } }
        public static int HovedOvelse_Luft_B { get { return 20320; } }
        public static int HovedOvelse_Luft_C { get { return 20330; } }
        public static int HovedOvelse_Luft_D { get { return 20340; } }
        public static int HovedOvelse_Luft_E { get { return 20350; } }
        public static int HovedOvelse_Silhuett { get { return 20410; } }
        public static int HovedOvelse_Standard { get { return 20510; } }
        public static int HovedOvelse_VM { get { return 20610; } }
        public static int HovedOvelse_Hurtig { get { return 20710; } }
        public static int HovedOvelse_Nais { get { return 20810; } }
        public static int HovedOvelse_Nais_L { get { return 20820; } }
        public static int HovedOvelse_T96 { get { return 20910; } }
        public static int HovedOvelse_St25m { get { return 21010; } }

        /// <summary>
        /// OvelseDef codes read as 10000 plus the same group number times 100 plus a position
        /// counted from 1. HurtigRev is 10000 + 7*100 + 4 = 10704, sharing group 07 with
        /// HovedOvelse_Hurtig 20710.
        /// </summary>
        public static int OvelseDef_FeltFin { get { return 10101; } }
        public static int OvelseDef_FeltGrov { get { return 10102; } }
        public static int OvelseDef_FeltMil { get { return 10103; } }
        public static int OvelseDef_FeltRev { get { return 10104; } }
        public static int OvelseDef_FeltSpPist { get { return 10105; } }
        public static int OvelseDef_FeltSpRev { get { return 10106; } }
        public static int OvelseDef_FeltMag1 { get { return 10107; } }
        public static int OvelseDef_FeltMag2 { get { return 10108; } }
        public static int OvelseDef_FeltMilRp { get { return 10109; } }
        public static int OvelseDef_FeltRevRp { get { return 10110; } }

        public static int OvelseDef_FriA { get { return 10201; } }
        public static int OvelseDef_FriB { get { return 10202; } }
        public static int OvelseDef_FriC { get { return 10203; } }

        public static int OvelseDef_LuftA40 { get { return 10301; } }
        public static int OvelseDef_LuftA60 { get { return 10302; } }
        public static int OvelseDef_LuftB { get { return 10303; } }
        public static int OvelseDef_LuftC { get { return 10304; } }
        public static int OvelseDef_LuftD { get { return 10305; } }
        public static int OvelseDef_LuftMix { get { return 10306; } }
        public static int OvelseDef_LuftF { get { return 10307; } }

        /// <summary>
        /// Silhuett and Standard each have a single definition, 10401 and 10501.
        /// </summary>
        public static int OvelseDef_Silhuett { get { return 10401; } }

        public static int OvelseDef_Standard { get { return 10501; } }

        /// <summary>
        /// Finpistol and Grovpistol use group 06, the same group number as HovedOvelse_VM.
        /// </summary>
        public static int OvelseDef_Finpistol { get { return 10601; } }
        public static int OvelseDef_Grovpistol { get { return 10602; } }

        public static int OvelseDef_HurtigFin { get { return 10701; } }
        public static int OvelseDef_HurtigGrov { get { return 10702; } }
        public static int OvelseDef_HurtigMil { get { return 10703; } }
        public static int OvelseDef_HurtigRev { get { return 10704; } }
        public static int OvelseDef_HurtigSpPist { get { return 10705; } }
        public static int OvelseDef_HurtigSpRev { get { return 10706; } }

        public static int OvelseDef_NaisFin { get { return 10801; } }
        public static int OvelseDef_NaisGrov { get { return 10802; } }
        public static int OvelseDef_NaisLuft { get { return 10803; } }

        public static int OvelseDef_T96Fin { get { return 10901; } }
        public static int OvelseDef_T96Grov { get { return 10902; } }
        public static int OvelseDef_T96Mil { get { return 10903; } }
        public static int OvelseDef_T96Rev { get { return 10904; } }
        public static int OvelseDef_T96SpPist { get { return 10905; } }
        public static int OvelseDef_T96SpRev { get { return 10906; } }
        public static int OvelseDef_T96Mag1 { get { return 10907; } }
        public static int OvelseDef_T96Mag2 { get { return 10908; } }

        /// <summary>
        /// OvelseDef_St25mFin, 11001, is the only code in group 10 and the largest OvelseDef value.
        /// </summary>
        public static int OvelseDef_St25mFin { get { return 11001; } }
    }
}

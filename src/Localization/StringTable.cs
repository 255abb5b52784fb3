/*
 * Serves a fixed table of 293 UTF-8 strings packed back to back in one byte array that is stored
 * masked in the source. The static constructor sizes the string cache and unmasks the array in
 * place before any accessor can run. Each numbered accessor passes its own slot, byte offset and
 * byte length to DecodeString, which decodes that slice, stores it in CachedStrings and returns
 * it, so later calls to the same accessor return the stored string without decoding. The slices
 * tile the array in accessor order: each offset is the previous accessor's offset plus its length,
 * running from 0 to 4676.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Localization
{
    /// <summary>
    /// LayoutKind.Auto and CharSet.Auto only govern field layout and string marshaling when a type
    /// crosses into unmanaged code; the class has no instance fields and everything in it is
    /// static, so neither setting changes how strings are decoded or cached. Callers choose a
    /// string by calling the accessor with its number, since the class offers no lookup by index.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Holds masked bytes only until the static constructor's loop finishes; from then on it
        /// holds plain UTF-8 that the accessors slice by offset and length. It is internal and
        /// writable, so code that edits or replaces it later changes what a first call decodes,
        /// while strings already cached in CachedStrings keep their earlier values.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per accessor, indexed by the number in the accessor's name; null means that
        /// slice has not been decoded yet. Its 293 slots must cover the highest slot used, 292, or
        /// that accessor would throw IndexOutOfRangeException. Replacing this array from outside
        /// would drop every cached string and force fresh decodes.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Decodes length bytes starting at offset as UTF-8, stores the string in slot index and
        /// returns it. offset and length count bytes, not characters, so a slice containing
        /// multibyte sequences yields a string shorter than length. If offset plus length passes
        /// the end of EncodedData, Encoding.GetString throws ArgumentOutOfRangeException before the
        /// store, so the slot stays null and the next call tries again. No lock guards the slot:
        /// two threads finding it null at once each decode, and the later store stays.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            // Encoding.UTF8 replaces invalid bytes with U+FFFD instead of throwing, so a slice
            // boundary that split a multibyte sequence would quietly produce replacement
            // characters in both neighbouring strings; offsets therefore have to sit on character
            // boundaries.
            string value = Encoding.UTF8.GetString(EncodedData, offset, length);
            // Writing the slot before returning is what lets the caller's null check succeed from
            // the second call on, so in single-threaded use each slice is decoded once.
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// Slot 0 reads positions 0 through 6. Its end, 0 + 7 = 7, is slot 1's offset, and the same
        /// sum links every neighbouring pair of accessors through GetString292, so the slices
        /// neither overlap nor leave gaps.
        /// </summary>
        public static string GetString0()
        {
            // The null-coalescing operator reaches DecodeString only while slot 0 is still null;
            // once the first call stores the string, later calls are a single array read.
            return CachedStrings[0] ?? DecodeString(0, 0, 7);
        }

        /// <summary>
        /// The slot read on the left and the first argument to DecodeString must be the same
        /// number. If they differed, the string would be cached in another slot, this accessor
        /// would decode on every call, and the other accessor would return this accessor's text.
        /// </summary>
        public static string GetString1()
        {
            return CachedStrings[1] ?? DecodeString(1, 7, 7);
        }

        /// <summary>
        /// Starts at 14 because slots 0 and 1 each use 7 bytes, and spans 10 bytes to position 23.
        /// Changing this length would mean shifting the offset of every later accessor by the same
        /// difference and re-masking the moved bytes, since the mask depends on position.
        /// </summary>
        public static string GetString2()
        {
            return CachedStrings[2] ?? DecodeString(2, 14, 10);
        }

        /// <summary>
        /// 24 + 17 = 41 is GetString4's offset. The 17 is a byte count: the decoded string has 17
        /// characters only if every byte is a single-byte UTF-8 sequence, and fewer otherwise.
        /// </summary>
        public static string GetString3()
        {
            return CachedStrings[3] ?? DecodeString(3, 24, 17);
        }

        /// <summary>
        /// Positions 41 to 54; 41 + 14 = 55 becomes GetString5's offset.
        /// </summary>
        public static string GetString4()
        {
            return CachedStrings[4] ?? DecodeString(4, 41, 14);
        }

        public static string GetString5()
        {
            return CachedStrings[5] ?? DecodeString(5, 55, 21);
        }

        /// <summary>
        /// Slot 6 starts at 76, the total of all lengths before it: 7 + 7 + 10 + 17 + 14 + 21 = 76.
        /// The same running total gives any accessor's offset, and here it reaches 98 for
        /// GetString7.
        /// </summary>
        public static string GetString6()
        {
            return CachedStrings[6] ?? DecodeString(6, 76, 22);
        }

        public static string GetString7()
        {
            return CachedStrings[7] ?? DecodeString(7, 98, 7);
        }

        /// <summary>
        /// A 3-byte slice, positions 105 to 107, decodes to between one and three characters
        /// depending on whether it holds ASCII bytes or a single three-byte sequence.
        /// </summary>
        public static string GetString8()
        {
            return CachedStrings[8] ?? DecodeString(8, 105, 3);
        }

        /// <summary>
        /// Same length as slot 8 but starting at 108 = 105 + 3, so equal lengths never mean shared
        /// bytes; each slice owns its own range.
        /// </summary>
        public static string GetString9()
        {
            return CachedStrings[9] ?? DecodeString(9, 108, 3);
        }

        public static string GetString10()
        {
            return CachedStrings[10] ?? DecodeString(10, 111, 5);
        }

        public static string GetString11()
        {
            return CachedStrings[11] ?? DecodeString(11, 116, 6);
        }

        public static string GetString12()
        {
            return CachedStrings[12] ?? DecodeString(12, 122, 9);
        }

        /// <summary>
        /// Slot 13 spans 131 to 149; 131 + 19 = 150 is the offset of GetString14.
        /// </summary>
        public static string GetString13()
        {
            return CachedStrings[13] ?? DecodeString(13, 131, 19);
        }

        public static string GetString14()
        {
            return CachedStrings[14] ?? DecodeString(14, 150, 13);
        }

        /// <summary>
        /// 15 bytes, 163 to 177; 163 + 15 = 178 feeds GetString16.
        /// </summary>
        public static string GetString15()
        {
            return CachedStrings[15] ?? DecodeString(15, 163, 15);
        }

        public static string GetString16()
        {
            return CachedStrings[16] ?? DecodeString(16, 178, 17);
        }

        public static string GetString17()
        {
            return CachedStrings[17] ?? DecodeString(17, 195, 8);
        }

        public static string GetString18()
        {
            return CachedStrings[18] ?? DecodeString(18, 203, 15);
        }

        /// <summary>
        /// A 26-byte slice at 218 to 243; the next accessor begins at 218 + 26 = 244.
        /// </summary>
        public static string GetString19()
        {
            return CachedStrings[19] ?? DecodeString(19, 218, 26);
        }

        public static string GetString20()
        {
            return CachedStrings[20] ?? DecodeString(20, 244, 11);
        }

        /// <summary>
        /// Slot 21 covers positions 255 to 294, across the point where the position-based mask
        /// repeats: position 255 was unmasked with 85 and position 256 with 170, the value used for
        /// position 0. Decoding is unaffected, because the whole array is unmasked before any
        /// accessor runs.
        /// </summary>
        public static string GetString21()
        {
            return CachedStrings[21] ?? DecodeString(21, 255, 40);
        }

        public static string GetString22()
        {
            return CachedStrings[22] ?? DecodeString(22, 295, 11);
        }

        public static string GetString23()
        {
            return CachedStrings[23] ?? DecodeString(23, 306, 25);
        }

        /// <summary>
        /// A 6-byte slice at 331 to 336, directly after slot 23's 25 bytes that start at 306.
        /// </summary>
        public static string GetString24()
        {
            return CachedStrings[24] ?? DecodeString(24, 331, 6);
        }

        public static string GetString25()
        {
            return CachedStrings[25] ?? DecodeString(25, 337, 17);
        }

        public static string GetString26()
        {
            return CachedStrings[26] ?? DecodeString(26, 354, 15);
        }

        public static string GetString27()
        {
            return CachedStrings[27] ?? DecodeString(27, 369, 13);
        }

        /// <summary>
        /// Slot 28 uses 31 bytes, 382 to 412; 382 + 31 = 413 starts GetString29.
        /// </summary>
        public static string GetString28()
        {
            return CachedStrings[28] ?? DecodeString(28, 382, 31);
        }

        public static string GetString29()
        {
            return CachedStrings[29] ?? DecodeString(29, 413, 9);
        }

        public static string GetString30()
        {
            return CachedStrings[30] ?? DecodeString(30, 422, 27);
        }

        /// <summary>
        /// Slot 31 spans 449 to 459; the running total of all earlier lengths is 449, matching its
        /// offset.
        /// </summary>
        public static string GetString31()
        {
            return CachedStrings[31] ?? DecodeString(31, 449, 11);
        }

        public static string GetString32()
        {
            return CachedStrings[32] ?? DecodeString(32, 460, 21);
        }

        public static string GetString33()
        {
            return CachedStrings[33] ?? DecodeString(33, 481, 11);
        }

        /// <summary>
        /// A 48-byte slice from 492 to 539; 492 + 48 = 540 is GetString35's offset.
        /// </summary>
        public static string GetString34()
        {
            return CachedStrings[34] ?? DecodeString(34, 492, 48);
        }

        public static string GetString35()
        {
            return CachedStrings[35] ?? DecodeString(35, 540, 13);
        }

        public static string GetString36()
        {
            return CachedStrings[36] ?? DecodeString(36, 553, 27);
        }

        public static string GetString37()
        {
            return CachedStrings[37] ?? DecodeString(37, 580, 8);
        }

        /// <summary>
        /// 28 bytes, 588 to 615, followed by GetString39 at 616.
        /// </summary>
        public static string GetString38()
        {
            return CachedStrings[38] ?? DecodeString(38, 588, 28);
        }

        public static string GetString39()
        {
            return CachedStrings[39] ?? DecodeString(39, 616, 15);
        }

        /// <summary>
        /// Positions 631 to 662, 32 bytes; GetString41 continues at 663.
        /// </summary>
        public static string GetString40()
        {
            return CachedStrings[40] ?? DecodeString(40, 631, 32);
        }

        public static string GetString41()
        {
            return CachedStrings[41] ?? DecodeString(41, 663, 17);
        }

        public static string GetString42()
        {
            return CachedStrings[42] ?? DecodeString(42, 680, 28);
        }

        public static string GetString43()
        {
            return CachedStrings[43] ?? DecodeString(43, 708, 11);
        }

        public static string GetString44()
        {
            return CachedStrings[44] ?? DecodeString(44, 719, 13);
        }

        public static string GetString45()
        {
            return CachedStrings[45] ?? DecodeString(45, 732, 11);
        }

        public static string GetString46()
        {
            return CachedStrings[46] ?? DecodeString(46, 743, 13);
        }

        public static string GetString47()
        {
            return CachedStrings[47] ?? DecodeString(47, 756, 18);
        }

        public static string GetString48()
        {
            return CachedStrings[48] ?? DecodeString(48, 774, 21);
        }

        public static string GetString49()
        {
            return CachedStrings[49] ?? DecodeString(49, 795, 14);
        }

        /// <summary>
        /// Slot 50 spans 52 bytes, 809 to 860, so GetString51 starts at 861.
        /// </summary>
        public static string GetString50()
        {
            return CachedStrings[50] ?? DecodeString(50, 809, 52);
        }

        public static string GetString51()
        {
            return CachedStrings[51] ?? DecodeString(51, 861, 24);
        }

        public static string GetString52()
        {
            return CachedStrings[52] ?? DecodeString(52, 885, 14);
        }

        public static string GetString53()
        {
            return CachedStrings[53] ?? DecodeString(53, 899, 24);
        }

        public static string GetString54()
        {
            return CachedStrings[54] ?? DecodeString(54, 923, 13);
        }

        /// <summary>
        /// 30 bytes at 936 to 965; GetString56 continues at 966.
        /// </summary>
        public static string GetString55()
        {
            return CachedStrings[55] ?? DecodeString(55, 936, 30);
        }

        public static string GetString56()
        {
            return CachedStrings[56] ?? DecodeString(56, 966, 35);
        }

        /// <summary>
        /// 31 bytes from 1001 to 1031; 1001 + 31 = 1032 for GetString58.
        /// </summary>
        public static string GetString57()
        {
            return CachedStrings[57] ?? DecodeString(57, 1001, 31);
        }

        public static string GetString58()
        {
            return CachedStrings[58] ?? DecodeString(58, 1032, 19);
        }

        public static string GetString59()
        {
            return CachedStrings[59] ?? DecodeString(59, 1051, 21);
        }

        /// <summary>
        /// A 5-byte slice at 1072 to 1076, between two 21-byte slices.
        /// </summary>
        public static string GetString60()
        {
            return CachedStrings[60] ?? DecodeString(60, 1072, 5);
        }

        public static string GetString61()
        {
            return CachedStrings[61] ?? DecodeString(61, 1077, 21);
        }

        public static string GetString62()
        {
            return CachedStrings[62] ?? DecodeString(62, 1098, 5);
        }

        public static string GetString63()
        {
            return CachedStrings[63] ?? DecodeString(63, 1103, 25);
        }

        public static string GetString64()
        {
            return CachedStrings[64] ?? DecodeString(64, 1128, 9);
        }

        /// <summary>
        /// 24 bytes, 1137 to 1160, with GetString66 starting at 1161.
        /// </summary>
        public static string GetString65()
        {
            return CachedStrings[65] ?? DecodeString(65, 1137, 24);
        }

        public static string GetString66()
        {
            return CachedStrings[66] ?? DecodeString(66, 1161, 8);
        }

        public static string GetString67()
        {
            return CachedStrings[67] ?? DecodeString(67, 1169, 21);
        }

        public static string GetString68()
        {
            return CachedStrings[68] ?? DecodeString(68, 1190, 5);
        }

        public static string GetString69()
        {
            return CachedStrings[69] ?? DecodeString(69, 1195, 20);
        }

        /// <summary>
        /// Slot 70 is 4 bytes, 1215 to 1218; GetString71 starts at 1219.
        /// </summary>
        public static string GetString70()
        {
            return CachedStrings[70] ?? DecodeString(70, 1215, 4);
        }

        public static string GetString71()
        {
            return CachedStrings[71] ?? DecodeString(71, 1219, 22);
        }

        public static string GetString72()
        {
            return CachedStrings[72] ?? DecodeString(72, 1241, 6);
        }

        public static string GetString73()
        {
            return CachedStrings[73] ?? DecodeString(73, 1247, 28);
        }

        public static string GetString74()
        {
            return CachedStrings[74] ?? DecodeString(74, 1275, 14);
        }

        public static string GetString75()
        {
            return CachedStrings[75] ?? DecodeString(75, 1289, 21);
        }

        /// <summary>
        /// Another 4-byte slice, 1310 to 1313, between two slices of 21 and 22 bytes.
        /// </summary>
        public static string GetString76()
        {
            return CachedStrings[76] ?? DecodeString(76, 1310, 4);
        }

        public static string GetString77()
        {
            return CachedStrings[77] ?? DecodeString(77, 1314, 22);
        }

        public static string GetString78()
        {
            return CachedStrings[78] ?? DecodeString(78, 1336, 5);
        }

        public static string GetString79()
        {
            return CachedStrings[79] ?? DecodeString(79, 1341, 18);
        }

        public static string GetString80()
        {
            return CachedStrings[80] ?? DecodeString(80, 1359, 8);
        }

        public static string GetString81()
        {
            return CachedStrings[81] ?? DecodeString(81, 1367, 19);
        }

        public static string GetString82()
        {
            return CachedStrings[82] ?? DecodeString(82, 1386, 9);
        }

        public static string GetString83()
        {
            return CachedStrings[83] ?? DecodeString(83, 1395, 22);
        }

        public static string GetString84()
        {
            return CachedStrings[84] ?? DecodeString(84, 1417, 10);
        }

        public static string GetString85()
        {
            return CachedStrings[85] ?? DecodeString(85, 1427, 25);
        }

        /// <summary>
        /// 26 bytes from 1452 to 1477; 1452 + 26 = 1478 for GetString87.
        /// </summary>
        public static string GetString86()
        {
            return CachedStrings[86] ?? DecodeString(86, 1452, 26);
        }

        public static string GetString87()
        {
            return CachedStrings[87] ?? DecodeString(87, 1478, 9);
        }

        public static string GetString88()
        {
            return CachedStrings[88] ?? DecodeString(88, 1487, 27);
        }

        public static string GetString89()
        {
            return CachedStrings[89] ?? DecodeString(89, 1514, 10);
        }

        /// <summary>
        /// Two bytes, 1524 and 1525: either two ASCII characters or one two-byte UTF-8 character.
        /// </summary>
        public static string GetString90()
        {
            return CachedStrings[90] ?? DecodeString(90, 1524, 2);
        }

        public static string GetString91()
        {
            return CachedStrings[91] ?? DecodeString(91, 1526, 11);
        }

        public static string GetString92()
        {
            return CachedStrings[92] ?? DecodeString(92, 1537, 4);
        }

        /// <summary>
        /// 48 bytes from 1541 to 1588; 1541 + 48 = 1589 for GetString94.
        /// </summary>
        public static string GetString93()
        {
            return CachedStrings[93] ?? DecodeString(93, 1541, 48);
        }

        public static string GetString94()
        {
            return CachedStrings[94] ?? DecodeString(94, 1589, 17);
        }

        public static string GetString95()
        {
            return CachedStrings[95] ?? DecodeString(95, 1606, 7);
        }

        public static string GetString96()
        {
            return CachedStrings[96] ?? DecodeString(96, 1613, 4);
        }

        public static string GetString97()
        {
            return CachedStrings[97] ?? DecodeString(97, 1617, 4);
        }

        public static string GetString98()
        {
            return CachedStrings[98] ?? DecodeString(98, 1621, 3);
        }

        public static string GetString99()
        {
            return CachedStrings[99] ?? DecodeString(99, 1624, 4);
        }

        /// <summary>
        /// Slot 100 takes 30 bytes, 1628 to 1657, leaving 1658 for the single-byte slice that
        /// follows.
        /// </summary>
        public static string GetString100()
        {
            return CachedStrings[100] ?? DecodeString(100, 1628, 30);
        }

        /// <summary>
        /// One byte at 1658. A byte below 0x80 decodes to one character; a lone byte at 0x80 or
        /// above is not valid UTF-8 on its own and comes back as U+FFFD.
        /// </summary>
        public static string GetString101()
        {
            return CachedStrings[101] ?? DecodeString(101, 1658, 1);
        }

        /// <summary>
        /// The next single byte, 1659. Adjacent one-byte slices still get separate slots and
        /// separate caching, so calling GetString101 does not fill this slot.
        /// </summary>
        public static string GetString102()
        {
            return CachedStrings[102] ?? DecodeString(102, 1659, 1);
        }

        public static string GetString103()
        {
            return CachedStrings[103] ?? DecodeString(103, 1660, 3);
        }

        public static string GetString104()
        {
            return CachedStrings[104] ?? DecodeString(104, 1663, 13);
        }

        public static string GetString105()
        {
            return CachedStrings[105] ?? DecodeString(105, 1676, 4);
        }

        public static string GetString106()
        {
            return CachedStrings[106] ?? DecodeString(106, 1680, 30);
        }

        public static string GetString107()
        {
            return CachedStrings[107] ?? DecodeString(107, 1710, 13);
        }

        public static string GetString108()
        {
            return CachedStrings[108] ?? DecodeString(108, 1723, 27);
        }

        public static string GetString109()
        {
            return CachedStrings[109] ?? DecodeString(109, 1750, 10);
        }

        public static string GetString110()
        {
            return CachedStrings[110] ?? DecodeString(110, 1760, 10);
        }

        /// <summary>
        /// Third of three consecutive 10-byte slices at 1750, 1760 and 1770; this one ends at 1779
        /// and GetString112 begins at 1780.
        /// </summary>
        public static string GetString111()
        {
            return CachedStrings[111] ?? DecodeString(111, 1770, 10);
        }

        public static string GetString112()
        {
            return CachedStrings[112] ?? DecodeString(112, 1780, 6);
        }

        /// <summary>
        /// 22 bytes, 1786 to 1807; GetString114 starts at 1808.
        /// </summary>
        public static string GetString113()
        {
            return CachedStrings[113] ?? DecodeString(113, 1786, 22);
        }

        public static string GetString114()
        {
            return CachedStrings[114] ?? DecodeString(114, 1808, 17);
        }

        public static string GetString115()
        {
            return CachedStrings[115] ?? DecodeString(115, 1825, 11);
        }

        public static string GetString116()
        {
            return CachedStrings[116] ?? DecodeString(116, 1836, 15);
        }

        /// <summary>
        /// Two bytes at 1851 and 1852, between a 15-byte and a 9-byte slice.
        /// </summary>
        public static string GetString117()
        {
            return CachedStrings[117] ?? DecodeString(117, 1851, 2);
        }

        public static string GetString118()
        {
            return CachedStrings[118] ?? DecodeString(118, 1853, 9);
        }

        public static string GetString119()
        {
            return CachedStrings[119] ?? DecodeString(119, 1862, 7);
        }

        public static string GetString120()
        {
            return CachedStrings[120] ?? DecodeString(120, 1869, 6);
        }

        public static string GetString121()
        {
            return CachedStrings[121] ?? DecodeString(121, 1875, 6);
        }

        public static string GetString122()
        {
            return CachedStrings[122] ?? DecodeString(122, 1881, 3);
        }

        /// <summary>
        /// A single byte at 1884, followed by slot 124's 32 bytes from 1885.
        /// </summary>
        public static string GetString123()
        {
            return CachedStrings[123] ?? DecodeString(123, 1884, 1);
        }

        public static string GetString124()
        {
            return CachedStrings[124] ?? DecodeString(124, 1885, 32);
        }

        public static string GetString125()
        {
            return CachedStrings[125] ?? DecodeString(125, 1917, 17);
        }

        /// <summary>
        /// 59 bytes, 1934 to 1992; 1934 + 59 = 1993 starts GetString127.
        /// </summary>
        public static string GetString126()
        {
            return CachedStrings[126] ?? DecodeString(126, 1934, 59);
        }

        public static string GetString127()
        {
            return CachedStrings[127] ?? DecodeString(127, 1993, 22);
        }

        /// <summary>
        /// 73 bytes, 2015 to 2087, tied with slot 229 as the second longest slice after slot 269.
        /// </summary>
        public static string GetString128()
        {
            return CachedStrings[128] ?? DecodeString(128, 2015, 73);
        }

        public static string GetString129()
        {
            return CachedStrings[129] ?? DecodeString(129, 2088, 16);
        }

        public static string GetString130()
        {
            return CachedStrings[130] ?? DecodeString(130, 2104, 32);
        }

        /// <summary>
        /// First of nine 4-byte slices, slots 131 through 139. Their offsets step by exactly 4, so
        /// slot 139 starts at 2136 + 4 × 8 = 2168.
        /// </summary>
        public static string GetString131()
        {
            return CachedStrings[131] ?? DecodeString(131, 2136, 4);
        }

        public static string GetString132()
        {
            return CachedStrings[132] ?? DecodeString(132, 2140, 4);
        }

        public static string GetString133()
        {
            return CachedStrings[133] ?? DecodeString(133, 2144, 4);
        }

        public static string GetString134()
        {
            return CachedStrings[134] ?? DecodeString(134, 2148, 4);
        }

        public static string GetString135()
        {
            return CachedStrings[135] ?? DecodeString(135, 2152, 4);
        }

        public static string GetString136()
        {
            return CachedStrings[136] ?? DecodeString(136, 2156, 4);
        }

        public static string GetString137()
        {
            return CachedStrings[137] ?? DecodeString(137, 2160, 4);
        }

        public static string GetString138()
        {
            return CachedStrings[138] ?? DecodeString(138, 2164, 4);
        }

        /// <summary>
        /// Last of that 4-byte run, ending at 2171; slot 140 starts at 2172 = 2168 + 4.
        /// </summary>
        public static string GetString139()
        {
            return CachedStrings[139] ?? DecodeString(139, 2168, 4);
        }

        public static string GetString140()
        {
            return CachedStrings[140] ?? DecodeString(140, 2172, 5);
        }

        public static string GetString141()
        {
            return CachedStrings[141] ?? DecodeString(141, 2177, 7);
        }

        public static string GetString142()
        {
            return CachedStrings[142] ?? DecodeString(142, 2184, 12);
        }

        public static string GetString143()
        {
            return CachedStrings[143] ?? DecodeString(143, 2196, 11);
        }

        /// <summary>
        /// Ten bytes, 2207 to 2216, bringing the running offset to 2217 for the two accessors that
        /// follow.
        /// </summary>
        public static string GetString144()
        {
            return CachedStrings[144] ?? DecodeString(144, 2207, 10);
        }

        /// <summary>
        /// Length 0 at offset 2217: Encoding.GetString reads no bytes and returns an empty string.
        /// Because that result is not null, the first call stores it and later calls take the
        /// cached path.
        /// </summary>
        public static string GetString145()
        {
            return CachedStrings[145] ?? DecodeString(145, 2217, 0);
        }

        /// <summary>
        /// Starts at 2217, the same offset as slot 145, because slot 145 consumed zero bytes; the
        /// two slices still share no bytes.
        /// </summary>
        public static string GetString146()
        {
            return CachedStrings[146] ?? DecodeString(146, 2217, 4);
        }

        public static string GetString147()
        {
            return CachedStrings[147] ?? DecodeString(147, 2221, 21);
        }

        /// <summary>
        /// 33 bytes, 2242 to 2274; 2242 + 33 = 2275 for GetString149.
        /// </summary>
        public static string GetString148()
        {
            return CachedStrings[148] ?? DecodeString(148, 2242, 33);
        }

        public static string GetString149()
        {
            return CachedStrings[149] ?? DecodeString(149, 2275, 7);
        }

        public static string GetString150()
        {
            return CachedStrings[150] ?? DecodeString(150, 2282, 20);
        }

        public static string GetString151()
        {
            return CachedStrings[151] ?? DecodeString(151, 2302, 31);
        }

        public static string GetString152()
        {
            return CachedStrings[152] ?? DecodeString(152, 2333, 7);
        }

        public static string GetString153()
        {
            return CachedStrings[153] ?? DecodeString(153, 2340, 15);
        }

        public static string GetString154()
        {
            return CachedStrings[154] ?? DecodeString(154, 2355, 14);
        }

        public static string GetString155()
        {
            return CachedStrings[155] ?? DecodeString(155, 2369, 29);
        }

        /// <summary>
        /// First of four single-byte slices, positions 2398 to 2401, each cached in its own slot
        /// from 156 to 159.
        /// </summary>
        public static string GetString156()
        {
            return CachedStrings[156] ?? DecodeString(156, 2398, 1);
        }

        public static string GetString157()
        {
            return CachedStrings[157] ?? DecodeString(157, 2399, 1);
        }

        public static string GetString158()
        {
            return CachedStrings[158] ?? DecodeString(158, 2400, 1);
        }

        public static string GetString159()
        {
            return CachedStrings[159] ?? DecodeString(159, 2401, 1);
        }

        /// <summary>
        /// Slot 160 resumes at 2402, right after the last of those single bytes, and spans 7 bytes.
        /// </summary>
        public static string GetString160()
        {
            return CachedStrings[160] ?? DecodeString(160, 2402, 7);
        }

        public static string GetString161()
        {
            return CachedStrings[161] ?? DecodeString(161, 2409, 8);
        }

        public static string GetString162()
        {
            return CachedStrings[162] ?? DecodeString(162, 2417, 14);
        }

        public static string GetString163()
        {
            return CachedStrings[163] ?? DecodeString(163, 2431, 17);
        }

        public static string GetString164()
        {
            return CachedStrings[164] ?? DecodeString(164, 2448, 12);
        }

        public static string GetString165()
        {
            return CachedStrings[165] ?? DecodeString(165, 2460, 5);
        }

        public static string GetString166()
        {
            return CachedStrings[166] ?? DecodeString(166, 2465, 14);
        }

        public static string GetString167()
        {
            return CachedStrings[167] ?? DecodeString(167, 2479, 8);
        }

        public static string GetString168()
        {
            return CachedStrings[168] ?? DecodeString(168, 2487, 10);
        }

        public static string GetString169()
        {
            return CachedStrings[169] ?? DecodeString(169, 2497, 9);
        }

        public static string GetString170()
        {
            return CachedStrings[170] ?? DecodeString(170, 2506, 9);
        }

        public static string GetString171()
        {
            return CachedStrings[171] ?? DecodeString(171, 2515, 14);
        }

        public static string GetString172()
        {
            return CachedStrings[172] ?? DecodeString(172, 2529, 4);
        }

        public static string GetString173()
        {
            return CachedStrings[173] ?? DecodeString(173, 2533, 7);
        }

        public static string GetString174()
        {
            return CachedStrings[174] ?? DecodeString(174, 2540, 15);
        }

        public static string GetString175()
        {
            return CachedStrings[175] ?? DecodeString(175, 2555, 9);
        }

        public static string GetString176()
        {
            return CachedStrings[176] ?? DecodeString(176, 2564, 11);
        }

        public static string GetString177()
        {
            return CachedStrings[177] ?? DecodeString(177, 2575, 15);
        }

        public static string GetString178()
        {
            return CachedStrings[178] ?? DecodeString(178, 2590, 5);
        }

        public static string GetString179()
        {
            return CachedStrings[179] ?? DecodeString(179, 2595, 16);
        }

        public static string GetString180()
        {
            return CachedStrings[180] ?? DecodeString(180, 2611, 21);
        }

        public static string GetString181()
        {
            return CachedStrings[181] ?? DecodeString(181, 2632, 4);
        }

        /// <summary>
        /// 10 bytes at 2636 to 2645; GetString183 follows at 2646.
        /// </summary>
        public static string GetString182()
        {
            return CachedStrings[182] ?? DecodeString(182, 2636, 10);
        }

        public static string GetString183()
        {
            return CachedStrings[183] ?? DecodeString(183, 2646, 9);
        }

        public static string GetString184()
        {
            return CachedStrings[184] ?? DecodeString(184, 2655, 16);
        }

        public static string GetString185()
        {
            return CachedStrings[185] ?? DecodeString(185, 2671, 23);
        }

        public static string GetString186()
        {
            return CachedStrings[186] ?? DecodeString(186, 2694, 13);
        }

        public static string GetString187()
        {
            return CachedStrings[187] ?? DecodeString(187, 2707, 16);
        }

        public static string GetString188()
        {
            return CachedStrings[188] ?? DecodeString(188, 2723, 8);
        }

        public static string GetString189()
        {
            return CachedStrings[189] ?? DecodeString(189, 2731, 8);
        }

        public static string GetString190()
        {
            return CachedStrings[190] ?? DecodeString(190, 2739, 12);
        }

        public static string GetString191()
        {
            return CachedStrings[191] ?? DecodeString(191, 2751, 15);
        }

        /// <summary>
        /// A 2-byte slice at 2766 and 2767, between two 15- and 16-byte slices.
        /// </summary>
        public static string GetString192()
        {
            return CachedStrings[192] ?? DecodeString(192, 2766, 2);
        }

        public static string GetString193()
        {
            return CachedStrings[193] ?? DecodeString(193, 2768, 16);
        }

        public static string GetString194()
        {
            return CachedStrings[194] ?? DecodeString(194, 2784, 6);
        }

        public static string GetString195()
        {
            return CachedStrings[195] ?? DecodeString(195, 2790, 10);
        }

        public static string GetString196()
        {
            return CachedStrings[196] ?? DecodeString(196, 2800, 9);
        }

        public static string GetString197()
        {
            return CachedStrings[197] ?? DecodeString(197, 2809, 15);
        }

        public static string GetString198()
        {
            return CachedStrings[198] ?? DecodeString(198, 2824, 16);
        }

        public static string GetString199()
        {
            return CachedStrings[199] ?? DecodeString(199, 2840, 6);
        }

        /// <summary>
        /// Slots 200, 201 and 202 take one byte each at 2846, 2847 and 2848; slot 203 then starts
        /// at 2849.
        /// </summary>
        public static string GetString200()
        {
            return CachedStrings[200] ?? DecodeString(200, 2846, 1);
        }

        public static string GetString201()
        {
            return CachedStrings[201] ?? DecodeString(201, 2847, 1);
        }

        public static string GetString202()
        {
            return CachedStrings[202] ?? DecodeString(202, 2848, 1);
        }

        public static string GetString203()
        {
            return CachedStrings[203] ?? DecodeString(203, 2849, 7);
        }

        public static string GetString204()
        {
            return CachedStrings[204] ?? DecodeString(204, 2856, 5);
        }

        public static string GetString205()
        {
            return CachedStrings[205] ?? DecodeString(205, 2861, 13);
        }

        public static string GetString206()
        {
            return CachedStrings[206] ?? DecodeString(206, 2874, 31);
        }

        /// <summary>
        /// 72 bytes from 2905 to 2976; 2905 + 72 = 2977 for GetString208.
        /// </summary>
        public static string GetString207()
        {
            return CachedStrings[207] ?? DecodeString(207, 2905, 72);
        }

        public static string GetString208()
        {
            return CachedStrings[208] ?? DecodeString(208, 2977, 46);
        }

        public static string GetString209()
        {
            return CachedStrings[209] ?? DecodeString(209, 3023, 9);
        }

        public static string GetString210()
        {
            return CachedStrings[210] ?? DecodeString(210, 3032, 11);
        }

        public static string GetString211()
        {
            return CachedStrings[211] ?? DecodeString(211, 3043, 17);
        }

        public static string GetString212()
        {
            return CachedStrings[212] ?? DecodeString(212, 3060, 20);
        }

        public static string GetString213()
        {
            return CachedStrings[213] ?? DecodeString(213, 3080, 15);
        }

        public static string GetString214()
        {
            return CachedStrings[214] ?? DecodeString(214, 3095, 7);
        }

        public static string GetString215()
        {
            return CachedStrings[215] ?? DecodeString(215, 3102, 17);
        }

        public static string GetString216()
        {
            return CachedStrings[216] ?? DecodeString(216, 3119, 11);
        }

        public static string GetString217()
        {
            return CachedStrings[217] ?? DecodeString(217, 3130, 13);
        }

        public static string GetString218()
        {
            return CachedStrings[218] ?? DecodeString(218, 3143, 12);
        }

        public static string GetString219()
        {
            return CachedStrings[219] ?? DecodeString(219, 3155, 12);
        }

        public static string GetString220()
        {
            return CachedStrings[220] ?? DecodeString(220, 3167, 17);
        }

        public static string GetString221()
        {
            return CachedStrings[221] ?? DecodeString(221, 3184, 6);
        }

        /// <summary>
        /// 67 bytes, 3190 to 3256; the following accessor starts at 3257.
        /// </summary>
        public static string GetString222()
        {
            return CachedStrings[222] ?? DecodeString(222, 3190, 67);
        }

        public static string GetString223()
        {
            return CachedStrings[223] ?? DecodeString(223, 3257, 10);
        }

        public static string GetString224()
        {
            return CachedStrings[224] ?? DecodeString(224, 3267, 18);
        }

        public static string GetString225()
        {
            return CachedStrings[225] ?? DecodeString(225, 3285, 12);
        }

        public static string GetString226()
        {
            return CachedStrings[226] ?? DecodeString(226, 3297, 14);
        }

        public static string GetString227()
        {
            return CachedStrings[227] ?? DecodeString(227, 3311, 17);
        }

        /// <summary>
        /// 44 bytes, 3328 to 3371, just before slot 229's 73 bytes.
        /// </summary>
        public static string GetString228()
        {
            return CachedStrings[228] ?? DecodeString(228, 3328, 44);
        }

        /// <summary>
        /// Ties slot 128 at 73 bytes, covering 3372 to 3444.
        /// </summary>
        public static string GetString229()
        {
            return CachedStrings[229] ?? DecodeString(229, 3372, 73);
        }

        public static string GetString230()
        {
            return CachedStrings[230] ?? DecodeString(230, 3445, 18);
        }

        /// <summary>
        /// Opens a run of ten long slices, slots 231 to 240, each between 40 and 47 bytes; their
        /// lengths add up to 429, so together they cover 3463 to 3891.
        /// </summary>
        public static string GetString231()
        {
            return CachedStrings[231] ?? DecodeString(231, 3463, 43);
        }

        public static string GetString232()
        {
            return CachedStrings[232] ?? DecodeString(232, 3506, 40);
        }

        public static string GetString233()
        {
            return CachedStrings[233] ?? DecodeString(233, 3546, 44);
        }

        public static string GetString234()
        {
            return CachedStrings[234] ?? DecodeString(234, 3590, 42);
        }

        public static string GetString235()
        {
            return CachedStrings[235] ?? DecodeString(235, 3632, 42);
        }

        public static string GetString236()
        {
            return CachedStrings[236] ?? DecodeString(236, 3674, 44);
        }

        public static string GetString237()
        {
            return CachedStrings[237] ?? DecodeString(237, 3718, 41);
        }

        public static string GetString238()
        {
            return CachedStrings[238] ?? DecodeString(238, 3759, 42);
        }

        public static string GetString239()
        {
            return CachedStrings[239] ?? DecodeString(239, 3801, 47);
        }

        public static string GetString240()
        {
            return CachedStrings[240] ?? DecodeString(240, 3848, 44);
        }

        /// <summary>
        /// After that run of long slices ends at 3891, this 7-byte slice takes 3892 to 3898.
        /// </summary>
        public static string GetString241()
        {
            return CachedStrings[241] ?? DecodeString(241, 3892, 7);
        }

        public static string GetString242()
        {
            return CachedStrings[242] ?? DecodeString(242, 3899, 38);
        }

        public static string GetString243()
        {
            return CachedStrings[243] ?? DecodeString(243, 3937, 3);
        }

        /// <summary>
        /// A single byte at 3940, between a 3-byte slice and a 19-byte slice.
        /// </summary>
        public static string GetString244()
        {
            return CachedStrings[244] ?? DecodeString(244, 3940, 1);
        }

        public static string GetString245()
        {
            return CachedStrings[245] ?? DecodeString(245, 3941, 19);
        }

        public static string GetString246()
        {
            return CachedStrings[246] ?? DecodeString(246, 3960, 24);
        }

        public static string GetString247()
        {
            return CachedStrings[247] ?? DecodeString(247, 3984, 6);
        }

        public static string GetString248()
        {
            return CachedStrings[248] ?? DecodeString(248, 3990, 13);
        }

        public static string GetString249()
        {
            return CachedStrings[249] ?? DecodeString(249, 4003, 12);
        }

        /// <summary>
        /// 24 bytes at 4015 to 4038; GetString251 follows at 4039.
        /// </summary>
        public static string GetString250()
        {
            return CachedStrings[250] ?? DecodeString(250, 4015, 24);
        }

        public static string GetString251()
        {
            return CachedStrings[251] ?? DecodeString(251, 4039, 19);
        }

        public static string GetString252()
        {
            return CachedStrings[252] ?? DecodeString(252, 4058, 26);
        }

        public static string GetString253()
        {
            return CachedStrings[253] ?? DecodeString(253, 4084, 16);
        }

        public static string GetString254()
        {
            return CachedStrings[254] ?? DecodeString(254, 4100, 19);
        }

        public static string GetString255()
        {
            return CachedStrings[255] ?? DecodeString(255, 4119, 11);
        }

        public static string GetString256()
        {
            return CachedStrings[256] ?? DecodeString(256, 4130, 11);
        }

        public static string GetString257()
        {
            return CachedStrings[257] ?? DecodeString(257, 4141, 15);
        }

        public static string GetString258()
        {
            return CachedStrings[258] ?? DecodeString(258, 4156, 18);
        }

        public static string GetString259()
        {
            return CachedStrings[259] ?? DecodeString(259, 4174, 4);
        }

        public static string GetString260()
        {
            return CachedStrings[260] ?? DecodeString(260, 4178, 19);
        }

        /// <summary>
        /// 49 bytes from 4197 to 4245, with GetString262 at 4246.
        /// </summary>
        public static string GetString261()
        {
            return CachedStrings[261] ?? DecodeString(261, 4197, 49);
        }

        public static string GetString262()
        {
            return CachedStrings[262] ?? DecodeString(262, 4246, 13);
        }

        public static string GetString263()
        {
            return CachedStrings[263] ?? DecodeString(263, 4259, 8);
        }

        public static string GetString264()
        {
            return CachedStrings[264] ?? DecodeString(264, 4267, 13);
        }

        public static string GetString265()
        {
            return CachedStrings[265] ?? DecodeString(265, 4280, 12);
        }

        public static string GetString266()
        {
            return CachedStrings[266] ?? DecodeString(266, 4292, 18);
        }

        public static string GetString267()
        {
            return CachedStrings[267] ?? DecodeString(267, 4310, 19);
        }

        public static string GetString268()
        {
            return CachedStrings[268] ?? DecodeString(268, 4329, 20);
        }

        /// <summary>
        /// At 81 bytes, 4349 to 4429, the longest slice in the table; 4349 + 81 = 4430 starts
        /// GetString270.
        /// </summary>
        public static string GetString269()
        {
            return CachedStrings[269] ?? DecodeString(269, 4349, 81);
        }

        /// <summary>
        /// 59 bytes, 4430 to 4488, the same length as slot 126.
        /// </summary>
        public static string GetString270()
        {
            return CachedStrings[270] ?? DecodeString(270, 4430, 59);
        }

        public static string GetString271()
        {
            return CachedStrings[271] ?? DecodeString(271, 4489, 6);
        }

        /// <summary>
        /// First of three 4-byte slices at 4495, 4499 and 4503, slots 272 to 274.
        /// </summary>
        public static string GetString272()
        {
            return CachedStrings[272] ?? DecodeString(272, 4495, 4);
        }

        public static string GetString273()
        {
            return CachedStrings[273] ?? DecodeString(273, 4499, 4);
        }

        public static string GetString274()
        {
            return CachedStrings[274] ?? DecodeString(274, 4503, 4);
        }

        public static string GetString275()
        {
            return CachedStrings[275] ?? DecodeString(275, 4507, 10);
        }

        public static string GetString276()
        {
            return CachedStrings[276] ?? DecodeString(276, 4517, 8);
        }

        public static string GetString277()
        {
            return CachedStrings[277] ?? DecodeString(277, 4525, 8);
        }

        public static string GetString278()
        {
            return CachedStrings[278] ?? DecodeString(278, 4533, 7);
        }

        public static string GetString279()
        {
            return CachedStrings[279] ?? DecodeString(279, 4540, 16);
        }

        /// <summary>
        /// 29 bytes, 4556 to 4584; GetString281 starts at 4585.
        /// </summary>
        public static string GetString280()
        {
            return CachedStrings[280] ?? DecodeString(280, 4556, 29);
        }

        public static string GetString281()
        {
            return CachedStrings[281] ?? DecodeString(281, 4585, 4);
        }

        /// <summary>
        /// A single byte at 4589, following slot 281's four bytes from 4585.
        /// </summary>
        public static string GetString282()
        {
            return CachedStrings[282] ?? DecodeString(282, 4589, 1);
        }

        public static string GetString283()
        {
            return CachedStrings[283] ?? DecodeString(283, 4590, 3);
        }

        public static string GetString284()
        {
            return CachedStrings[284] ?? DecodeString(284, 4593, 2);
        }

        public static string GetString285()
        {
            return CachedStrings[285] ?? DecodeString(285, 4595, 5);
        }

        /// <summary>
        /// A single byte at 4600; slots 282 to 288 are all between one and five bytes long.
        /// </summary>
        public static string GetString286()
        {
            return CachedStrings[286] ?? DecodeString(286, 4600, 1);
        }

        public static string GetString287()
        {
            return CachedStrings[287] ?? DecodeString(287, 4601, 2);
        }

        public static string GetString288()
        {
            return CachedStrings[288] ?? DecodeString(288, 4603, 3);
        }

        /// <summary>
        /// 41 bytes from 4606 to 4646, the last long slice before the final three.
        /// </summary>
        public static string GetString289()
        {
            return CachedStrings[289] ?? DecodeString(289, 4606, 41);
        }

        public static string GetString290()
        {
            return CachedStrings[290] ?? DecodeString(290, 4647, 9);
        }

        public static string GetString291()
        {
            return CachedStrings[291] ?? DecodeString(291, 4656, 7);
        }

        /// <summary>
        /// The last slice, 4663 to 4675, ends at 4676, so EncodedData must hold at least 4676 bytes
        /// or the first call throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetString292()
        {
            // Adding a string means appending its masked bytes at position 4676, adding an
            // accessor with offset 4676 and slot 293, and growing CachedStrings to 294 slots.
            return CachedStrings[292] ?? DecodeString(292, 4663, 13);
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so no accessor can see a null
        /// CachedStrings or still-masked bytes. If it threw, every later use of StringTable would
        /// throw TypeInitializationException.
        /// </summary>
        static StringTable()
        {
            // 293 slots, one per accessor from GetString0 to GetString292; all start null, so each
            // accessor's first call decodes.
            CachedStrings = new string[293];
            // Masked bytes for all strings in slot order. Each stored byte is the plain UTF-8 byte
            // XOR the mask computed from its position in the loop below, so moving a byte to a new
            // position means re-masking it for that position.
            EncodedData = new byte[]{239,197,207,197,199,220,196,142,196,197,150,151,192,193,229,204,200,155,240,214,221,212
                ,217,196,194,193,223,193,233,214,221,199,226,228,235,226,235,246,211,189,179,226,233,243,238,232,231,238
                ,255,226,199,233,235,252,247,252,251,225,248,254,245,252,241,236,181,152,156,155,135,132,137,159,189,145
                ,133,133,135,142,150,141,149,152,147,156,135,160,143,137,128,154,155,148,132,168,150,153,191,174,172,172
                ,168,174,185,161,182,174,169,165,178,168,180,182,170,183,177,173,172,190,178,185,189,190,177,184,164,191
                ,187,182,65,78,81,104,71,93,12,101,77,64,75,68,95,7,109,75,78,94,74,88,93,75,93,84,64,91,95,82,93,82,77,69,102,106
                ,113,89,98,110,117,45,67,106,114,33,78,104,103,110,127,98,121,112,108,119,115,126,121,118,105,98,115,99,96,124,4,12
                ,27,58,11,27,24,4,12,4,19,0,15,21,12,10,25,16,29,0,29,30,17,24,0,18,49,24,4,87,60,26,41,32,45,48,110,98,108,30,53
                ,42,52,34,46,103,7,36,55,62,42,56,46,51,61,36,13,35,34,62,59,39,32,5,216,206,219,218,142,209,229,227,242,246,244
                ,254,229,232,234,241,255,227,236,199,158,203,211,157,194,223,209,200,150,246,221,199,170,195,231,234,229,234,245
                ,227,237,247,240,238,245,244,237,231,246,254,193,246,235,191,255,252,252,253,255,229,182,231,248,244,147,203,154
                ,128,137,135,152,205,140,140,151,130,135,137,135,128,150,184,153,151,157,154,144,221,147,154,130,209,158,152,151
                ,158,175,178,169,160,188,167,163,174,169,166,185,158,178,174,176,169,191,184,180,182,173,186,184,190,167,161,162
                ,180,184,163,128,189,67,88,8,93,79,77,64,72,2,74,83,1,69,82,86,87,95,85,76,85,71,31,95,81,93,64,85,85,24,67,85
                ,87,102,110,110,124,98,99,88,101,107,112,32,117,103,101,104,96,58,114,107,57,127,115,110,120,115,119,105,49,112
                ,98,120,121,68,12,9,4,11,29,25,3,12,10,14,6,33,6,9,0,90,26,20,11,27,30,24,4,82,1,5,31,24,30,26,18,100,37,39,36,33
                ,33,41,52,50,47,33,56,31,40,49,101,62,52,54,126,42,127,52,60,36,54,112,52,56,56,33,50,194,139,197,198,192,202,213
                ,141,214,204,128,209,202,198,221,139,154,235,202,208,221,218,134,157,150,200,128,204,193,214,221,193,227,229,239
                ,249,226,238,245,232,240,212,225,232,242,238,234,226,186,253,247,235,190,254,242,242,230,251,245,227,182,231,248
                ,244,147,142,154,199,157,155,141,134,135,148,143,143,191,136,145,197,141,148,150,217,218,132,204,128,210,149,130
                ,158,155,215,128,157,175,235,187,189,175,164,169,227,182,172,175,167,167,181,162,183,181,182,172,184,188,179,185
                ,132,189,166,240,176,164,178,244,161,69,68,8,79,79,93,12,75,80,76,77,1,82,79,77,86,26,79,89,91,82,90,18,73,83,81
                ,92,84,70,69,93,86,111,126,120,109,111,123,105,105,86,98,98,109,99,39,116,119,115,120,125,57,107,111,120,124,102
                ,118,116,49,98,120,52,49,17,91,21,71,26,14,14,1,7,12,16,4,8,2,0,49,27,25,20,28,94,16,12,24,28,22,20,95,2,22,22,25,47
                ,40,36,38,61,42,40,25,35,33,44,36,102,36,40,42,41,62,60,119,42,62,62,49,55,32,53,37,34,62,58,50,217,216,201,223,203
                ,203,248,204,192,207,197,129,213,194,208,209,211,213,223,202,158,204,221,203,215,215,158,198,215,222,192,220,228
                ,236,215,234,239,225,239,232,238,212,225,232,242,238,234,226,186,253,247,235,190,254,242,242,230,251,245,227,182
                ,231,248,244,147,142,154,227,190,157,137,158,145,195,162,160,165,172,183,181,187,184,189,217,138,144,220,158,147
                ,157,147,148,154,150,157,135,162,164,171,162,171,182,147,185,163,161,172,164,153,180,161,177,174,178,182,190,173
                ,139,189,191,190,182,240,130,179,163,160,188,68,76,91,72,71,93,68,66,65,72,69,88,121,84,81,71,78,82,76,85,91,96,78
                ,88,83,87,73,99,83,86,80,76,42,127,103,41,126,99,109,116,99,106,114,105,105,100,111,96,99,68,107,108,124,107,117
                ,105,126,118,79,98,98,118,127,112,53,24,28,8,28,27,63,8,22,67,4,8,0,1,13,6,15,23,12,0,81,12,31,18,0,22,95,21,3,5
                ,21,1,35,36,38,102,61,59,45,38,39,34,41,51,46,40,39,46,63,34,7,42,43,61,40,52,38,63,53,14,37,62,57,37,198,206,247
                ,218,218,206,222,217,241,215,193,211,210,135,197,133,212,212,202,212,223,211,156,218,211,222,213,208,223,197,220
                ,218,233,224,237,240,209,227,237,239,231,239,223,242,242,230,239,224,201,239,249,242,251,254,245,239,250,252,243
                ,250,243,238,203,249,139,137,141,133,177,159,158,132,129,134,176,147,143,132,129,132,147,137,144,150,157,148,153
                ,132,173,159,145,147,147,155,171,152,171,179,151,186,173,160,190,168,143,162,184,225,149,164,171,183,191,186,177
                ,171,182,176,191,182,183,170,143,189,183,181,177,185,117,79,93,91,79,91,69,66,76,103,85,83,71,83,77,74,84,90,81,75
                ,86,80,95,86,87,74,111,93,87,85,81,89,85,127,105,107,98,106,88,108,96,111,101,96,111,117,108,106,121,112,125,96,65,108
                ,104,124,102,118,79,126,102,114,122,90,26,14,6,8,7,29,4,2,1,8,5,24,57,20,16,4,14,30,39,26,18,16,15,24,22,48,28,30,5
                ,18,16,20,35,57,32,38,45,36,41,52,29,33,53,53,50,40,42,26,41,47,57,43,42,0,49,60,38,48,56,47,52,41,7,33,203,217,220
                ,137,227,206,216,206,202,194,201,211,206,200,199,206,223,194,231,219,203,203,200,210,220,236,195,208,192,210,231,212
                ,252,238,233,224,252,231,227,238,233,230,249,222,228,242,240,241,245,245,199,250,242,240,239,248,209,255,255,226,243,246
                ,253,231,130,132,139,130,139,150,179,153,135,130,141,190,148,130,128,183,159,159,216,173,155,158,145,156,155,129,152,158
                ,149,156,145,140,149,191,173,168,163,144,174,161,183,166,130,173,179,162,228,145,191,186,181,184,183,173,180,178,177,184
                ,181,168,137,165,177,166,95,71,92,118,90,70,88,65,71,110,65,85,69,79,4,106,76,94,74,88,87,77,84,82,81,88,85,72,105,69
                ,81,70,127,103,124,86,106,122,126,108,118,106,111,111,103,110,118,109,117,120,115,124,103,64,110,120,97,102,124,101,73
                ,101,113,113,53,12,7,8,2,28,62,8,6,67,39,14,7,11,23,4,19,9,16,22,29,20,25,4,45,1,21,2,3,27,0,42,40,39,61,44,17,40,35
                ,44,46,48,2,45,51,34,100,2,53,58,52,42,13,15,3,9,29,7,17,29,9,20,21,6,226,194,204,197,203,206,194,196,207,227,211,194
                ,212,206,212,209,223,223,248,201,210,222,197,216,192,243,214,216,206,232,213,198,254,254,215,224,233,190,188,210,241
                ,235,239,245,245,199,236,224,255,247,253,253,222,239,238,242,226,204,224,254,249,251,246,244,134,135,183,138,155,138
                ,133,131,189,132,129,140,131,133,136,144,159,140,153,149,146,141,153,153,149,156,145,157,136,140,196,136,180,176,249
                ,180,238,156,143,130,144,134,147,224,184,180,186,229,250,160,234,164,254,242,252,166,225,174,178,163,190,190,160,171
                ,83,85,120,92,77,68,12,95,71,80,69,85,97,72,69,73,126,119,123,102,118,122,117,110,102,108,120,112,117,124,125,123,77,84
                ,91,71,79,68,73,82,81,76,85,79,66,84,71,105,115,120,115,70,77,111,121,126,123,114,124,70,83,85,75,91,43,61,33,46,47,59
                ,37,34,44,60,51,46,51,41,32,54,37,43,48,54,48,58,63,17,27,16,27,46,52,22,23,30,46,36,42,37,43,63,35,36,44,55,33,40,52
                ,47,43,38,49,62,33,47,13,11,14,20,28,20,24,4,18,8,25,28,228,226,247,238,239,226,233,242,241,236,245,239,226,244,225,241
                ,249,243,253,250,245,239,243,244,252,231,239,255,249,229,249,244,198,230,248,224,224,249,233,227,246,236,242,248,239,233
                ,219,242,245,233,244,253,193,252,245,239,241,255,245,214,217,244,251,224,132,159,140,134,153,129,190,136,129,140,150,132
                ,148,163,129,131,159,149,156,184,138,139,157,158,153,195,222,193,142,182,144,159,191,184,188,233,189,187,190,164,169,166
                ,178,225,175,169,180,176,174,251,171,188,176,172,181,169,187,165,185,165,175,154,187,160,89,78,8,122,75,65,95,68,86,74,86
                ,72,82,94,119,85,95,94,92,25,83,74,80,73,91,67,92,88,83,69,20,66,98,110,102,41,109,96,98,121,112,108,108,109,111,105,99
                ,37,110,115,125,57,109,107,110,116,121,118,98,49,97,126,96,125,74,10,72,4,1,26,31,8,76,32,15,15,18,21,11,9,22,30,10,89
                ,45,26,18,14,27,7,25,7,31,3,13,38,58,46,45,45,110,34,57,33,54,42,48,45,47,34,54,101,45,51,61,55,126,60,51,51,38,33,63,61
                ,58,62,58,50,138,223,192,204,142,220,216,223,203,200,197,211,134,208,205,209,210,155,204,209,219,159,208,216,212,199,144
                ,208,216,214,216,218,237,171,251,253,231,236,231,163,208,230,243,228,242,167,240,234,186,223,253,255,255,234,240,233,223
                ,252,229,226,243,183,245,251,142,203,139,134,128,155,158,130,142,143,133,147,198,148,129,139,137,146,140,144,136,150,136
                ,132,195,201,192,193,196,205,196,197,249,241,248,249,250,245,252,253,247,249,240,241,240,253,244,245,237,225,232,233,230
                ,229,236,237,235,233,224,225,231,231,238,229,26,106,69,72,90,74,89,95,114,81,79,71,67,84,87,76,85,85,89,85,105,80,78
                ,81,86,19,115,93,87,68,71,113,99,109,110,96,109,122,96,121,123,71,114,96,113,124,52,120,58,103,56,98,47,98,38,61,105
                ,33,109,43,109,36,46,37,90,22,22,27,16,20,92,16,88,67,27,80,27,25,23,27,90,91,4,89,94,1,30,3,9,65,13,75,86,12,71,8,52
                ,56,54,105,110,100,104,54,114,62,62,38,56,20,33,43,41,50,44,48,40,54,40,36,114,32,49,39,51,51,42,44,212,248,205,199
                ,221,198,216,196,212,202,212,216,134,213,193,214,223,207,152,205,209,159,216,216,212,210,197,221,194,214,220,243,230
                ,228,233,253,178,201,195,195,214,163,211,200,220,194,185,162,162,188,166,216,247,237,212,242,241,248,245,232,192,185
                ,253,251,131,149,154,151,175,134,158,165,141,128,139,132,159,199,173,171,179,219,148,150,159,155,220,152,128,129,159
                ,131,204,215,207,214,145,150,143,172,160,170,190,172,174,143,161,175,161,178,165,162,191,146,182,173,187,173,186,188
                ,177,182,147,190,186,184,166,145,79,77,73,92,66,91,120,76,64,79,69,113,84,78,71,64,121,90,86,105,82,94,69,124,94,92
                ,94,84,116,91,93,69,121,88,96,102,121,91,109,111,110,102,66,109,111,119,119,71,118,114,104,87,127,114,121,95,126,122,96
                ,66,102,101,125,97,15,41,4,0,30,44,3,1,13,17,34,13,15,23,55,6,27,23,29,59,18,22,12,46,26,28,2,5,36,22,26,18,47,0,45,48
                ,61,31,32,44,59,8,37,56,5,38,41,32,40,58,27,49,63,49,59,56,25,54,41,18,55,57,55,48,198,224,205,208,253,202,216,217,203
                ,205,199,210,237,194,221,238,223,194,203,151,253,208,210,201,192,220,220,221,211,197,253,219,250,254,252,196,225,250,255
                ,232,209,230,238,242,239,243,237,243,243,239,225,218,241,241,232,239,253,255,252,244,228,196,241,251,153,130,156,128,152
                ,134,152,148,165,130,141,132,178,136,144,132,150,171,141,154,149,140,171,149,157,160,132,144,132,131,135,161,163,166,173
                ,133,167,162,165,185,145,166,163,174,168,163,183,129,191,189,185,172,178,171,136,180,191,182,156,184,187,190,160,134,79
                ,72,71,71,74,92,127,89,67,72,69,82,99,73,69,71,86,94,92,120,82,83,83,74,97,80,95,67,83,116,92,84,100,108,109,68,103,97
                ,95,121,99,104,101,76,103,127,87,113,123,112,125,93,123,121,125,104,126,103,67,101,119,124,113,81,15,13,9,28,2,27,33,12
                ,26,48,3,14,20,2,37,44,63,21,25,27,18,26,61,52,61,3,0,30,24,18,26,1,7,36,44,44,34,60,24,44,32,47,37,12,41,35,33,41,10
                ,46,59,50,19,48,56,56,62,1,53,53,5,35,38,60,193,206,218,228,193,203,201,193,224,207,213,196,245,211,214,204,209,222,202
                ,244,209,219,217,209,230,210,210,221,211,196,236,236,208,195,237,232,234,230,226,234,205,244,238,228,226,215,232,228,249
                ,254,215,247,217,237,243,232,252,247,171,177,215,254,230,221,133,136,131,140,151,185,204,142,141,141,134,136,129,146,150
                ,132,142,146,151,151,222,153,149,145,151,200,208,180,146,158,128,213,188,170,164,188,171,188,224,237,177,162,182,164,234
                ,231,176,173,191,181,248,171,187,172,168,188,160,167,240,165,190,178,244,178,75,70,77,9,6,64,94,13,80,70,76,78,71,67,4,86
                ,89,73,81,73,74,76,21,29,70,92,16,80,70,71,88,76,36,48,40,69,103,97,105,126,34,112,116,96,116,115,109,107,125,59,111,112
                ,106,119,60,58,41,52,48,126,100,55,51,54,77,75,9,27,11,79,15,2,15,14,5,15,18,20,74,62,61,30,22,28,12,30,16,32,62,18,30,22
                ,3,22,19,16,106,118,104,0,32,59,41,63,36,34,35,36,5,40,40,42,40,123,101,121,26,58,58,60,39,63,36,5,55,53,56,48,250,217
                ,193,202,203,143,145,141,225,194,206,241,202,198,221,228,214,212,214,220,158,130,156,230,240,223,217,193,197,234,231,221
                ,229,252,220,232,236,227,233,207,238,234,240,242,166,186,164,199,246,242,232,215,255,242,249,189,175,179,210,253,255,231
                ,199,229,152,130,156,140,206,210,204,175,142,138,144,162,137,139,139,151,218,198,216,187,146,150,140,174,145,146,156,148
                ,214,202,212,183,166,162,184,154,166,160,190,185,144,162,174,166,163,231,249,229,129,144,189,160,173,130,231,253,135,160
                ,181,241,133,174,167,161,79,70,6,126,71,65,72,66,85,80,14,103,73,85,73,86,20,112,93,64,77,31,82,92,95,86,67,17,30,114
                ,24,21,76,60,36,41,76,110,111,102,46,35,67,96,118,116,72,106,121,112,52,57,123,107,127,51,59,67,124,112,111,92,113,108
                ,74,86,72,42,15,2,9,31,3,32,8,0,8,0,1,46,31,2,88,68,94,60,29,19,17,22,28,58,19,14,84,72,106,24,45,61,58,38,34,42,49,8,37
                ,56,102,122,100,30,17,62,33,42,112,28,51,51,38,33,63,61,58,50,38,8,145,139,253,218,203,143,235,249,227,131,227,206,200
                ,211,214,202,214,155,241,253,205,159,148,212,220,199,213,214,211,197,199,156,164,171,218,236,232,234,254,232,236,224,229
                ,187,189,167,223,225,245,248,235,183,248,246,234,248,255,189,254,244,226,202,188,253,158,159,152,154,212,192,195,137,141
                ,128,147,207,128,142,146,128,151,213,150,156,138,208,152,146,145,128,223,150,151,154,145,216,184,174,174,172,188,170,162
                ,174,167,176,239,162,169,169,176,183,181,183,171,246,247,228,252,158,189,190,189,190,184,247,177,173,75,70,88,69,75,92,22
                ,22,2,3,0,20,23,7,4,24,26,114,118,105,107,107,99,126,125,125,100,116,110,99,20,21,42,43,40,41,46,39,72,32,82,98,100,33
                ,84,110,99,109,110,50,35,57,62,63,46,42,50,51,45,49,95,89,68,64,62,52,56,33,33,33,41,77,66,67,64,65,70,71,68,69,82,63,85
                ,41,31,27,92,40,2,90,75,81,86,87,69,66,120,107,117,105,7,1,28,24,22,28,3,4,10,11,20,13,21,21,29,6,11,15,124,125,122,23
                ,125,1,55,51,116,0,218,139,201,197,218,134,151,141,130,131,145,150,149,135,153,133,243,245,232,236,234,224,255,248,254
                ,255,224,249,249,249,241,234,206,196,223,199,166,203,161,221,227,231,160,197,233,240,234,172,161,187,184,185,175,168,168
                ,189,175,179,217,223,198,194,192,202,169,174,164,165,190,167,163,163,167,188,172,164,160,179,204,161,215,171,153,157,222
                ,179,153,155,134,218,203,209,214,215,197,194,255,235,245,233,135,129,156,152,150,156,131,132,138,139,148,141,149,149,157
                ,134,140,150,155,149,134,251,148,252,134,182,176,245,120,66,79,65,90,6,23,13,2,3,18,17,23,7,25,5,115,117,104,108,106,96
                ,122,111,125,125,100,116,120,115,107,116,73,72,77,89,90,47,36,76,45,64,114,110,117,116,45,62,58,59,56,43,46,45,60,32,50
                ,90,94,65,67,67,75,83,56,36,38,61,43,33,40,50,33,34,46,34,35,43,68,77,56,84,59,16,12,28,16,24,91,72,80,81,86,70,77,76
                ,106,118,104,0,0,31,25,25,29,5,18,14,8,19,1,11,30,4,8,24,11,12,25,125,114,123,3,37,55,37,32,122,229,219,220,192,193,193
                ,223,132,153,131,128,129,145,146,132,133,135,155,241,247,238,234,232,226,228,246,248,238,243,239,253,225,170,171,168,169
                ,174,175,172,173,170,218,175,213,244,238,229,235,253,247,253,176,197,214,242,237,231,231,205,170,182,196,224,231,131,128
                ,141,155,206,130,131,155,135,142,133,143,146,199,151,128,148,136,145,141,151,137,149,137,139,211,216,131,151,153,147,144
                ,234,235,229,233,231,130,163,184,177,166,147,164,168,180,173,177,179,173,177,173,167,255,225,253,145,188,190,165,164,184
                ,184,185,79,89,123,76,64,92,69,89,75,85,73,85,95,7,25,5,97,124,89,84,91,98,104,82,70,82,92,97,67,84,95,70,42,54,40,94
                ,102,96,95,121,99,113,116,114,38,58,36,37,58,59,35,57,108,122,120,61,110,51,114,125,99,114,52,105,74,25,9,7,10,0,1,57,11
                ,14,5,45,15,10,13,17,41,30,27,22,16,27,15,93,79,83,52,20,16,22,1,25,62,31,33,36,43,3,37,32,43,55,19,36,37,40,42,33,41
                ,123,101,121,13,43,61,54,55,32,21,63,55,53,56,48,206,139,149,137,239,195,192,194,213,240,195,206,212,194,231,205,219,213
                ,223,220,158,130,156,240,219,221,227,197,215,220,209,149,183,171,197,232,246,220,248,236,233,230,160,188,166,195,225,227
                ,251,238,244,237,205,235,253,246,247,179,173,177,210,242,242,244,159,135,156,164,143,151,191,142,141,145,133,193,219,199
                ,191,164,179,166,189,151,159,157,144,152,179,186,191,129,134,152,154,144,164,191,232,244,238,244,236,137,171,165,166,168
                ,165,178,168,177,163,225,248,152,179,190,168,184,167,161,240,173,246,135,166,186,76,78,91,90,71,64,66,76,78,3,92,1,113
                ,72,86,73,94,120,84,88,77,76,120,84,84,85,89,82,67,91,64,76,42,54,40,82,67,96,104,104,110,112,93,85,103,101,104,96,87
                ,116,124,124,114,63,33,61,66,102,115,122,91,120,112,112,6,75,85,73,60,10,8,62,22,17,9,10,3,21,41,10,30,30,20,89,67,95
                ,62,17,7,22,35,5,4,30,31,16,56,6,39,45,43,35,108,112,98,120,96,124,123,122,121,120,122,15,57,59,50,58,47,125,111,110,109
                ,108,107,108,116,20,206,207,136,200,221,143,193,204,204,218,128,250,242,198,198,201,223,152,229,153,205,218,223,201,219
                ,220,222,194,150,214,199,149,243,228,253,169,226,230,231,232,172,163,206,244,235,229,225,247,233,187,252,246,240,184,232
                ,189,252,246,245,245,182,227,251,181,136,142,200,154,139,158,153,136,140,151,137,128,138,201,223,197,168,158,137,140,151
                ,141,153,153,200,211,168,221,214,174,216,213,144,229,232,134,190,187,165,162,172,162,172,251,230,143,161,164,190,178,182
                ,190,242,255,140,175,187,176,181,253,246,152,163,187,79,79,4,9,97,95,73,67,12,120,116,64,68,75,65,125,26,6,24,96,30,2,28
                ,103,18,14,16,121,83,86,80,92,100,108,40,52,46,95,126,100,97,102,32,60,38,72,115,107,127,127,56,36,62,80,108,120,124,51
                ,45,49,70,123,117,118,15,36,6,46,28,0,25,3,6,67,93,65,24,21,26,36,19,9,48,22,29,20,25,4,82,58,62,56,86,4,21,3,47,107
                ,45,59,60,32,62,119,98,55,50,52,35,118,61,32,41,52,54,63,63,51,47,56,98,61,63,62,48,49,42,39,212,234,193,219,230,192
                ,207,198,199,218,154,129,192,198,205,201,223,223,152,205,209,159,208,210,211,215,144,197,215,213,216,208,170,230,231,237
                ,235,227,172,206,227,237,227,228,234,235,225,225,206,244,247,185,248,254,238,208,243,231,243,249,182,242,250,241,143,143
                ,210,201};
            // Unmasks in place over the whole array. XOR undoes itself, so running this loop a
            // second time would restore the masked bytes; the once-only static constructor keeps
            // it to a single pass.
            for (int index = 0; index < EncodedData.Length; index++)
            {
                // The mask is the position XOR 170, computed in int arithmetic and cut back to a
                // byte by the cast, so only the low 8 bits of the position matter. Position 0 uses
                // 170, position 7 uses 173, position 255 uses 85, and position 256 gives 426,
                // whose low byte is 170 again, so the mask pattern repeats every 256 bytes.
                EncodedData[index] = (byte)((EncodedData[index] ^ index ^ 170));
            }

        }
    }
}

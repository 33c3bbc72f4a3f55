/*
 * Holds one packed byte array and hands out 189 strings cut from it, each through its own
 * parameterless accessor. The static constructor runs before any accessor can be reached. It
 * builds an empty cache and fills the byte array, then rewrites every byte in place with a
 * position-dependent XOR. Each accessor names a fixed cache slot and a byte range. On the first
 * call the shared Decode helper reads that range as UTF-8 and stores the string in the slot; later
 * calls return the stored string. The slots and the array are static, so every caller in the
 * process shares the same results.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Has only static members and is never instantiated here. The layout attribute sits on the class,
/// but the class keeps no instance fields for it to arrange. Callers treat it as a lookup table:
/// they call an accessor and get the same string object back on every call after the first.
/// </summary>
[StructLayout(LayoutKind.Auto,CharSet=CharSet.Auto)]internal class bt {
/// <summary>
/// Gets its contents from the static constructor, which XORs every element in place. After that it
/// holds UTF-8 text. The accessors slice it into back-to-back segments with no separators or length
/// prefixes, so the offsets in the accessors are the only record of where one string ends and the
/// next begins.
/// </summary>
internal static byte[]data;
/// <summary>
/// Has one slot per accessor, 189 in all, matching the highest index of 188. A null slot means that
/// string has not been decoded yet. A slot is written only by Decode and is never cleared, so after
/// the first call a string stays for the life of the process.
/// </summary>
internal static string[]cache;
/// <summary>
/// Turns data[offset] through data[offset+length-1] into a string with the standard UTF-8 decoder
/// and stores it in cache[index] before returning it. The length counts bytes, not characters, so a
/// multi-byte character gives a shorter string. Malformed sequences become replacement characters
/// rather than throwing. A range that runs past the end of data throws ArgumentOutOfRangeException.
/// An index outside 0..188 throws IndexOutOfRangeException from the cache write, but that exception
/// comes after the string has already been decoded.
/// </summary>
static string Decode(int index,int offset,int length)
{string text=System.Text.Encoding.UTF8.GetString(data,offset,length);cache[index]=text;return text;}
/// <summary>
/// Every accessor has the same shape: return the slot if it is non-null, otherwise decode and fill
/// it. Two threads calling the same accessor for the first time can both see null, decode the same
/// bytes, and each store an equal string; the later store replaces the earlier one. This accessor
/// reads the first 8 bytes, offsets 0 through 7.
/// </summary>
public static string A(){return cache[0]??Decode(0,0,8);}
/// <summary>
/// Starts at 8, the end of the previous accessor's range (offset 0 + length 8). Every later
/// accessor follows the same chain: its offset is the previous accessor's offset plus that
/// accessor's length. Here 8 + 7 gives 15, where the next accessor starts.
/// </summary>
public static string a(){return cache[1]??Decode(1,8,7);}
public static string B(){return cache[2]??Decode(2,15,6);}
public static string b(){return cache[3]??Decode(3,21,4);}
public static string C(){return cache[4]??Decode(4,25,6);}
/// <summary>
/// Covers the 45 bytes from 31 through 75, so the next accessor starts at 31 + 45 = 76. Changing
/// any length here means moving every later offset and the matching bytes in data in step.
/// Otherwise each later accessor would read part of its neighbour.
/// </summary>
public static string c(){return cache[5]??Decode(5,31,45);}
public static string D(){return cache[6]??Decode(6,76,10);}
public static string d(){return cache[7]??Decode(7,86,13);}
public static string E(){return cache[8]??Decode(8,99,13);}
public static string e(){return cache[9]??Decode(9,112,18);}
public static string F(){return cache[10]??Decode(10,130,15);}
public static string f(){return cache[11]??Decode(11,145,32);}
public static string G(){return cache[12]??Decode(12,177,17);}
/// <summary>
/// Reads a single byte at offset 194. Any byte below 0x80 decodes to exactly one character. A byte
/// that begins or continues a multi-byte UTF-8 sequence, standing alone, decodes to the replacement
/// character.
/// </summary>
public static string g(){return cache[13]??Decode(13,194,1);}
public static string H(){return cache[14]??Decode(14,195,8);}
public static string h(){return cache[15]??Decode(15,203,2);}
public static string I(){return cache[16]??Decode(16,205,12);}
public static string i(){return cache[17]??Decode(17,217,18);}
public static string J(){return cache[18]??Decode(18,235,4);}
public static string j(){return cache[19]??Decode(19,239,10);}
public static string K(){return cache[20]??Decode(20,249,13);}
public static string k(){return cache[21]??Decode(21,262,14);}
/// <summary>
/// Takes the 6 bytes from 276 through 281. The chain continues with a one-byte range at 282, and
/// 282 + 1 = 283 is where the accessor after that begins.
/// </summary>
public static string L(){return cache[22]??Decode(22,276,6);}
public static string l(){return cache[23]??Decode(23,282,1);}
public static string M(){return cache[24]??Decode(24,283,6);}
public static string m(){return cache[25]??Decode(25,289,1);}
public static string N(){return cache[26]??Decode(26,290,1);}
public static string n(){return cache[27]??Decode(27,291,1);}
public static string O(){return cache[28]??Decode(28,292,11);}
public static string o(){return cache[29]??Decode(29,303,21);}
public static string P(){return cache[30]??Decode(30,324,20);}
public static string p(){return cache[31]??Decode(31,344,4);}
public static string Q(){return cache[32]??Decode(32,348,5);}
public static string q(){return cache[33]??Decode(33,353,8);}
public static string R(){return cache[34]??Decode(34,361,2);}
public static string r(){return cache[35]??Decode(35,363,2);}
public static string S(){return cache[36]??Decode(36,365,2);}
public static string s(){return cache[37]??Decode(37,367,2);}
public static string T(){return cache[38]??Decode(38,369,2);}
public static string t(){return cache[39]??Decode(39,371,3);}
public static string U(){return cache[40]??Decode(40,374,6);}
public static string u(){return cache[41]??Decode(41,380,35);}
/// <summary>
/// Reads 44 bytes from 415, ending at 458. The XOR in the static constructor is already done by the
/// time this runs, because the runtime completes the static constructor before any static method of
/// the class executes.
/// </summary>
public static string V(){return cache[42]??Decode(42,415,44);}
public static string v(){return cache[43]??Decode(43,459,1);}
public static string W(){return cache[44]??Decode(44,460,1);}
public static string w(){return cache[45]??Decode(45,461,10);}
public static string X(){return cache[46]??Decode(46,471,11);}
public static string x(){return cache[47]??Decode(47,482,1);}
public static string Y(){return cache[48]??Decode(48,483,15);}
public static string y(){return cache[49]??Decode(49,498,7);}
public static string Z(){return cache[50]??Decode(50,505,5);}
public static string z(){return cache[51]??Decode(51,510,10);}
public static string aA(){return cache[52]??Decode(52,520,21);}
public static string aa(){return cache[53]??Decode(53,541,3);}
public static string aB(){return cache[54]??Decode(54,544,4);}
public static string ab(){return cache[55]??Decode(55,548,2);}
public static string aC(){return cache[56]??Decode(56,550,2);}
public static string ac(){return cache[57]??Decode(57,552,14);}
public static string aD(){return cache[58]??Decode(58,566,13);}
public static string ad(){return cache[59]??Decode(59,579,14);}
public static string aE(){return cache[60]??Decode(60,593,5);}
public static string ae(){return cache[61]??Decode(61,598,11);}
public static string aF(){return cache[62]??Decode(62,609,1);}
/// <summary>
/// Has one of the two longest ranges at 54 bytes, 610 through 663; the other is BW. The cached slot
/// keeps the resulting string alive after its first use, like every other slot.
/// </summary>
public static string af(){return cache[63]??Decode(63,610,54);}
public static string aG(){return cache[64]??Decode(64,664,31);}
public static string ag(){return cache[65]??Decode(65,695,18);}
public static string aH(){return cache[66]??Decode(66,713,2);}
public static string ah(){return cache[67]??Decode(67,715,4);}
public static string aI(){return cache[68]??Decode(68,719,23);}
public static string ai(){return cache[69]??Decode(69,742,8);}
public static string aJ(){return cache[70]??Decode(70,750,6);}
public static string aj(){return cache[71]??Decode(71,756,10);}
public static string aK(){return cache[72]??Decode(72,766,8);}
public static string ak(){return cache[73]??Decode(73,774,9);}
public static string aL(){return cache[74]??Decode(74,783,8);}
public static string al(){return cache[75]??Decode(75,791,1);}
public static string aM(){return cache[76]??Decode(76,792,7);}
public static string am(){return cache[77]??Decode(77,799,13);}
public static string aN(){return cache[78]??Decode(78,812,8);}
public static string an(){return cache[79]??Decode(79,820,6);}
public static string aO(){return cache[80]??Decode(80,826,18);}
public static string ao(){return cache[81]??Decode(81,844,16);}
public static string aP(){return cache[82]??Decode(82,860,7);}
public static string ap(){return cache[83]??Decode(83,867,9);}
public static string aQ(){return cache[84]??Decode(84,876,12);}
public static string aq(){return cache[85]??Decode(85,888,11);}
public static string aR(){return cache[86]??Decode(86,899,8);}
public static string ar(){return cache[87]??Decode(87,907,11);}
public static string aS(){return cache[88]??Decode(88,918,15);}
/// <summary>
/// Is written with the @ prefix because "as" is a C# keyword; the prefix lets it be used as a
/// method name. Callers in C# write it the same way, while the metadata name is plain "as". It
/// covers the 7 bytes from 933 to 939.
/// </summary>
public static string @as(){return cache[89]??Decode(89,933,7);}
public static string aT(){return cache[90]??Decode(90,940,8);}
public static string at(){return cache[91]??Decode(91,948,7);}
public static string aU(){return cache[92]??Decode(92,955,6);}
public static string au(){return cache[93]??Decode(93,961,6);}
public static string aV(){return cache[94]??Decode(94,967,8);}
public static string av(){return cache[95]??Decode(95,975,7);}
public static string aW(){return cache[96]??Decode(96,982,9);}
public static string aw(){return cache[97]??Decode(97,991,35);}
/// <summary>
/// Is the first accessor whose offset, 1026, is above 1023. That has no effect here: offsets are
/// plain ints passed to GetString, and the byte-sized wrap only applies inside the constructor's
/// XOR loop.
/// </summary>
public static string aX(){return cache[98]??Decode(98,1026,4);}
public static string ax(){return cache[99]??Decode(99,1030,3);}
public static string aY(){return cache[100]??Decode(100,1033,16);}
public static string ay(){return cache[101]??Decode(101,1049,1);}
public static string aZ(){return cache[102]??Decode(102,1050,1);}
public static string az(){return cache[103]??Decode(103,1051,1);}
public static string BA(){return cache[104]??Decode(104,1052,3);}
public static string Ba(){return cache[105]??Decode(105,1055,4);}
public static string BB(){return cache[106]??Decode(106,1059,13);}
/// <summary>
/// Also spans 56 bytes, 1072 through 1127, so the next accessor starts at 1072 + 56 = 1128.
/// </summary>
public static string Bb(){return cache[107]??Decode(107,1072,56);}
public static string BC(){return cache[108]??Decode(108,1128,45);}
public static string Bc(){return cache[109]??Decode(109,1173,24);}
public static string BD(){return cache[110]??Decode(110,1197,20);}
public static string Bd(){return cache[111]??Decode(111,1217,3);}
public static string BE(){return cache[112]??Decode(112,1220,33);}
public static string Be(){return cache[113]??Decode(113,1253,6);}
public static string BF(){return cache[114]??Decode(114,1259,10);}
public static string Bf(){return cache[115]??Decode(115,1269,8);}
public static string BG(){return cache[116]??Decode(116,1277,10);}
public static string Bg(){return cache[117]??Decode(117,1287,8);}
public static string BH(){return cache[118]??Decode(118,1295,9);}
public static string Bh(){return cache[119]??Decode(119,1304,5);}
public static string BI(){return cache[120]??Decode(120,1309,17);}
public static string Bi(){return cache[121]??Decode(121,1326,15);}
public static string BJ(){return cache[122]??Decode(122,1341,4);}
public static string Bj(){return cache[123]??Decode(123,1345,16);}
public static string BK(){return cache[124]??Decode(124,1361,9);}
public static string Bk(){return cache[125]??Decode(125,1370,4);}
public static string BL(){return cache[126]??Decode(126,1374,8);}
public static string Bl(){return cache[127]??Decode(127,1382,12);}
public static string BM(){return cache[128]??Decode(128,1394,12);}
public static string Bm(){return cache[129]??Decode(129,1406,17);}
public static string BN(){return cache[130]??Decode(130,1423,16);}
public static string Bn(){return cache[131]??Decode(131,1439,11);}
public static string BO(){return cache[132]??Decode(132,1450,20);}
public static string Bo(){return cache[133]??Decode(133,1470,14);}
public static string BP(){return cache[134]??Decode(134,1484,23);}
public static string Bp(){return cache[135]??Decode(135,1507,8);}
public static string BQ(){return cache[136]??Decode(136,1515,5);}
public static string Bq(){return cache[137]??Decode(137,1520,2);}
public static string BR(){return cache[138]??Decode(138,1522,10);}
public static string Br(){return cache[139]??Decode(139,1532,8);}
public static string BS(){return cache[140]??Decode(140,1540,6);}
public static string Bs(){return cache[141]??Decode(141,1546,12);}
public static string BT(){return cache[142]??Decode(142,1558,19);}
public static string Bt(){return cache[143]??Decode(143,1577,13);}
public static string BU(){return cache[144]??Decode(144,1590,14);}
public static string Bu(){return cache[145]??Decode(145,1604,13);}
public static string BV(){return cache[146]??Decode(146,1617,11);}
public static string Bv(){return cache[147]??Decode(147,1628,31);}
/// <summary>
/// Takes 56 bytes from 1659, the other longest range, ending at 1714. The next accessor picks up at
/// 1715.
/// </summary>
public static string BW(){return cache[148]??Decode(148,1659,56);}
public static string Bw(){return cache[149]??Decode(149,1715,17);}
public static string BX(){return cache[150]??Decode(150,1732,1);}
public static string Bx(){return cache[151]??Decode(151,1733,8);}
public static string BY(){return cache[152]??Decode(152,1741,8);}
public static string By(){return cache[153]??Decode(153,1749,6);}
public static string BZ(){return cache[154]??Decode(154,1755,6);}
public static string Bz(){return cache[155]??Decode(155,1761,12);}
public static string bA(){return cache[156]??Decode(156,1773,7);}
public static string ba(){return cache[157]??Decode(157,1780,7);}
public static string bB(){return cache[158]??Decode(158,1787,1);}
public static string bb(){return cache[159]??Decode(159,1788,8);}
public static string bC(){return cache[160]??Decode(160,1796,10);}
public static string bc(){return cache[161]??Decode(161,1806,22);}
public static string bD(){return cache[162]??Decode(162,1828,22);}
public static string bd(){return cache[163]??Decode(163,1850,1);}
public static string bE(){return cache[164]??Decode(164,1851,29);}
public static string be(){return cache[165]??Decode(165,1880,7);}
public static string bF(){return cache[166]??Decode(166,1887,7);}
public static string bf(){return cache[167]??Decode(167,1894,37);}
public static string bG(){return cache[168]??Decode(168,1931,2);}
public static string bg(){return cache[169]??Decode(169,1933,32);}
public static string bH(){return cache[170]??Decode(170,1965,15);}
public static string bh(){return cache[171]??Decode(171,1980,15);}
public static string bI(){return cache[172]??Decode(172,1995,11);}
public static string bi(){return cache[173]??Decode(173,2006,10);}
public static string bJ(){return cache[174]??Decode(174,2016,8);}
public static string bj(){return cache[175]??Decode(175,2024,12);}
public static string bK(){return cache[176]??Decode(176,2036,6);}
public static string bk(){return cache[177]??Decode(177,2042,5);}
public static string bL(){return cache[178]??Decode(178,2047,5);}
public static string bl(){return cache[179]??Decode(179,2052,3);}
public static string bM(){return cache[180]??Decode(180,2055,3);}
public static string bm(){return cache[181]??Decode(181,2058,9);}
public static string bN(){return cache[182]??Decode(182,2067,4);}
public static string bn(){return cache[183]??Decode(183,2071,4);}
public static string bO(){return cache[184]??Decode(184,2075,15);}
public static string bo(){return cache[185]??Decode(185,2090,4);}
public static string bP(){return cache[186]??Decode(186,2094,7);}
public static string bp(){return cache[187]??Decode(187,2101,13);}
/// <summary>
/// Is the last slot, 188, reading 7 bytes from 2114. Its range ends at 2121, the total number of
/// bytes the accessors use. Appending another string means growing the cache array to 190 and
/// adding bytes to data starting at 2121.
/// </summary>
public static string bQ(){return cache[188]??Decode(188,2114,7);}
/// <summary>
/// Runs once, before the first use of any static member. The cache is created before data, but
/// either order works, since no accessor can run until this constructor finishes. The new array
/// starts with every slot null, so the first call to each accessor goes through Decode.
/// </summary>
static bt(){cache=new string[189];
// The loop turns each stored byte into the text byte at the same position, using data[i] ^ i ^
// 170. The expression is computed as an int and then cast to byte, so only the low 8 bits of i
// matter. For i = 300 that is 300 - 256 = 44, and 44 ^ 170 = 134, so byte 300 is XORed with 134.
// Applying the same XOR twice restores the original byte. This is why the loop must run exactly
// once and before any Decode call.
data=new byte[]{249,195,199,222,250,198,193,200,138,224,204,206,200,194,141,232,223,213,205,236,247,234,210,217,221,251,213,221,198,226,253,247,255,232,235,232,224,234,233,255,184,163,212,211,207,194,192,165,213,205,221,203,190,174,172,173,178,199,217,220,211,196,181,181,184,174,197,186,186,174,190,185,171,173,167,192,164,134,135,142,157,137,151,140,144,155,175,137,147,144,155,161,151,147,144,156,164,172,227,154,186,174,175,166,145,179,161,162,175,169,163,238,150,180,191,190,187,187,149,179,130,191,177,168,179,165,154,180,71,78,119,75,91,76,79,76,76,70,69,83,121,84,69,83,95,121,77,90,93,94,82,88,87,65,16,28,22,100,85,67,99,101,111,41,77,122,126,127,103,109,116,33,85,115,101,113,127,96,58,125,107,109,125,105,123,124,126,69,127,122,113,55,80,75,68,75,10,0,1,30,64,89,59,60,27,3,17,23,27,15,17,22,16,43,21,16,23,32,21,5,2,30,26,18,106,56,60,40,60,59,108,57,43,46,37,37,41,42,55,36,54,50,43,45,126,44,53,39,55,17,37,50,53,54,58,48,207,217,230,200,195,202,238,216,193,192,193,207,195,194,214,246,217,212,202,220,197,143,134,141,130,206,138,213,217,218,221,219,229,208,170,212,192,250,225,173,209,247,225,226,237,226,224,198,245,238,246,237,251,237,207,237,224,250,228,244,182,254,231,181,132,158,132,133,170,128,153,143,142,134,179,145,148,142,144,128,218,146,139,217,144,138,144,145,166,154,147,154,180,155,149,155,161,135,167,170,175,163,169,247,226,166,174,167,180,174,176,161,191,190,171,249,254,255,191,178,188,181,185,182,149,184,186,179,67,76,6,101,65,78,72,105,67,87,65,103,83,73,71,81,83,84,86,25,123,71,95,88,66,71,89,94,88,13,20,26,65,121,97,122,122,110,98,100,122,35,71,96,107,98,119,42,94,116,117,112,112,112,60,78,125,127,121,101,119,126,102,112,69,32,26,0,29,27,13,3,11,27,79,61,73,55,8,4,3,30,10,55,31,18,25,48,11,39,21,9,2,49,29,16,38,47,66,22,61,32,32,36,54,34,41,51,35,24,55,36,44,62,7,21,59,41,57,49,13,12,4,56,59,50,11,22,197,198,216,197,203,219,201,201,230,204,205,200,200,200,132,246,213,215,209,205,223,214,206,216,146,197,129,159,134,117,29,149,135,129,133,131,160,175,129,135,209,236,236,232,242,230,237,247,255,213,249,244,251,174,207,242,254,250,228,240,255,229,241,219,139,134,141,186,129,131,133,153,131,138,146,132,181,132,139,151,159,182,157,151,139,140,172,145,147,138,149,131,184,150,153,144,250,234,235,234,237,236,239,238,225,224,227,226,229,228,231,230,249,248,251,250,253,252,255,254,241,240,243,242,245,244,247,246,9,8,11,10,13,12,15,14,1,0,3,2,5,4,7,6,25,24,27,26,29,28,31,30,117,82,93,84,12,23,112,90,103,98,102,102,46,92,99,97,107,119,97,104,116,98,36,115,43,53,40,57,54,126,53,95,103,122,124,117,44,55,95,103,3,24,28,8,0,6,20,65,66,79,64,46,53,93,68,40,31,21,13,10,80,62,11,28,25,22,80,52,14,20,17,5,62,34,39,39,116,111,1,56,49,42,35,23,41,43,23,3,2,13,55,53,24,42,48,49,33,48,34,52,51,57,27,22,229,217,193,204,192,219,255,206,208,198,197,207,232,198,195,246,217,201,221,220,208,133,156,197,246,214,195,218,194,216,196,249,229,232,233,229,235,199,237,227,230,239,229,243,214,198,209,214,223,223,162,185,205,240,240,223,230,253,214,228,250,251,231,246,152,142,141,135,173,135,137,142,137,129,143,153,179,174,183,145,155,143,157,173,145,152,155,145,151,177,132,159,181,159,145,150,161,174,172,156,160,172,164,168,161,168,165,165,146,174,169,160,153,179,189,186,181,189,179,165,159,166,163,184,181,132,184,188,78,78,90,124,103,124,64,68,70,70,82,114,73,82,74,65,105,87,81,93,91,77,112,92,80,86,92,119,67,91,88,70,105,121,109,108,96,92,109,123,107,109,103,47,74,104,101,97,115,117,127,55,123,113,123,113,123,96,120,119,100,114,122,118,2,12,13,27,3,14,2,7,3,19,1,15,3,20,1,22,10,26,22,16,13,23,18,18,0,4,21,22,31,22,26,50,38,36,42,40,34,60,98,14,42,38,35,42,22,40,55,44,46,50,55,55,10,58,36,41,39,33,53,1,63,47,49,57,144,139,152,135,141,140,140,128,130,232,248,148,146,149,145,144,143,130,141,136,135,138,140,142,129,158,251,233,131,129,153,240,242,226,252,205,239,251,237,162,229,226,237,228,168,242,246,233,242,239,236,233,164,176,179,234,229,228,190,250,228,254,231,225,139,133,129,145,192,140,131,128,205,145,133,133,143,149,129,134,142,213,136,145,142,192,154,192,162,191,221,181,165,199,179,162,236,191,245,129,158,226,136,158,170,183,180,177,252,232,235,178,173,172,246,178,172,182,175,169,179,189,185,169,248,180,187,184,5,76,77,93,93,91,77,95,86,70,68,15,86,79,84,26,83,95,5,125,109,106,82,81,93,82,84,88,88,80,20,96,100,126,123,108,106,47,77,126,113,102,116,114,40,40,91,72,91,72,74,124,125,122,117,109,102,60,98,116,117,114,125,101,30,90,70,89,13,0,1,67,9,17,9,18,18,6,10,12,2,85,21,24,29,81,24,18,31,26,30,30,5,24,24,28,62,42,33,59,43,28,60,63,43,55,37,50,54,53,45,49,63,47,61,33,42,42,53,63,39,39,36,62,56,4,36,39,195,223,205,253,203,215,216,248,235,225,213,213,210,200,202,245,219,213,221,213,246,218,208,205,241,223,223,194,211,241,221,219,227,248,224,236,234,206,226,228,239,226,244,232,232,224,198,233,251,248,243,223,255,251,249,210,240,249,245,242,226,223,241,249,154,163,129,141,139,167,137,129,146,174,133,146,149,134,131,128,137,171,153,151,155,147,177,152,156,134,189,148,152,130,182,128,179,235,134,166,185,238,142,184,182,183,175,175,132,178,189,139,181,172,153,181,172,186,189,185,171,243,128,176,191,179,150,160,94,95,71,71,111,67,94,72,67,71,89,113,71,78,64,103,79,79,76,86,80,114,93,68,80,86,124,80,66,82,70,120,107,114,106,108,46,67,109,121,103,113,71,96,107,98,36,109,123,104,56,123,123,122,114,61,97,114,102,116,114,57,88,116,8,14,4,46,15,2,9,62,3,21,5,5,35,9,16,0,8,91,42,28,25,22,15,9,0,18,4,24,25,25,84,62,47,50,114,25,47,33,41,33,9,38,57,13,39,37,33,41,21,16,26,44,42,43,51,51,33,24,53,40,20,34,32,33,197,197,231,226,237,206,194,206,199,207,226,212,210,211,203,203,249,218,214,218,219,211,254,200,198,199,223,223,197,250,209,198,249,234,239,236,204,224,244,194,201,207,225,227,227,235,208,236,247,254,212,252,248,235,201,212,194,242,254,244,250,218,245,251,139,140,141,155,160,142,129,136,182,134,152,149,160,142,129,137,158,174,177,173,155,135,136,187,155,150,156,149,162,159,149,155,161,184,232,175,161,189,236,189,183,177,163,169,167,180,173,171,189,251,172,177,187,255,187,188,191,182,241,131,179,176,189,166,94,89,73,93,71,64,66,13,73,70,89,1,79,84,4,75,85,79,24,90,81,77,78,88,81,71,30,60,60,103,88,80,107,120,109,41,109,103,105,110,105,35,121,110,115,117,36,110,127,98,54,73,127,113,121,113,95,118,99,98,119,112,113,87,5,19,39,34,21,77,10,31,13,14,24,67,92,69,2,23,21,22,1,91,68,93,8,18,10,81,74,83,2,24,13,87,112,105,32,32,32,40,41,57,59,51,37,99,124,101,32,42,46,106,122,99,124,59,51,41,96,113,106,44,21,56,38,39,207,200,220,136,250,221,213,141,195,196,193,200,200,134,247,202,214,210,204,216,215,205,217,238,215,223,213,210,194,210,208,249,239,253,237,229,201,238,225,232,162,193,225,226,237,224,246,234,239,245,252,185,205,252,238,248,247,253,183,182,182,219,241,227,143,135,200,174,139,129,137,159,131,151,137,142,136,199,165,145,142,158,149,137,138,140,198,221,190,150,134,148,154,132,219,185,175,189,173,165,238,232,235,237,166,172,165,178,230,169,171,177,250,179,185,175,187,255,233,235,242,167,185,189,179,164,245,245,105,94,90,91,75,65,88,65,91,25,0,1,6,116,75,73,83,79,89,80,76,90,28,16,18,96,81,71,95,89,83,21,73,126,122,123,107,97,120,45,81,119,97,117,99,37,96,112,104,122,108,112,113,113,72,116,127,118,50,43,52,116,97,103,24,14,6,29,2,10,26,8,14,65,90,67,20,6,10,1,9,30,29,29,92,69,94,21,27,29,23,20,5,85,78,46,56,42,38,45,61,42,41,41,33,54,50,51,35,41,48,41,63,45,61,53,54,54,50,58,55,32,54,35,57,58,44,51,216,196,197,208,218,192,212,217,205,218,200,200,200,192,193,209,195,203,221,221,209,203,141,217,221,199,130,247,217,194,218,209,170,227,231,229,235,175,237,249,162,216,244,246,188,167,164,165,186,239,240,163,190,203,245,241,247,215,249,226,230,251,245,236,208,203,156,128,130,138,159,136,150};for(int i=0;i<data.Length;i++){data[i]=(byte)(data[i]^i^170);}}}

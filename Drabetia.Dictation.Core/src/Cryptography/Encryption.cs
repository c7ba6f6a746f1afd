/*
 * Reversibly scrambles a code plus a one-character license value, using a 64-symbol table held in
 * Base64Data. Encoding runs NewCode passes that shift each symbol by a position-dependent offset.
 * It appends a two-symbol checksum from CRC and two symbols chosen by the given second and minute.
 * DecryptPassword applies OldCode in the reverse order and rejects input whose checksum fails.
 * Base64Setup must run before NewCode, OldCode or CRC index the table, so both public methods call
 * it first. Base64Rev is the reverse lookup from a character to its slot.
 */
using System;
using System.Text;
using System.Globalization;
using Microsoft.VisualBasic;

namespace Drabetia.Dictation.Cryptography
{
	public static class Encryption
	{
		/// <summary>
		/// Output length is the code length plus 1 for the license plus 4. A one-character code
		/// with license "0" gives 6 characters.
		/// </summary>
		public static string EncryptPassword(string strCode, string strLicensed, int second, int minute)
		{
			try
			{
				string result = String.Empty;
				double dblNewNumber = 0;
				Base64Setup();
				
				// Repeat until valid key is generated
				do
				{
					// First pass over code and license with MagicNo 13. Every NewCode pass keeps
					// the string length.
					result = NewCode(strCode + strLicensed, 13);
					// Adds the two CRC symbols, then one symbol picked by second and one by
					// minute. Both values must lie in 0–63, or the index throws and the catch
					// returns an empty string.
					result = result + CRC(result) + Base64Data[second] + Base64Data[minute];
					// Re-encodes everything except the last two symbols. The offset key is the
					// character code of the last (minute) symbol, and those two symbols are
					// carried over untouched.
					result = NewCode(Strings.Left(result, (result.Length) - 2), Strings.Asc(Strings.Right(result, 1)[0])) + Strings.Right(result, 2);
					// Re-encodes again, keyed on the second-to-last (second) symbol.
					// DecryptPassword must undo this pass before the previous one.
					result = NewCode(Strings.Left(result, (result.Length) - 2), Strings.Asc(Strings.Mid(result, (result.Length) - 1, 1)[0])) + Strings.Right(result, 2);
					// The final pass covers the whole string, including the two time symbols.
					result = NewCode(result, 23);
					// A result that parses as a number under the current culture is not returned.
					// In that case the code waits one second and runs the steps again.
					if (!Double.TryParse(result, NumberStyles.Number, CultureInfo.CurrentCulture.NumberFormat, out dblNewNumber))
					{
						break;
					}
					System.Threading.Thread.Sleep(1000);
				}
				while (true);

				return result;
			}
			catch 
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The clock's second and minute are always 0–59, so both fit the 64-slot table.
		/// </summary>
		public static string EncryptPassword(string strCode, string strLicensed)
		{
			return EncryptPassword(strCode, strLicensed, DateTime.Now.Second, DateTime.Now.Minute);
		}

		public static string EncryptPassword(string strCode)
		{
			return EncryptPassword(strCode, "0");
		}

		/// <summary>
		/// On success, strLicensed receives the last character of the decoded text and the rest is
		/// returned. Input that is too short, fails the checksum or throws returns "" and leaves
		/// strLicensed unchanged.
		/// </summary>
		public static string DecryptPassword(string strCode, ref string strLicensed)
		{
			string result = String.Empty;
			string strCRCCheck = String.Empty;

			try
			{
				Base64Setup();
				result = strCode.Trim();
				// Four symbols are checksum and time, so anything under 6 cannot hold at least one
				// code character plus the license.
				if ((result.Length) < 6)
				{
					return "";
				}
				// Undoing the final pass first restores the two time symbols. The following steps
				// take their keys from those symbols.
				result = OldCode(result, 23);
				// The key comes from the second-to-last symbol, reversing the second keyed pass of
				// encryption before the first.
				result = OldCode(Microsoft.VisualBasic.Strings.Left(result, (result.Length) - 2), Microsoft.VisualBasic.Strings.Asc(Microsoft.VisualBasic.Strings.Mid(result, (result.Length) - 1, 1)[0])) + Microsoft.VisualBasic.Strings.Right(result, 2);
				result = OldCode(Microsoft.VisualBasic.Strings.Left(result, (result.Length) - 2), Microsoft.VisualBasic.Strings.Asc(Microsoft.VisualBasic.Strings.Right(result, 1)[0])) + Microsoft.VisualBasic.Strings.Right(result, 2);
				// Recomputes the checksum over everything before the last four symbols and
				// compares it with the two symbols stored just ahead of the time symbols.
				strCRCCheck = CRC(Microsoft.VisualBasic.Strings.Left(result, (result.Length) - 4));
				if (strCRCCheck != Microsoft.VisualBasic.Strings.Mid(result, (result.Length) - 3, 2))
				{
					return "";
				}
				// Reverses the first pass, giving the code followed by its license character.
				result = OldCode(Microsoft.VisualBasic.Strings.Left(result, (result.Length) - 4), 13);
				strLicensed = Microsoft.VisualBasic.Strings.Right(result, 1);
				result = Microsoft.VisualBasic.Strings.Left(result, (result.Length) - 1);
				return result;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// For 1-based position cnt in a string of length L, the offset is (MagicNo*cnt +
		/// (L-cnt+3)^3) mod 64. The output symbol is Base64Data[(offset + Base64Rev(char)) mod 64].
		/// Example with L=2 and MagicNo 13: at cnt=1 the sum is 13+64=77, which is 13 mod 64. A
		/// character in slot 5 therefore becomes slot 18. Because L enters the offset, decoding
		/// needs the string at the same length.
		/// </summary>
		internal static string NewCode(string HexStr, int MagicNo)
		{
			string result = String.Empty;
			string strNextHexChar = String.Empty;
			StringBuilder colNewHexValue = new StringBuilder();
			int lngThisNumber = 0;

			colNewHexValue = new StringBuilder("");
			result = "";
			for (int cnt = 1; cnt <= HexStr.Length; cnt++)
			{
				strNextHexChar = Microsoft.VisualBasic.Strings.Mid(HexStr, cnt, 1);
				lngThisNumber = MagicNo * cnt + (int)Math.Pow((HexStr.Length - cnt + 3), 3);
				lngThisNumber %= 64;

				// Base64Rev returns 0–63, so the sum stays under 128 and one mod 64 brings it back
				// into table range.
				lngThisNumber = Convert.ToInt32(lngThisNumber + Base64Rev(strNextHexChar));
				lngThisNumber %= 64;
		
				colNewHexValue.Append(Base64Data[lngThisNumber]);
			}
			result = colNewHexValue.ToString();
	
			return result;
		}

		/// <summary>
		/// Subtracts the same offset NewCode added. Continuing the example, slot 18 at cnt=1 gives
		/// 18-13=5.
		/// </summary>
		internal static string OldCode(string HexStr, int MagicNo)
		{
			string result = String.Empty;
			string strNextHexChar = String.Empty;
			StringBuilder colNewHexValue = new StringBuilder();
			int lngThisNumber = 0;

			colNewHexValue = new StringBuilder("");
			result = "";
			for (int cnt = 1; cnt <= HexStr.Length; cnt++)
			{
				strNextHexChar = Microsoft.VisualBasic.Strings.Mid(HexStr, cnt, 1);
				lngThisNumber = MagicNo * cnt + (int)Math.Pow((HexStr.Length - cnt + 3), 3);
				lngThisNumber %= 64;
				lngThisNumber = Convert.ToInt32(Base64Rev(strNextHexChar) - lngThisNumber);
				// The difference is at least -63, so adding 64 once always lands in 0–63.
				if (lngThisNumber < 0)
				{
					lngThisNumber += 64;
				}

				colNewHexValue.Append(Base64Data[lngThisNumber]);
			}
		
			result = colNewHexValue.ToString();

			return result;
		}

		/// <summary>
		/// Produces two symbols. The first sums i^3 times each character's slot from front to back,
		/// the second does the same from back to front, and each sum is taken mod 64. For slots a,b
		/// the sums are a+8b and b+8a. If a long string pushes a sum past the int range,
		/// Convert.ToInt32 throws and "" is returned.
		/// </summary>
		internal static string CRC(string OldCode)
		{
			string result = String.Empty;
			StringBuilder NewCRC = new StringBuilder();
			int OldCodeLen = 0;
			int i = 0;
			int lngThisNumber = 0;
			int lngHighestNumber = 0;

			try
			{

				result = "";
				NewCRC = new StringBuilder("");
				OldCodeLen = OldCode.Length;
				for (int j = 1; j <= 2; j++)
				{
					lngThisNumber = 0;
					for (i = 1; i <= OldCodeLen; i++)
					{
						if (j == 1)
						{
							lngThisNumber = Convert.ToInt32(lngThisNumber + Math.Pow(i, 3) * Base64Rev(Microsoft.VisualBasic.Strings.Mid(OldCode, i, 1)));
						}
						else
						{
							lngThisNumber = Convert.ToInt32(lngThisNumber + Math.Pow(i, 3) * Base64Rev(Microsoft.VisualBasic.Strings.Mid(OldCode, OldCodeLen - i + 1, 1)));
						}
					}
					if (lngThisNumber > lngHighestNumber)
					{
						lngHighestNumber = lngThisNumber;
					}

					lngThisNumber %= 64;
					NewCRC.Append(Base64Data[lngThisNumber]);
				}
					
				result = NewCRC.ToString();
			} 
			catch{}
			return result;
		}

		/// <summary>
		/// Fills the 64 slots of the shared table with single-character strings. Every call stores
		/// the same values, and the return value is always null.
		/// </summary>
		internal static object Base64Setup()
		{
			try 
			{
				
				Base64Data[11] = Microsoft.VisualBasic.Strings.Chr(65).ToString();
				Base64Data[42] = Microsoft.VisualBasic.Strings.Chr(66).ToString();
				Base64Data[34] = Microsoft.VisualBasic.Strings.Chr(67).ToString();
				Base64Data[7] = Microsoft.VisualBasic.Strings.Chr(68).ToString();
				Base64Data[18] = Microsoft.VisualBasic.Strings.Chr(69).ToString();
				Base64Data[45] = Microsoft.VisualBasic.Strings.Chr(70).ToString();
				Base64Data[24] = Microsoft.VisualBasic.Strings.Chr(71).ToString();
				Base64Data[53] = Microsoft.VisualBasic.Strings.Chr(72).ToString();
				Base64Data[1] = Microsoft.VisualBasic.Strings.Chr(73).ToString();
				Base64Data[56] = Microsoft.VisualBasic.Strings.Chr(74).ToString();
				Base64Data[51] = Microsoft.VisualBasic.Strings.Chr(75).ToString();
				Base64Data[23] = Microsoft.VisualBasic.Strings.Chr(76).ToString();
				Base64Data[32] = Microsoft.VisualBasic.Strings.Chr(77).ToString();
				Base64Data[10] = Microsoft.VisualBasic.Strings.Chr(78).ToString();
				Base64Data[39] = Microsoft.VisualBasic.Strings.Chr(79).ToString();
				Base64Data[17] = Microsoft.VisualBasic.Strings.Chr(80).ToString();
				Base64Data[41] = Microsoft.VisualBasic.Strings.Chr(81).ToString();
				Base64Data[3] = Microsoft.VisualBasic.Strings.Chr(82).ToString();
				Base64Data[44] = Microsoft.VisualBasic.Strings.Chr(83).ToString();
				Base64Data[25] = Microsoft.VisualBasic.Strings.Chr(84).ToString();
				Base64Data[35] = Microsoft.VisualBasic.Strings.Chr(85).ToString();
				Base64Data[6] = Microsoft.VisualBasic.Strings.Chr(86).ToString();
				Base64Data[16] = Microsoft.VisualBasic.Strings.Chr(87).ToString();
				Base64Data[49] = Microsoft.VisualBasic.Strings.Chr(88).ToString();
				Base64Data[12] = Microsoft.VisualBasic.Strings.Chr(89).ToString();
				Base64Data[60] = Microsoft.VisualBasic.Strings.Chr(90).ToString();
				Base64Data[15] = Microsoft.VisualBasic.Strings.Chr(97).ToString();
				Base64Data[58] = Microsoft.VisualBasic.Strings.Chr(98).ToString();
				Base64Data[19] = Microsoft.VisualBasic.Strings.Chr(99).ToString();
				Base64Data[0] = Microsoft.VisualBasic.Strings.Chr(100).ToString();
				Base64Data[2] = Microsoft.VisualBasic.Strings.Chr(101).ToString();
				Base64Data[26] = Microsoft.VisualBasic.Strings.Chr(102).ToString();
				Base64Data[54] = Microsoft.VisualBasic.Strings.Chr(103).ToString();
				Base64Data[22] = Microsoft.VisualBasic.Strings.Chr(104).ToString();
				Base64Data[31] = Microsoft.VisualBasic.Strings.Chr(105).ToString();
				Base64Data[9] = Microsoft.VisualBasic.Strings.Chr(106).ToString();
				Base64Data[38] = Microsoft.VisualBasic.Strings.Chr(107).ToString();
				Base64Data[21] = Microsoft.VisualBasic.Strings.Chr(108).ToString();
				Base64Data[61] = Microsoft.VisualBasic.Strings.Chr(109).ToString();
				Base64Data[4] = Microsoft.VisualBasic.Strings.Chr(110).ToString();
				Base64Data[63] = Microsoft.VisualBasic.Strings.Chr(111).ToString();
				Base64Data[48] = Microsoft.VisualBasic.Strings.Chr(112).ToString();
				Base64Data[13] = Microsoft.VisualBasic.Strings.Chr(113).ToString();
				Base64Data[36] = Microsoft.VisualBasic.Strings.Chr(114).ToString();
				Base64Data[27] = Microsoft.VisualBasic.Strings.Chr(115).ToString();
				Base64Data[62] = Microsoft.VisualBasic.Strings.Chr(116).ToString();
				Base64Data[8] = Microsoft.VisualBasic.Strings.Chr(117).ToString();
				Base64Data[20] = Microsoft.VisualBasic.Strings.Chr(118).ToString();
				Base64Data[59] = Microsoft.VisualBasic.Strings.Chr(119).ToString();
				Base64Data[55] = Microsoft.VisualBasic.Strings.Chr(120).ToString();
				Base64Data[46] = Microsoft.VisualBasic.Strings.Chr(121).ToString();
				Base64Data[28] = Microsoft.VisualBasic.Strings.Chr(122).ToString();
				Base64Data[57] = Microsoft.VisualBasic.Strings.Chr(48).ToString();
				Base64Data[14] = Microsoft.VisualBasic.Strings.Chr(49).ToString();
				Base64Data[52] = Microsoft.VisualBasic.Strings.Chr(50).ToString();
				Base64Data[5] = Microsoft.VisualBasic.Strings.Chr(51).ToString();
				Base64Data[29] = Microsoft.VisualBasic.Strings.Chr(52).ToString();
				Base64Data[40] = Microsoft.VisualBasic.Strings.Chr(53).ToString();
				Base64Data[33] = Microsoft.VisualBasic.Strings.Chr(54).ToString();
				Base64Data[50] = Microsoft.VisualBasic.Strings.Chr(55).ToString();
				Base64Data[30] = Microsoft.VisualBasic.Strings.Chr(56).ToString();
				Base64Data[43] = Microsoft.VisualBasic.Strings.Chr(57).ToString();
				Base64Data[47] = Microsoft.VisualBasic.Strings.Chr(35).ToString();
				Base64Data[37] = Microsoft.VisualBasic.Strings.Chr(36).ToString();
				
			}
			catch{}
			return null;
		}

		/// <summary>
		/// Looks up a character's code and returns its table slot. Codes with no case give 0, and
		/// an empty string throws on Char[0], is caught, and also gives 0.
		/// </summary>
		private static double Base64Rev(string Char)
		{
			double result = 0;
			int Num = 0;
			try 
			{
				Num = Microsoft.VisualBasic.Strings.Asc(Char[0]);
			
				switch (Num) 
				{
					case 32: 
						result = 47;
						break;
					case 35: 
						result = 47;
						break;
					case 36: 
						result = 37;
						break;
					case 48: 
						result = 57;
						break;
					case 49: 
						result = 14;
						break;
					case 50: 
						result = 52;
						break;
					case 51: 
						result = 5;
						break;
					case 52: 
						result = 29;
						break;
					case 53: 
						result = 40;
						break;
					case 54: 
						result = 33;
						break;
					case 55: 
						result = 50;
						break;
					case 56: 
						result = 30;
						break;
					case 57: 
						result = 43;
						break;
					case 65: 
						result = 11;
						break;
					case 66: 
						result = 42;
						break;
					case 67: 
						result = 34;
						break;
					case 68: 
						result = 7;
						break;
					case 69: 
						result = 18;
						break;
					case 70: 
						result = 45;
						break;
					case 71: 
						result = 24;
						break;
					case 72: 
						result = 53;
						break;
					case 73: 
						result = 1;
						break;
					case 74: 
						result = 56;
						break;
					case 75: 
						result = 51;
						break;
					case 76: 
						result = 23;
						break;
					case 77: 
						result = 32;
						break;
					case 78: 
						result = 10;
						break;
					case 79: 
						result = 39;
						break;
					case 80: 
						result = 17;
						break;
					case 81: 
						result = 41;
						break;
					case 82: 
						result = 3;
						break;
					case 83: 
						result = 44;
						break;
					case 84: 
						result = 25;
						break;
					case 85: 
						result = 35;
						break;
					case 86: 
						result = 6;
						break;
					case 87: 
						result = 16;
						break;
					case 88: 
						result = 49;
						break;
					case 89: 
						result = 12;
						break;
					case 90: 
						result = 60;
						break;
					case 97: 
						result = 15;
						break;
					case 98: 
						result = 58;
						break;
					case 99: 
						result = 19;
						break;
					case 100: 
						result = 0;
						break;
					case 101: 
						result = 2;
						break;
					case 102: 
						result = 26;
						break;
					case 103: 
						result = 54;
						break;
					case 104: 
						result = 22;
						break;
					case 105: 
						result = 31;
						break;
					case 106: 
						result = 9;
						break;
					case 107: 
						result = 38;
						break;
					case 108: 
						result = 21;
						break;
					case 109: 
						result = 61;
						break;
					case 110: 
						result = 4;
						break;
					case 111: 
						result = 63;
						break;
					case 112: 
						result = 48;
						break;
					case 113: 
						result = 13;
						break;
					case 114: 
						result = 36;
						break;
					case 115: 
						result = 27;
						break;
					case 116: 
						result = 62;
						break;
					case 117: 
						result = 8;
						break;
					case 118: 
						result = 20;
						break;
					case 119: 
						result = 59;
						break;
					case 120: 
						result = 55;
						break;
					case 121: 
						result = 46;
						break;
					case 122: 
						result = 28;
						break;
					default:
						break;
				}
			}
			catch{}
			return result;
		}

		internal static void InitGlobalVars()
		{
			Base64Data = null;
		}

		/// <summary>
		/// Static, so every call in the process shares one 64-slot table, which Base64Setup fills.
		/// </summary>
		static string[] Base64Data = new String[64];

	}
}

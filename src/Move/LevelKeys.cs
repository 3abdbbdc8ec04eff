/*
 * Holds a fixed table of 8-byte keys and matching 8-byte IVs, one pair per level, which
 * PrefsManager passes to SecurePlayerPrefs when it reads and writes a level's best time. The pairs
 * are filled in the static constructor in list order, so list index equals level number. Lookups
 * outside the table fall back to entry 0. A helper generates fresh pairs and logs them as C#
 * source lines in the same form, to be pasted into the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Move
{
	public static class LevelKeys
	{
		#region Keys
		static readonly List<byte[]> Keys = new List<byte[]>();
		static readonly List<byte[]> IV = new List<byte[]>();
		
		/// <summary>
		/// Keys and IV are filled in parallel with 31 entries each, indices 0 through 30, matching
		/// the levels 0 to 30 that the list view creates. A new level needs its pair appended at
		/// the same index in both lists.
		/// </summary>
		static LevelKeys()
		{
			Keys.Add(new byte[] {82, 99, 77, 153, 86, 254, 228, 46});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {199, 13, 2, 196, 153, 248, 0, 201});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {19, 90, 25, 245, 112, 92, 103, 98});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {127, 21, 19, 218, 127, 47, 254, 162});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {226, 62, 30, 117, 254, 123, 167, 249});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {251, 157, 74, 131, 238, 109, 14, 208});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {54, 206, 26, 33, 99, 247, 141, 6});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {126, 48, 201, 236, 224, 96, 90, 246});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {72, 81, 116, 54, 110, 64, 106, 65});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {198, 109, 75, 56, 70, 161, 203, 183});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {187, 215, 11, 156, 230, 170, 228, 105});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {214, 35, 18, 55, 194, 161, 187, 61});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {225, 111, 63, 3, 24, 72, 141, 110});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {89, 63, 113, 233, 192, 190, 64, 115});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {48, 243, 13, 50, 160, 174, 231, 207});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {178, 78, 62, 5, 203, 162, 250, 154});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {157, 147, 2, 131, 201, 94, 11, 143});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {168, 113, 254, 78, 247, 171, 146, 238});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {125, 2, 216, 100, 195, 240, 214, 140});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {169, 223, 132, 99, 160, 226, 63, 177});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {249, 251, 246, 57, 69, 157, 58, 193});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {236, 106, 222, 21, 181, 136, 251, 97});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {151, 103, 135, 140, 253, 138, 87, 89});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {203, 10, 23, 166, 99, 144, 220, 31});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {238, 156, 249, 41, 50, 79, 172, 44});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {12, 238, 156, 139, 83, 18, 152, 214});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {195, 12, 197, 28, 72, 186, 117, 232});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {218, 22, 166, 236, 25, 115, 60, 201});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {151, 48, 58, 139, 54, 55, 220, 222});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {223, 92, 5, 159, 210, 51, 24, 74});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {84, 199, 252, 168, 231, 106, 134, 176});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
		}
		#endregion
		
		/// <summary>
		/// Any index below zero or at or past Count gets entry 0. For example, the -1 used when
		/// checking a predecessor of level 0, or a level 31, both get entry 0, so those levels
		/// share a key with level 0.
		/// </summary>
		public static byte[] GetKey(int index)
		{
			return index >= 0 && index < Keys.Count
				? Keys[index]
				: Keys[0];
		}
		
		/// <summary>
		/// Uses the same bounds rule as GetKey, so an index always gets a key and an IV from the
		/// same position.
		/// </summary>
		public static byte[] GetIV(int index)
		{
			return index >= 0 && index < IV.Count
				? IV[index]
				: IV[0];
		}

		#region Generator of keys
		/// <summary>
		/// Logs count generated pairs as one block, one Keys.Add line and one IV.Add line per pair.
		/// </summary>
		public static void GenerateAndPrintNewValues(int count)
		{
			var stringBuilder = new StringBuilder();
			Enumerable.Range(0, count).ForEach(_ => { stringBuilder.AppendLine(GenerateNewValues()); });

			Debug.Log(stringBuilder.ToString());
		}
		
		/// <summary>
		/// Rijndael.Create makes a random key (256-bit by default) and a 128-bit IV. Only the first
		/// 8 bytes of each are kept to match the table's entry size.
		/// </summary>
		static string GenerateNewValues()
		{
			var cryptography = Rijndael.Create(); 

			var stringBuilder = new StringBuilder(string.Empty);
			stringBuilder.Append("Keys.Add(");
			stringBuilder.AppendLine(ConvertArrayToStringInitialization(cryptography.Key.Take(8)));
			
			stringBuilder.Append("IV.Add(");
			stringBuilder.AppendLine(ConvertArrayToStringInitialization(cryptography.IV.Take(8)));
			
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Appends each byte followed by ", " and then cuts at the last ", ", replacing it with
		/// "});". For the bytes 1, 2 this gives "new byte[] {1, 2});". Callers here always pass 8
		/// bytes, so there is always a separator to cut at.
		/// </summary>
		static string ConvertArrayToStringInitialization(IEnumerable<byte> array)
		{
			var stringBuilder = new StringBuilder("new byte[] {");

			array.ForEach(item => stringBuilder.Append(item + ", "));

			var rawString = stringBuilder.ToString();
			var position = rawString.LastIndexOf(", ", StringComparison.Ordinal);
			
			return rawString.Substring(0, position) + "});";
		}
		#endregion
	}
}

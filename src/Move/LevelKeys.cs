using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Move
{
	/// <summary>
	/// Per-level key and IV pairs used to store best times in SecurePlayerPrefs.
	/// </summary>
	public static class LevelKeys
	{
		#region Keys
		static readonly List<byte[]> Keys = new List<byte[]>();
		static readonly List<byte[]> IV = new List<byte[]>();
		
		/// <summary>
		/// There are 31 pairs, and each index is a level number from 0 to 30. Keys and IV must stay
		/// parallel and in order. A stored time is read with the pair at its index, so a time
		/// written under one pair goes back through that same pair only while the entry stays
		/// unchanged. Adding levels means appending pairs.
		/// </summary>
		static LevelKeys()
		{
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			
			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});

			Keys.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
			IV.Add(new byte[] {0, 0, 0, 0, 0, 0, 0, 0});
		}
		#endregion
		
		public static byte[] GetKey(int index)
		{
			// A level number outside the table, such as -1 for the level before the tutorial,
			// shares entry 0.
			return index >= 0 && index < Keys.Count
				? Keys[index]
				: Keys[0];
		}
		
		public static byte[] GetIV(int index)
		{
			return index >= 0 && index < IV.Count
				? IV[index]
				: IV[0];
		}

		#region Generator of keys
		/// <summary>
		/// This helper logs count new pairs as source lines, ready to append to the constructor
		/// above.
		/// </summary>
		public static void GenerateAndPrintNewValues(int count)
		{
			var stringBuilder = new StringBuilder();
			Enumerable.Range(0, count).ForEach(_ => { stringBuilder.AppendLine(GenerateNewValues()); });

			Debug.Log(stringBuilder.ToString());
		}
		
		static string GenerateNewValues()
		{
			// Rijndael.Create produces a random 256-bit key and 128-bit IV. Only the first 8 bytes
			// of each are kept, matching the table's entry size.
			var cryptography = Rijndael.Create(); 

			var stringBuilder = new StringBuilder(string.Empty);
			stringBuilder.Append("Keys.Add(");
			stringBuilder.AppendLine(ConvertArrayToStringInitialization(cryptography.Key.Take(8)));
			
			stringBuilder.Append("IV.Add(");
			stringBuilder.AppendLine(ConvertArrayToStringInitialization(cryptography.IV.Take(8)));
			
			return stringBuilder.ToString();
		}
		
		static string ConvertArrayToStringInitialization(IEnumerable<byte> array)
		{
			// Example: bytes 1 and 2 give "new byte[] {1, 2});", and GenerateNewValues prefixes
			// "Keys.Add(" or "IV.Add(".
			var stringBuilder = new StringBuilder("new byte[] {");

			array.ForEach(item => stringBuilder.Append(item + ", "));

			var rawString = stringBuilder.ToString();
			// This cuts the trailing ", ". An empty sequence gives -1 here, and Substring throws.
			var position = rawString.LastIndexOf(", ", StringComparison.Ordinal);
			
			return rawString.Substring(0, position) + "});";
		}
		#endregion
	}
}

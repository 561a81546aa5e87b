// Stand-in, written for this project, for the third-party ArabicSupport library
// (Arabic text shaping for Unity), which no package registry serves.
// It does the real work: Arabic letters are replaced by their contextual presentation
// forms (with lam-alef ligatures), and each line is put into visual (display) order,
// so that a left-to-right text renderer shows it correctly.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// letter, isolated, final, initial, medial (0 = no such form)
		static readonly int[,] Forms =
		{
			{ 0x0621, 0xFE80, 0, 0, 0 },                    // hamza
			{ 0x0622, 0xFE81, 0xFE82, 0, 0 },               // alef with madda
			{ 0x0623, 0xFE83, 0xFE84, 0, 0 },               // alef with hamza above
			{ 0x0624, 0xFE85, 0xFE86, 0, 0 },               // waw with hamza
			{ 0x0625, 0xFE87, 0xFE88, 0, 0 },               // alef with hamza below
			{ 0x0626, 0xFE89, 0xFE8A, 0xFE8B, 0xFE8C },     // yeh with hamza
			{ 0x0627, 0xFE8D, 0xFE8E, 0, 0 },               // alef
			{ 0x0628, 0xFE8F, 0xFE90, 0xFE91, 0xFE92 },     // beh
			{ 0x0629, 0xFE93, 0xFE94, 0, 0 },               // teh marbuta
			{ 0x062A, 0xFE95, 0xFE96, 0xFE97, 0xFE98 },     // teh
			{ 0x062B, 0xFE99, 0xFE9A, 0xFE9B, 0xFE9C },     // theh
			{ 0x062C, 0xFE9D, 0xFE9E, 0xFE9F, 0xFEA0 },     // jeem
			{ 0x062D, 0xFEA1, 0xFEA2, 0xFEA3, 0xFEA4 },     // hah
			{ 0x062E, 0xFEA5, 0xFEA6, 0xFEA7, 0xFEA8 },     // khah
			{ 0x062F, 0xFEA9, 0xFEAA, 0, 0 },               // dal
			{ 0x0630, 0xFEAB, 0xFEAC, 0, 0 },               // thal
			{ 0x0631, 0xFEAD, 0xFEAE, 0, 0 },               // reh
			{ 0x0632, 0xFEAF, 0xFEB0, 0, 0 },               // zain
			{ 0x0633, 0xFEB1, 0xFEB2, 0xFEB3, 0xFEB4 },     // seen
			{ 0x0634, 0xFEB5, 0xFEB6, 0xFEB7, 0xFEB8 },     // sheen
			{ 0x0635, 0xFEB9, 0xFEBA, 0xFEBB, 0xFEBC },     // sad
			{ 0x0636, 0xFEBD, 0xFEBE, 0xFEBF, 0xFEC0 },     // dad
			{ 0x0637, 0xFEC1, 0xFEC2, 0xFEC3, 0xFEC4 },     // tah
			{ 0x0638, 0xFEC5, 0xFEC6, 0xFEC7, 0xFEC8 },     // zah
			{ 0x0639, 0xFEC9, 0xFECA, 0xFECB, 0xFECC },     // ain
			{ 0x063A, 0xFECD, 0xFECE, 0xFECF, 0xFED0 },     // ghain
			{ 0x0640, 0x0640, 0x0640, 0x0640, 0x0640 },     // tatweel
			{ 0x0641, 0xFED1, 0xFED2, 0xFED3, 0xFED4 },     // feh
			{ 0x0642, 0xFED5, 0xFED6, 0xFED7, 0xFED8 },     // qaf
			{ 0x0643, 0xFED9, 0xFEDA, 0xFEDB, 0xFEDC },     // kaf
			{ 0x0644, 0xFEDD, 0xFEDE, 0xFEDF, 0xFEE0 },     // lam
			{ 0x0645, 0xFEE1, 0xFEE2, 0xFEE3, 0xFEE4 },     // meem
			{ 0x0646, 0xFEE5, 0xFEE6, 0xFEE7, 0xFEE8 },     // noon
			{ 0x0647, 0xFEE9, 0xFEEA, 0xFEEB, 0xFEEC },     // heh
			{ 0x0648, 0xFEED, 0xFEEE, 0, 0 },               // waw
			{ 0x0649, 0xFEEF, 0xFEF0, 0xFBE8, 0xFBE9 },     // alef maksura
			{ 0x064A, 0xFEF1, 0xFEF2, 0xFEF3, 0xFEF4 },     // yeh
			{ 0x067E, 0xFB56, 0xFB57, 0xFB58, 0xFB59 },     // peh
			{ 0x0686, 0xFB7A, 0xFB7B, 0xFB7C, 0xFB7D },     // tcheh
			{ 0x0698, 0xFB8A, 0xFB8B, 0, 0 },               // jeh
			{ 0x06A9, 0xFB8E, 0xFB8F, 0xFB90, 0xFB91 },     // keheh
			{ 0x06AF, 0xFB92, 0xFB93, 0xFB94, 0xFB95 },     // gaf
			{ 0x06CC, 0xFBFC, 0xFBFD, 0xFBFE, 0xFBFF },     // farsi yeh
		};

		static readonly Dictionary<char, int> Row = new Dictionary<char, int>();

		// Brackets swap glyphs when shown inside right-to-left text.
		const string Mirrors = "()[]{}<>\u00AB\u00BB";

		static ArabicFixer()
		{
			for (int r = 0; r < Forms.GetLength(0); r++)
				Row[(char)Forms[r, 0]] = r;
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (str == null)
				return null;
			string result = str;
			bool rtl = false;
			foreach (char c in str)
				if (IsRtl(c) && !IsTashkeel(c)) { rtl = true; break; }
			if (rtl)
			{
				string[] lines = Shape(str, showTashkeel).Split('\n');
				for (int i = 0; i < lines.Length; i++)
					lines[i] = ToVisual(lines[i]);
				result = string.Join("\n", lines);
			}
			if (useHinduNumbers)
			{
				char[] chars = result.ToCharArray();
				for (int i = 0; i < chars.Length; i++)
					if (chars[i] >= '0' && chars[i] <= '9')
						chars[i] = (char)(chars[i] - '0' + 0x0660);
				result = new string(chars);
			}
			return result;
		}

		// Logical order in, logical order out: letters become presentation forms.
		static string Shape(string s, bool showTashkeel)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				int row;
				if (IsTashkeel(c))
				{
					if (showTashkeel)
						sb.Append(c);
					continue;
				}
				if (!Row.TryGetValue(c, out row))
				{
					sb.Append(c);
					continue;
				}
				int p = Neighbor(s, i, -1), n = Neighbor(s, i, 1);
				bool linkPrev = p >= 0 && JoinsForward(s[p]) && Forms[row, 2] != 0;
				int lamAlef = c == '\u0644' && n >= 0 ? LamAlef(s[n]) : 0;
				if (lamAlef != 0)
				{
					sb.Append((char)(lamAlef + (linkPrev ? 1 : 0)));
					for (int k = i + 1; k < n && showTashkeel; k++)
						sb.Append(s[k]);
					i = n;
					continue;
				}
				bool linkNext = n >= 0 && Forms[row, 3] != 0 && JoinsBackward(s[n]);
				sb.Append((char)Forms[row, linkPrev ? (linkNext ? 4 : 2) : (linkNext ? 3 : 1)]);
			}
			return sb.ToString();
		}

		// One line, logical order in, visual (left-to-right display) order out.
		static string ToVisual(string line)
		{
			string cr = "";
			if (line.EndsWith("\r"))
			{
				cr = "\r";
				line = line.Substring(0, line.Length - 1);
			}
			var tokens = new List<string>();
			int i = 0;
			while (i < line.Length)
			{
				int start = i;
				if (IsLtr(line[i]))
				{
					i = EndOfLtrRun(line, i);
					tokens.Add(line.Substring(start, i - start));
					continue;
				}
				i += char.IsSurrogatePair(line, i) ? 2 : 1;
				while (i < line.Length && IsTashkeel(line[i]))
					i++; // marks stay right after their letter
				if (i - start == 1)
				{
					int m = Mirrors.IndexOf(line[start]);
					tokens.Add((m < 0 ? line[start] : Mirrors[m ^ 1]).ToString());
				}
				else
					tokens.Add(line.Substring(start, i - start));
			}
			tokens.Reverse();
			return string.Concat(tokens) + cr;
		}

		// End of a left-to-right run (Latin letters, digits) starting at i. Neutral characters
		// join the run when they sit between letters, or are a single separator between digits.
		static int EndOfLtrRun(string s, int i)
		{
			bool letters = false;
			while (i < s.Length)
			{
				char c = s[i];
				if (IsLtr(c))
				{
					letters |= !IsDigit(c);
					i++;
					continue;
				}
				if (c == '%' && IsDigit(s[i - 1]))
					return i + 1;
				int j = i;
				while (j < s.Length && !IsLtr(s[j]) && !IsRtl(s[j]))
					j++;
				if (j == s.Length || !IsLtr(s[j]))
					return i;
				if (!letters && !(j == i + 1 && IsDigit(s[i - 1]) && IsDigit(s[j]) && ".,:/-+".IndexOf(c) >= 0))
					return i;
				i = j;
			}
			return i;
		}

		static int Neighbor(string s, int i, int step)
		{
			for (i += step; i >= 0 && i < s.Length; i += step)
				if (!IsTashkeel(s[i]))
					return i;
			return -1;
		}

		static int LamAlef(char c)
		{
			switch (c)
			{
				case '\u0622': return 0xFEF5;
				case '\u0623': return 0xFEF7;
				case '\u0625': return 0xFEF9;
				case '\u0627': return 0xFEFB;
				default: return 0;
			}
		}

		static bool JoinsForward(char c)
		{
			int row;
			return Row.TryGetValue(c, out row) && Forms[row, 3] != 0;
		}

		static bool JoinsBackward(char c)
		{
			int row;
			return Row.TryGetValue(c, out row) && Forms[row, 2] != 0;
		}

		static bool IsTashkeel(char c)
		{
			return c >= '\u064B' && c <= '\u0652';
		}

		static bool IsDigit(char c)
		{
			return (c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9');
		}

		static bool IsRtl(char c)
		{
			return !IsDigit(c) && ((c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE'));
		}

		static bool IsLtr(char c)
		{
			return IsDigit(c) || (char.IsLetter(c) && !IsRtl(c));
		}
	}
}

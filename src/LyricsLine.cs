namespace BeltaLix {

	using System;
	using System.Text;

	class LyricsLine {

		public int pos;
		public int length;
		public int value;
		public string syllable;

		// the start charakter for this line
		char startChar;

		public LyricsLine(int pos, int length, int value, string syllable) {
			this.pos = pos;
			this.length = length;
			this.value = value;
			this.syllable = syllable;
		}

		/**
		 * @param line it is expected that line contains a line of the form '~: x y z syll'
		 */
		public LyricsLine(string line) {
			// Parses ": 12 4 60 la" into pos 12, length 4, value 60 and syllable "la".
			StringBuilder data = new StringBuilder();
			char[] lineChars = line.ToCharArray();
			int i = 0;
			// line must start with a ':' or '*' char
			if (lineChars[i] != ':' && lineChars[i] != '*') {
				throw new FormatException("wrong start charakter: '" + lineChars[i] + "'. Expected ':' or '*'");
			} else {
				if (lineChars[i] == ':') {
					startChar = ':';
				} else {
					startChar = '*';
				}
			}
			i++;
			// and a ' ' char
			if (lineChars[i] != ' ') {
				throw new FormatException("wrong start charakters: ':" + lineChars[i] + "'. Expected ': '");
			}
			i++;
			// skip further spaces
			for (; i < lineChars.Length && lineChars[i] == ' '; i++) {
				;
			}
			// next is the position value
			for (; i < lineChars.Length && lineChars[i] != ' '; i++) {
				data.Append(lineChars[i]);
			}
			try {
				pos = int.Parse(data.ToString());
				data = new StringBuilder();
			} catch (Exception) {
				throw new FormatException("unable to parse position in " + line);
			}
			// one space as delimiter again
			i++;
			// skip further spaces
			for (; i < lineChars.Length && lineChars[i] == ' '; i++) {
				;
			}
			// next is the length value
			for (; i < lineChars.Length && lineChars[i] != ' '; i++) {
				data.Append(lineChars[i]);
			}
			try {
				length = int.Parse(data.ToString());
				data = new StringBuilder();
			} catch (Exception) {
				throw new FormatException("unable to parse length in " + line);
			}
			// one space as delimiter again
			i++;
			// skip further spaces
			for (; i < lineChars.Length && lineChars[i] == ' '; i++) {
				;
			}
			// next is the value value
			for (; i < lineChars.Length && lineChars[i] != ' '; i++) {
				data.Append(lineChars[i]);
			}
			try {
				value = int.Parse(data.ToString());
				data = new StringBuilder();
			} catch (Exception) {
				throw new FormatException("unable to value length in " + line);
			}
			// one space as delimiter again
			i++;
			// now the syllable has to follow
			for (; i < lineChars.Length; i++) {
				data.Append(lineChars[i]);
			}
			syllable = data.ToString();
		}

		public string getLine() {
			// Rebuilds the line with single spaces, so extra spacing between the numbers in the
			// source line is not kept.
			return ("" + startChar + " " + pos + " " + length + " " + value + " " + syllable);
		}

		public int spacesAtEnd() {
			int result = 0;
			// The syllable keeps its trailing spaces, and this counts them from the end.
			char[] syllChars = syllable.ToCharArray();
			for (int i = syllChars.Length - 1; i >= 0; i--) {
				if (syllChars[i] != ' ') {
					break;
				}
				result++;
			}
			return result;
		}

		public LyricsLine clone() {
			LyricsLine copy = new LyricsLine(pos, length, value, syllable);
			copy.startChar = startChar;
			return copy;
		}
	}
}

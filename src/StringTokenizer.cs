/*
 * Splits a string into tokens at any of the delimiter characters, handing them out one by one from
 * a shared read position. Adjacent delimiters yield an empty token, while a trailing delimiter
 * yields no final empty token.
 */
namespace BeltaLix {
	using System.Text;

	class StringTokenizer {

		char[] chars;
		int pos;
		int length;
		char[] delimiters;
		int numDelimiters;

		public StringTokenizer(string s, char delimiter) {
			chars = s.ToCharArray();
			pos = 0;
			length = chars.Length;
			delimiters = new char[] { delimiter };
			numDelimiters = delimiters.Length;
		}

		public StringTokenizer(string s, char[] delimiters) {
			chars = s.ToCharArray();
			pos = 0;
			length = chars.Length;
			this.delimiters = delimiters;
			numDelimiters = this.delimiters.Length;
		}

		public bool hasNextToken() {
			return pos < length;
		}

		public string nextToken() {
			// Null only when the input is used up; otherwise the delimiter ending the token is
			// consumed, so the next call starts after it.
			if (pos >= length) {
				return null;
			}
			StringBuilder data = new StringBuilder();
			while (pos < length) {
				for (int i = 0; i < numDelimiters; i++) {
					if (chars[pos] == delimiters[i]) {
						// A CR LF pair counts as one separator; a lone LF or CR is one character.
						if (chars[pos] == '\r' && pos + 1 < length && chars[pos + 1] == '\n') {
							pos += 2;
						} else {
							pos++;
						}
						return data.ToString();
					}
				}
				data.Append(chars[pos]);
				pos++;
			}
			return data.ToString();
		}
	}
}

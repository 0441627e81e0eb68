/*
 * Checks that note lines and screen-change lines parse into fields and write back unchanged, and
 * that the tokenizer splits lines. The assembly attribute turns off parallel runs for every test
 * class, so the FormTests forms and temp folders never run at the same time.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeltaLix.Tests
{
	public class LineTests
	{
		[Fact]
		public void LyricsLineParsesNoteAndWritesItBack()
		{
			// The fields after ':' are read in the order pos, length, value, then syllable.
			LyricsLine note = new LyricsLine(": 12 4 60 la");
			Assert.Equal(12, note.pos);
			Assert.Equal(4, note.length);
			Assert.Equal(60, note.value);
			Assert.Equal("la", note.syllable);
			Assert.Equal(": 12 4 60 la", note.getLine());
			Assert.Equal("* 1 2 3 x", new LyricsLine("* 1 2 3 x").getLine());
			// A clone writes back the same line as the note it was copied from.
			Assert.Equal("* 1 2 3 x", new LyricsLine("* 1 2 3 x").clone().getLine());
		}

		[Fact]
		public void LyricsLineRejectsWrongStartAndNonNumber()
		{
			Assert.Throws<FormatException>(() => new LyricsLine("# 1 2 3 x"));
			Assert.Throws<FormatException>(() => new LyricsLine(": 1 a 3 x"));
			// A wrong leading sign, a non-number, or too few fields each throw FormatException.
			Assert.Throws<FormatException>(() => new LyricsLine(": 1 2"));
		}

		[Fact]
		public void StringTokenizerSplitsLfAndCrLfLinesAlike()
		{
			foreach (string text in new[] { "ab\ncd\n", "ab\r\ncd\r\n" })
			{
				// Treating '\r' and '\n' both as delimiters lets "\r\n" yield no empty token
				// between the lines.
				StringTokenizer lines = new StringTokenizer(text, new[] { '\n', '\r' });
				Assert.Equal("ab", lines.nextToken());
				Assert.Equal("cd", lines.nextToken());
				Assert.False(lines.hasNextToken());
			}
		}

		[Fact]
		public void ScreenChangeParsesOneOrTwoPositionsAndWritesThemBack()
		{
			// With one number, prepos is -1 and getLine leaves it out.
			ScreenChange single = new ScreenChange("- 7");
			Assert.Equal(7, single.pos);
			Assert.Equal(-1, single.prepos);
			Assert.Equal("- 7", single.getLine());
			// With two numbers, the first is prepos and the second is pos.
			ScreenChange both = new ScreenChange("- 3 7");
			Assert.Equal(3, both.prepos);
			Assert.Equal(7, both.pos);
			Assert.Equal("- 3 7", both.getLine());
		}

		[Fact]
		public void ScreenChangeRejectsWrongStartAndNonNumber()
		{
			Assert.Throws<FormatException>(() => new ScreenChange("+ 7"));
			Assert.Throws<FormatException>(() => new ScreenChange("- x"));
		}
	}
}

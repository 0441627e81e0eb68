/*
 * Exercises Form1 through reflection, calling its private handlers and reading its private
 * controls. Each test writes song folders into a fresh temp source folder and fills listView1 with
 * scanFilesRecursive. Tests that convert then point copyDirectory at a sibling target folder and
 * run the button4 handler. Assertions read the list, the text boxes and the files written under
 * target. Dispose removes both folders after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BeltaLix.Tests
{
	/// <summary>
	/// Drives Form1 through its own handlers and private methods, on songs written to a temp folder.
	/// </summary>
	public class FormTests : IDisposable
	{
		readonly Form1 form = new Form1();
		/// <summary>
		/// The "N" Guid format gives 32 hex digits with no dashes, so each test instance gets its
		/// own source folder.
		/// </summary>
		readonly string source = Path.Combine(Path.GetTempPath(), "beltalix-" + Guid.NewGuid().ToString("N"));
		readonly string target;

		public FormTests()
		{
			// For a source of /tmp/beltalix-ab12 this gives
			// /tmp/beltalix-ab12/../beltalix-ab12-target, a sibling outside source.
			target = Path.Combine(source, "..", Path.GetFileName(source) + "-target");
			// Show creates the window handle, and ClickWhile's BeginInvoke needs that handle.
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			// The Exists check matters because some tests never create target, or assert that it
			// stays absent.
			foreach (string dir in new[] { source, target })
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
		}

		object Call(string method, params object[] args)
		{
			// GetMethod finds only non-public instance methods, so a public or misspelled name
			// gives null and a NullReferenceException.
			return typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		string Song(string folder, string header, params string[] files)
		{
			string dir = Path.Combine(source, folder);
			Directory.CreateDirectory(dir);
			// Every song gets the same body: two notes split by a screen change at 3, then E. Each
			// extra file holds its own name, so a copy can be matched to its source by its
			// content.
			File.WriteAllText(Path.Combine(dir, "song.txt"), header + "\n#BPM:300\n#GAP:0\n: 0 2 5 la\n- 3\n: 4 2 5 le\nE\n");
			foreach (string file in files)
				File.WriteAllText(Path.Combine(dir, file), file);
			return dir;
		}

		void Start()
		{
			// The button4 handler is given the target through copyDirectory. The whole run
			// finishes inside this call, before the test's assertions.
			typeof(Form1).GetField("copyDirectory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, target);
			Call("button4_Click", this, EventArgs.Empty);
		}

		/// <summary>
		/// Posts a click that lands only where the running loop lets messages through, and only while
		/// the button still reads text (a later click would start a new run or open the folder dialog).
		/// </summary>
		void ClickWhile(string name, string text)
		{
			Button button = Field<Button>(name);
			// Text is checked when the queued action runs, not when it is posted.
			form.BeginInvoke((Action)(() => { if (button.Text == text) button.PerformClick(); }));
		}

		string[] Listed()
		{
			// Each row becomes "title|first subitem", for example "Artist A - Title A|<song
			// folder>\".
			return Field<ListView>("listView1").Items.Cast<ListViewItem>().Select(item => item.Text + "|" + item.SubItems[1].Text).ToArray();
		}

		[Fact]
		public void ScanListsSongsOfNestedFoldersWithTheirFolder()
		{
			string a = Song("Pop/Song A", "#TITLE:Title A\n#ARTIST:Artist A");
			string b = Song("Rock/Live/Song B", "#ARTIST:Artist B\n#TITLE:Title B");
			// A song with no #ARTIST is expected to be left out, so only two rows remain.
			Song("Rock/Notes", "#TITLE:No Artist");
			Call("scanFilesRecursive", source);
			string[] listed = Listed();
			Assert.Equal(2, listed.Length);
			Assert.Contains("Artist A - Title A|" + a + Path.DirectorySeparatorChar, listed);
			Assert.Contains("Artist B - Title B|" + b + Path.DirectorySeparatorChar, listed);
		}

		[Fact]
		public void RemoveTakesOnlyTheSelectedSong()
		{
			Song("One", "#TITLE:One\n#ARTIST:X");
			Song("Two", "#TITLE:Two\n#ARTIST:X");
			Call("scanFilesRecursive", source);
			ListView list = Field<ListView>("listView1");
			// Two songs share artist X, so the row is picked by its full "X - One" text.
			ListViewItem removed = list.Items.Cast<ListViewItem>().First(item => item.Text == "X - One");
			removed.Selected = true;
			Call("button2_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "X - Two" }, list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
		}

		[Fact]
		public void ConvertCopiesRenamedSongsIntoEditionFoldersAndBrokenOnesIntoDefekt()
		{
			// The lowercase title and artist are expected to come out capitalised. The [CO] image
			// becomes the cover, and [VD#1.5] becomes the video with a 1.5 gap.
			Song("Pop/Song A", "#TITLE:title a\n#ARTIST:artist a\n#MP3:song.mp3", "song.mp3", "x [CO].jpg", "x [VD#1.5].mpg");
			Song("Pop/No Audio", "#TITLE:No Audio\n#ARTIST:Artist B", "cover [CO].jpg");
			Song("Pop/Twice 1", "#TITLE:Same\n#ARTIST:Artist C", "a.mp3");
			Song("Pop/Twice 2", "#TITLE:Same\n#ARTIST:Artist C", "b.mp3");
			// The .MPG extension is expected to be written back in lowercase.
			Song("Pop/Upper", "#TITLE:D\n#ARTIST:Artist D", "d.mp3", "d [VD#2].MPG");
			Call("scanFilesRecursive", source);
			Start();

			string song = Path.Combine(target, "Pop", "Artist A - Title A [VIDEO]");
			// Ordinal order puts ' ' (0x20) before '.' (0x2E), so the bracketed names sort ahead
			// of .mp3 and .txt.
			Assert.Equal(new[] { "Artist A - Title A [CO].jpg", "Artist A - Title A [VD#1.5].mpg", "Artist A - Title A.mp3", "Artist A - Title A.txt" },
				Directory.GetFiles(song).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray());
			Assert.Equal("song.mp3", File.ReadAllText(Path.Combine(song, "Artist A - Title A.mp3")));
			string text = File.ReadAllText(Path.Combine(song, "Artist A - Title A.txt"));
			foreach (string header in new[] { "#TITLE:Title A", "#ARTIST:Artist A", "#MP3:Artist A - Title A.mp3", "#COVER:Artist A - Title A [CO].jpg",
				"#VIDEO:Artist A - Title A [VD#1.5].mpg", "#VIDEOGAP:1.5", "#EDITION:Pop", ": 4 2 5 le" })
				Assert.Contains(header + Environment.NewLine, text);
			// A song with no audio goes under "defekt" and keeps its original file names.
			Assert.True(File.Exists(Path.Combine(target, "defekt", "Artist B - No Audio", "cover [CO].jpg")));
			Assert.True(Directory.Exists(Path.Combine(target, "Pop", "Artist C - Same")));
			// The second song with the same artist and title gets " (1)" appended.
			Assert.True(Directory.Exists(Path.Combine(target, "Pop", "Artist C - Same (1)")));
			Assert.Contains("#VIDEO:Artist D - D [VD#2].mpg" + Environment.NewLine, File.ReadAllText(Path.Combine(target, "Pop", "Artist D - D [VIDEO]", "Artist D - D.txt")));
			Assert.True(File.Exists(Path.Combine(target, "Pop", "Artist D - D [VIDEO]", "Artist D - D [VD#2].mpg")));
			Assert.Empty(Field<ListView>("listView1").Items);
			Assert.Equal("", Field<RichTextBox>("errorList").Text);
		}

		[Fact]
		public void CheckOnlyCopiesNothingAndReportsAnUnreadableLine()
		{
			// "no note" sits among the header lines, ahead of #BPM, so the text check fails.
			Song("Pop/Bad", "#TITLE:Bad\n#ARTIST:Artist\nno note", "song.mp3");
			Directory.CreateDirectory(target);
			Field<CheckBox>("checkBox1").Checked = false;
			Call("scanFilesRecursive", source);
			// convertFinished asks whether to save the error list; the timer answers the box.
			Timer closer = new Timer { Interval = 200 };
			closer.Tick += (sender, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) if (open != form) open.Close(); };
			closer.Start();
			Start();
			closer.Dispose();
			Assert.Empty(Directory.GetFileSystemEntries(target));
			Assert.Contains("Achtung: Fehler in der Textdatei", Field<TextBox>("textBox1").Text);
			Assert.Contains("no note", Field<RichTextBox>("errorList").Text);
		}

		[Fact]
		public void CheckOnlyWithoutTargetCopiesNoBrokenFolderAnywhere()
		{
			// A random artist makes sure the checked defekt path cannot already exist.
			string artist = "X" + Guid.NewGuid().ToString("N");
			Song("Pop/Lost", "#TITLE:Lost\n#ARTIST:" + artist);
			Field<CheckBox>("checkBox1").Checked = false;
			Call("scanFilesRecursive", source);
			// The handler is called directly, so copyDirectory is never set.
			Call("button4_Click", this, EventArgs.Empty);
			Assert.Contains("keine MP3", Field<TextBox>("textBox1").Text);
			Assert.Empty(Field<ListView>("listView1").Items);
			Assert.False(Directory.Exists(Path.Combine(Path.GetPathRoot(source), "defekt", artist + " - Lost")));
		}

		[Fact]
		public void AbbrechenStopsConvertAndScanBeforeTheNextSong()
		{
			Song("One", "#TITLE:One\n#ARTIST:X", "one.mp3");
			Song("Two", "#TITLE:Two\n#ARTIST:X", "two.mp3");
			Call("scanFilesRecursive", source);
			// The click lands only while button4 reads "abbrechen", that is, during the run.
			ClickWhile("button4", "abbrechen");
			Start();
			Assert.Equal(2, Listed().Length);
			// Both rows are still listed and target was never made, so the stop came before the
			// first song.
			Assert.False(Directory.Exists(target));
			Field<Button>("button1").Text = "Abbrechen"; // as button1_Click sets it before it scans
			ClickWhile("button1", "Abbrechen");
			Call("scanFilesRecursive", source);
			// The rescan adds nothing, so the count stays at the two rows from the first scan.
			Assert.Equal(2, Listed().Length);
		}

		[Fact]
		public void VideoGapNeedsTheVdTag()
		{
			Assert.Null(Call("getVideoGapFromFilename", "v [HD].mpg"));
		}

		[Theory]
		[InlineData(0, "#TITLE:A|#ARTIST:B|: 0 2 5 la|* 3 1 5 le|- 5|: 6 1 5 li|E")]
		[InlineData(1, ": 0 4 5 la|: 2 1 5 le|E")]
		[InlineData(1, ": 0 4 5 la|- 2|: 5 1 5 le|E")]
		[InlineData(2, "#TITLE:A|#LYRICS:B|: 0 2 5 la|E")]
		[InlineData(2, ": 0 2 5 la|la la|E")]
		[InlineData(0, ": 0 2 5 la|E|: 0 2 5 la|anything")]
		public void VerifyTextRatesTheSongText(int expected, string lines)
		{
			// The '|' separators become Environment.NewLine, and a final newline is added.
			// Expected results: 0 when the text is valid and any lines after E are ignored; 1 when
			// a note runs past the next note start (0+4 > 2) or past a screen change (0..4 spans
			// 2); 2 for an unknown #LYRICS header or a line that is not a note.
			Assert.Equal(expected, Call("verifyText", lines.Replace("|", Environment.NewLine) + Environment.NewLine));
		}
	}
}

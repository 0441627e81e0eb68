/*
 * Scans a chosen folder tree for song text files, lists each song whose header names both a title
 * and an artist, and then turns each listed song folder into a renamed copy under a target folder.
 * The copy has an "Artist - Title" folder, renamed audio, image and video files, and a rebuilt
 * text file; the notes can also be checked. button1 starts a scan through scanFilesRecursive,
 * getTagsFromFileAndAddToList and addToList, and button4 starts beginWork, which uses the matching
 * helpers, the copy helpers and verifyText. Folders with missing or ambiguous files are copied
 * into a "defekt" folder instead. Both loops run on the UI thread and call Application.DoEvents so
 * that a second click on the same button can set the volatile abort flags.
 */
using System.IO;
using System.Text;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BeltaLix
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Set by button1 while a scan runs. scanFilesRecursive checks it before each file, and
		/// button1 resets it before each new scan.
		/// </summary>
		volatile bool abortRead = false;
		/// <summary>
		/// Set by button4 while a conversion runs. beginWork resets it at its start and checks it
		/// before each item and again before that item's files are written.
		/// </summary>
		volatile bool abortConvert = false;
		string path;
		/// <summary>
		/// Root for the converted copies and for the "defekt" folder. It is null until chosen
		/// through button3 or the prompt in button4, and while it is null the copyAllFilesInDir
		/// overloads copy nothing.
		/// </summary>
		string copyDirectory = null;
		string rootDir = null;
		/// <summary>
		/// Mirrors checkBox1. When false, beginWork writes nothing and only checks the original
		/// text files.
		/// </summary>
		bool renameAllFiles = true;
		bool checkTextfile = true;
		/// <summary>
		/// Prefix for verifyText's messages. beginWork sets it before each call.
		/// </summary>
		string currentSong = "";
		/// <summary>
		/// Set per song by beginWork from a "#RELATIVE:YES" header. While it is set, verifyText
		/// skips the check of a note against the screen change before it.
		/// </summary>
		bool isRelative = false;
		/// <summary>
		/// Mirrors checkBox2. When true, songs are written under copyDirectory\edition instead of
		/// directly under copyDirectory.
		/// </summary>
		bool useEdition = true;

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		#region InitializeComponent

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.ColumnHeader Song;
		private System.Windows.Forms.ColumnHeader Verzeichnis;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// Collects verifyText's detailed messages. It is never added to the form's controls and
		/// only buffers text. beginWork replaces it at the start of each run, and convertFinished
		/// offers to save it.
		/// </summary>
		private RichTextBox errorList = new RichTextBox();
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBox2;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
 

		#endregion

		/// <summary>
		/// Restores the idle state after a scan, an aborted scan or a removal through button2. The
		/// progress bar maximum becomes the list count, because beginWork adds one for each item
		/// that leaves the list. The start button is shown only while songs are listed.
		/// </summary>
		private void scanFilesFinished()
		{
			this.Cursor = Cursors.Default;
			button1.Text = "Verzeichnis hinzufügen";
			progressBar1.Maximum = listView1.Items.Count;
			button4.Visible = (listView1.Items.Count > 0);
			progressBar1.Value = 0;
		}

		/// <summary>
		/// Runs at the end of beginWork and when a conversion is aborted. Because errorList is
		/// replaced at the start of each run, the offer to save covers only this run's messages.
		/// </summary>
		private void convertFinished()
		{
			button4.Text = "Starten";
			this.Cursor = Cursors.Default;
			label1.Text = "";
			if(listView1.Items.Count == 0)
				button4.Visible = false;
			progressBar1.Value = 0;
			if(errorList.Lines.Length > 0)
			{
				if (MessageBox.Show("Wollen sie eine Liste mit genauen felherangaben der Textdateien speichern?", "Fehlerprüfung", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
					if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
						errorList.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.PlainText);
			}
		}
		
		
		/// <summary>
		/// Lists every .txt file in the whole tree in one call before any file is read. If that
		/// listing throws, files stays empty, only the error is logged, and the scan ends with no
		/// new songs.
		/// </summary>
		private void scanFilesRecursive(string path)
		{

			string[] files = new string[0];
			try
			{
				files = Directory.GetFiles(path, "*.txt", SearchOption.AllDirectories);
			}
			catch (System.IO.IOException){addError("Error: Drive not ready or directory does not exist.");
				}
				catch (UnauthorizedAccessException exception){addError("Error: Drive or directory access denied. " + exception);
			}
			catch (Exception exception){
				addError("Error: " + exception);		
			}
			// Items are appended to the existing list and are never checked against it, so
			// scanning the same folder twice lists its songs twice.
			foreach(string file in files)
			{
				// Lets a click on "Abbrechen" land before abortRead is checked.
				Application.DoEvents();
				if(abortRead) 
				{
					scanFilesFinished();
					return;
				}
				getTagsFromFileAndAddToList(file);

			}
			scanFilesFinished();
			return;	
		}
		
		/// <summary>
		/// Stores the song's folder with its trailing separator. beginWork appends file names to it
		/// directly.
		/// </summary>
		private void addToList(String name, String fullPath)
		{
			// For "C:\Songs\A\song.txt" the folder column gets "C:\Songs\A\". A path without a
			// separator gives start -1 and an empty folder.
			int start = fullPath.LastIndexOf(Path.DirectorySeparatorChar);
			fullPath = fullPath.Substring(0,start+1);
			ListViewItem item = new ListViewItem(name);
			item.SubItems.Add(fullPath);
			listView1.Items.Add(item);
		}
		
		/// <summary>
		/// Reads only the header: the first line that does not start with '#' ends the reading. A
		/// repeated tag overwrites the earlier value. Read errors are logged, and the file then
		/// counts only if both tags were read before the error.
		/// </summary>
		private bool getTagsFromFileAndAddToList(string file)
		{
			string title = null;
			string artist = null;
			bool breakWhile = false;
			TextReader tr = null;
		
			try
			{
				// Encoding.Default reads the file in the system's default code page, and beginWork
				// uses the same encoding to read and write.
				tr = new StreamReader(file,System.Text.Encoding.Default);
				string line;
				while ( !breakWhile && ((line = tr.ReadLine()) != null))
				{
					// "#TITLE:" is 7 characters and "#ARTIST:" is 8, so each Substring keeps the
					// raw value after the colon, without trimming.
					if(line.StartsWith("#TITLE:"))
						title = line.Substring(7,line.Length-7);
					else if(line.StartsWith("#ARTIST:"))
						artist = line.Substring(8,line.Length-8);		
					else if(!line.StartsWith("#"))
						breakWhile = true;
				}
			}
			catch (System.IO.IOException ex){addError("Error: Drive not ready or directory does not exist." + ex);
			}
			catch (UnauthorizedAccessException ex){		addError("Error: Drive or directory access denied. " + ex);
			}
			catch (Exception ex){
				addError("Error: " + ex);		
			}

			finally
			{
				if (tr != null) 
				{
					tr.Close();
					tr = null;
				}
			}


			// A file that lacks either tag is skipped without a message.
			if(title != null && artist != null)
			{
				this.addToList(artist + " - " + title, file);
				return true;
			}
			return false;
		}
		
		private void addError(string message)
		{
			// All user-visible notes and errors of both scan and conversion end up in this text
			// box.
			textBox1.AppendText(message + "\n");
		}
		
		/// <summary>
		/// With no separator, LastIndexOf gives -1, so the whole string is returned.
		/// </summary>
		private string getFileNamFromPath(string path)
		{
			// "C:\a\b.mp3" gives start 4 and returns "b.mp3".
			int start = path.LastIndexOf(Path.DirectorySeparatorChar);
			return path.Substring(start+1,path.Length-(start+1));			
		}
		
		/// <summary>
		/// Returns the text between "[VD#" and the closing "]" before the extension. For example,
		/// "A - B [VD#1.5].mpg" gives "1.5". Other extensions, or no "[VD#", log an error and give null.
		/// </summary>
		private string getVideoGapFromFilename(string filename)
		{
			// The "[VD#" search is case-sensitive, but the extension test uses the lowercased
			// name, so "[vd#1].MPG" is rejected while "[VD#1].MPG" is accepted.
			int start = filename.IndexOf("[VD#");
			int end;
			if(start >= 0 && filename.ToLower().EndsWith("].mpeg"))
				end = filename.ToLower().IndexOf("].mpeg");
			else if(start >= 0 && filename.ToLower().EndsWith("].mpg"))
				end = filename.ToLower().IndexOf("].mpg");
			else if(start >= 0 && filename.ToLower().EndsWith("].m1v"))
				end = filename.ToLower().IndexOf("].m1v");
			else
			{
				addError("Fehler beim Erkennen des VideoGap bei " + filename);
				return null;
			}
				
			// start+4 skips the four characters of "[VD#". For "A [VD#1.5].mpg", start is 2 and
			// end is 9, so Substring(6, 3) gives "1.5".
			return filename.Substring(start+4, end-(start+4));
		}
		
		/// <summary>
		/// Works through the list from the last item to the first, so RemoveAt(i) never shifts an
		/// item that has not been processed yet. For each folder it finds the single text file,
		/// reads its header and body, matches the audio, cover, background and video against the
		/// real files, derives the edition, picks a free target folder, writes the copy and then
		/// checks the notes. Each item that leaves the list advances the progress bar by one. An
		/// item whose processing throws is logged and stays listed without advancing the bar.
		/// </summary>
		private void beginWork()
		{
			abortConvert = false;
			progressBar1.Value = 0;
			// A fresh buffer, so convertFinished offers only this run's check results.
			errorList = new RichTextBox();
			textBox1.Clear();
			int count = listView1.Items.Count;
			ListViewItem[] items = new ListViewItem[count];
			// The snapshot is indexed by the same i as the live list. Because removal only happens
			// at index i, and i only decreases, both stay aligned.
			listView1.Items.CopyTo(items,0);
			for(int i = count-1; i>=0; i--)
			{
				// Lets a click on "abbrechen" land before abortConvert is checked.
				Application.DoEvents();
				if(abortConvert) 
				{
					convertFinished();
					return;
				}
				// The directory column ends in a directory separator (see addToList), so a bare file
				// name can be appended directly, as in dir + mp3.
				string dir = items[i].SubItems[1].Text;
				string image = null;
				string background = null;
				string video = null;
				string txtFile = null;
				string mp3 = null;
				string title = null;
				string artist = null;
				string videoGap = null;
				string edition = null;
				string newAudio = null;
				string newImage = null;
				string newBackground = null;
				string newVideo = null;
				string newTxt = null;
				string dirToFind = null;
				string firstChar = null;
				string bpm = null;
				string gap = null;
				string songStart = null;
				string relative = null;
				StringBuilder sb = new StringBuilder();
				TextReader tr = null;
				TextWriter tw = null;
				try
				{
					// Lists only this folder, not its subfolders, as full paths. Every later match
					// searches this array.
					string[] files = Directory.GetFiles(dir);
					int txtAnzCheck = 0;
					foreach (string file in files)
					{
						if (file.ToLower().EndsWith(".txt"))
						{
							txtFile = file;
							txtAnzCheck++;
						}
					}
					// With no .txt file at all, txtFile stays null and opening it below throws.
					// The catch logs that, and the item stays listed.
					if (txtAnzCheck>1)
					{
						addError(dir + " enthält mehrere Textdateien. Überspringe das Verzeichnis.");
						listView1.Items.RemoveAt(i);
						this.Refresh();
						// This overload names the "defekt" copy after the song folder itself,
						// because title and artist are not known yet.
						copyAllFilesInDir(dir);
						progressBar1.Value += 1;
						continue;
					}
						tr = new StreamReader(txtFile,System.Text.Encoding.Default);
						sb = new StringBuilder();
					
						// Reset before each header is read, so one song's relative flag never
						// carries over to the next.
						this.isRelative = false;
				
						bool breakWhile = false;
						string line;
						// Unlike the scan, this reads the whole file. Header tags fill the
						// variables, and every other non-empty line is kept in sb as the song
						// body.
						while ( !breakWhile && ((line = tr.ReadLine()) != null))
						{
							if(line.StartsWith("#TITLE:"))
								title = line.Substring(7,line.Length-7);
							else if(line.StartsWith("#ARTIST:"))
								artist = line.Substring(8,line.Length-8);
							else if(line.StartsWith("#COVER:"))
								image = line.Substring(7,line.Length-7);
							else if(line.StartsWith("#BACKGROUND:"))
								background = line.Substring(12,line.Length-12);
							else if(line.StartsWith("#VIDEO:"))
								video = line.Substring(7,line.Length-7);
							else if(line.Trim().StartsWith("#VIDEOGAP:"))
								videoGap = line.Substring(10,line.Length-10);
							else if(line.StartsWith("#MP3:"))
								mp3 = line.Substring(5,line.Length-5);
							else if(line.Trim().StartsWith("#BPM:"))
								bpm = line.Substring(5,line.Length-5);
							else if(line.Trim().StartsWith("#GAP:"))
								gap = line.Substring(5,line.Length-5);
							else if(line.Trim().StartsWith("#EDITION:"))
								edition = line.Substring(9,line.Length-9);
							else if(line.Trim().StartsWith("#START:"))
								songStart = line.Substring(7,line.Length-7);
							else if(line.StartsWith("#RELATIVE:"))
							{
								// Only "#RELATIVE:YES", in any letter case and ignoring outer
								// spaces, sets the flag. The raw value is still kept so it can be
								// written back unchanged.
								if(line.Trim().ToUpper().Equals("#RELATIVE:YES"))
									this.isRelative = true;
								relative = line.Substring(10,line.Length-10);
							}
							else if(!line.StartsWith("#"))
							{
								// Drops any stray line-break characters and skips empty lines.
								// AppendLine then adds a uniform line end.
								line = line.Replace("\n","");
								line = line.Replace("\r","");
								if(!line.Equals(""))
									sb.AppendLine(line);
							}
						}
						tr.Close();
						tr = null;
						// Both tags were present when the folder was listed, since addToList only
						// runs for files with both tags.
						artist = artist.Trim();
						// Normalizes case word by word, so "the BEATLES" becomes "The Beatles".
						artist = toUpperChars(artist);
						title = title.Trim();
						title = toUpperChars(title);
						label1.Text = "bearbeite: " + artist + " - " + title;
						this.Refresh();
						int mp3AnzCheck = 0;
						// If the named audio file is missing or not given, every .mp3 in the
						// folder is counted. mp3AnzCheck is only counted on this fallback path.
						if (!File.Exists(dir + mp3) || mp3==null)
						{
							mp3 = null;
							foreach(string file in files)
								if(file.ToLower().EndsWith(".mp3"))
								{
									mp3 = getFileNamFromPath(file);
									mp3AnzCheck++;
								}
						}
						// No usable audio: the folder is copied to "defekt\Artist - Title", the
						// item is removed and the bar advances.
						if(mp3==null)
						{
							addError( "keine MP3 bei " + artist + " - " + title + " gefunden!");
							listView1.Items.RemoveAt(i);
							this.Refresh();
							copyAllFilesInDir(dir, artist + " - " + title);
							progressBar1.Value += 1;
							continue;
						}
						else if(mp3AnzCheck>1)
						{
							addError( "Mehrere MP3s bei " + artist + " - " + title + " gefunden.");
							mp3 = null;
							listView1.Items.RemoveAt(i);
							this.Refresh();
							copyAllFilesInDir(dir, artist + " - " + title);
							progressBar1.Value += 1;
							continue;
						}
						// The cover keeps its named file if it exists. Otherwise it takes the
						// first file ending in "[co].jpg", in any case, and otherwise it is
						// dropped. The background below follows the same rule with "[bg].jpg".
						bool foundFile;
						foundFile = false;
						if(image != null)
						{
							if(!File.Exists(dir + image))
							{
								foreach(string file in files)
								{
									if(file.ToLower().EndsWith("[co].jpg"))
									{
										image = getFileNamFromPath(file);
										foundFile = true;
										break;
									}
								}
							}
							else
							{
								foundFile = true;
							}
						}
						else
						{
							foreach(string file in files)
							{
								if(file.ToLower().EndsWith("[co].jpg"))
								{
									image = getFileNamFromPath(file);
									foundFile = true;
									break;
								}
							}
						}
						if(!foundFile)
							image = null;
						foundFile = false;
						if(background != null)
						{
							if(!File.Exists(dir + background))
							{
								foreach(string file in files)
								{
									if(file.ToLower().EndsWith("[bg].jpg"))
									{
										background = getFileNamFromPath(file);
										foundFile = true;
										break;
									}
								}

							}
							else
							{
								foundFile = true;
							}
						}
						else
						{
							foreach(string file in files)
							{
								if(file.ToLower().EndsWith("[bg].jpg"))
								{
									background = getFileNamFromPath(file);
									foundFile = true;
									break;
								}
							}
						}
						if(!foundFile)
							background = null;
						
						foundFile = false;

						// A video named in the text counts only together with a #VIDEOGAP entry.
						// If that file is missing, or either tag is absent, files ending in
						// "].mpg", "].mpeg" or "].m1v" are searched and the gap is read from the
						// name. More than one match sends the folder to "defekt".
						if( video != null && videoGap != null)
						{
							if(!File.Exists(dir + video))
							{
								int videoAnzCheck = 0;
								foreach(string file in files)
								{
									if(file.ToLower().EndsWith("].mpg") || file.ToLower().EndsWith("].mpeg") || file.ToLower().EndsWith("].m1v"))
									{
										try
										{	
											// getVideoGapFromFilename returns null instead of
											// throwing when "[VD#" is absent, so such a file still
											// counts as found, with no gap.
											video = getFileNamFromPath(file);
											videoGap = getVideoGapFromFilename(video);
											foundFile = true;
											videoAnzCheck++;
										}	
										catch(Exception){}
									}
								}
								if(videoAnzCheck>1)
								{
									addError( "mehrere Videos bei " + artist + " - " + title + " gefunden");
									copyAllFilesInDir(dir, artist + " - " + title);
									listView1.Items.RemoveAt(i);
									progressBar1.Value += 1;
									continue;
								}
							}
							else
							{
								foundFile = true;
							}
						}
						else
						{
							video = null;
							videoGap = null;
							int anz = 0;
							foreach(string file in files)
							{
								if(file.ToLower().EndsWith("].mpg") || file.ToLower().EndsWith("].mpeg") || file.ToLower().EndsWith("].m1v"))
								{
									try
									{	
										video = getFileNamFromPath(file);
										videoGap = getVideoGapFromFilename(video);
										foundFile = true;
										anz++;
									}	
									catch(Exception){}
								}
							}
							if(anz>1)
							{
								addError( "mehrere Videos bei " + artist + " - " + title + " gefunden. Kann Video nicht zuordnen");
								video = null;
								videoGap = null;
								copyAllFilesInDir(dir, artist + " - " + title);
								listView1.Items.RemoveAt(i);
								progressBar1.Value += 1;
								continue;
							}

						}
							
						// A named video that matched nothing is dropped here, so the wider search
						// below can run.
						if(!foundFile)
						{
							
							video = null;
							videoGap = null;
						}
						// Second search for any .mpg, .avi, .mpeg or .m1v file without a gap in
						// its name. Each match logs a missing-gap note, and more than one match
						// sends the folder to "defekt".
						if(video == null)
						{
							int videoAnzCheck = 0;
							foundFile = false;
							foreach(string file in files)
							{
								if(file.ToLower().EndsWith(".mpg") ||file.ToLower().EndsWith(".avi") ||file.ToLower().EndsWith(".mpeg")||file.ToLower().EndsWith(".m1v"))
								{
									try
									{	
										video = getFileNamFromPath(file);
										videoGap = null;
										videoAnzCheck++;
										addError("Fehlendes VideoGap bei " + artist + " - " + title);
									}	
									catch(Exception){}
								}
							}
							if(videoAnzCheck>1)
							{
								addError( "mehrere Videos bei " + artist + " - " + title + " gefunden. Kann Video nicht zuordnen");
								video = null;
								videoGap = null;
								copyAllFilesInDir(dir, artist + " - " + title);
								listView1.Items.RemoveAt(i);
								progressBar1.Value += 1;
								continue;
							}
						}		
						if(this.useEdition)
						{
							// Without an #EDITION entry, the edition is the name of the folder
							// holding the song folder. For example, dir "C:\Songs\Pop\Song A\"
							// gives songDir "C:\Songs\Pop\Song A", then editionDir "C:\Songs\Pop", and
							// the edition becomes "Pop".
							if(edition == null)
							{
								string songDir = dir.Substring(0,dir.Length-1);
								int start = songDir.LastIndexOf(Path.DirectorySeparatorChar);
								string editionDir = songDir.Substring(0,start);
								start = editionDir.LastIndexOf(Path.DirectorySeparatorChar)+1;
								editionDir = editionDir.Substring(start, editionDir.Length-start);
								edition = editionDir;
							}
							// The edition is cleaned like a file name. If nothing but dots and
							// spaces is left, or the result is "Standard" or "Standart" (after
							// capitalization, in any case), it counts as no edition. Further down
							// it then becomes the "Standard" folder, and no #EDITION line is
							// written.
							edition = deleteIlligalCharakterFromFilename(toUpperChars(edition.Trim()));
							if(edition.Trim('.').Trim().Length == 0)
								edition = null;
							else if(edition.Equals("Standard") || edition.Equals("Standart"))
								edition = null;
						}
						// Only the names on disk lose the characters Windows forbids. The text
						// file keeps artist and title as they were capitalized.
						string fileArtist = deleteIlligalCharakterFromFilename(artist);
						string fileTitle = deleteIlligalCharakterFromFilename(title);
						// Math.Min keeps Substring valid for an empty name. toUpperChars already
						// capitalized each word, so the warning shows up when a removed character,
						// such as a leading quote, leaves a lowercase letter in front. The title
						// is only checked when the artist passed.
						firstChar = fileArtist.Substring(0,Math.Min(1,fileArtist.Length));
						if(!firstChar.Equals(firstChar.ToUpper()))
							addError( fileArtist + " (" + fileArtist + " - " +fileTitle + " fängt mit Kleinbuchtabe an. Kann Sortierung durcheinander bringen");
						else
						{
							firstChar = fileTitle.Substring(0,Math.Min(1,fileTitle.Length));
							if(!firstChar.Equals(firstChar.ToUpper()))
								addError( fileTitle + " (" + fileArtist + " - " +fileTitle + " fängt mit Kleinbuchtabe an. Kann Sortierung durcheinander bringen");
						}
						// Folders holding a video get a " [VIDEO]" suffix, so a song with and
						// without video would land in different folders.
						if(video != null)
							dirToFind = fileArtist + " - " + fileTitle + " [VIDEO]";
						else
							dirToFind = fileArtist + " - " + fileTitle;
						if(edition == null)
							edition = "Standard";
						// Name clashes get a counter in the folder that is written. If "A - B"
						// exists, the first free one of "A - B (1)", "A - B (2)", ... is used.
						string parentDir = copyDirectory;
						// The edition folder, e.g. copyDirectory\Pop, becomes the parent of the
						// song folder.
						if(this.useEdition)
							parentDir = copyDirectory + "\\" + edition;
						if(Directory.Exists(parentDir + "\\" + dirToFind))
						{
							int suffix = 1;

							while(Directory.Exists(parentDir + "\\" + dirToFind + " (" + suffix + ")"))
								suffix++;
							dirToFind = (dirToFind + " (" + suffix + ")");
							addError( "Verzeichnis " + fileArtist + " - " + fileTitle + " existiert bereits, speichere in " + dirToFind);
							this.Refresh();
						}
						
					
						// For artist "Abba" and title "Song" this gives "Abba - Song.mp3", "Abba -
						// Song [BG].jpg" and "Abba - Song [CO].jpg". A video keeps its extension,
						// with " [VD#gap]" in front of it when a gap is known.
						newAudio = (fileArtist + " - " + fileTitle + ".mp3");
						newTxt = (fileArtist + " - " + fileTitle + ".txt");
						if(background != null)
							newBackground = (fileArtist + " - " + fileTitle + " [BG].jpg");
						if(image != null)
							newImage = fileArtist + " - " + fileTitle + " [CO].jpg";
						if(video != null)
						{
							if(video.ToLower().EndsWith(".mpg"))
							{
								if(videoGap != null)
									newVideo = fileArtist + " - " + fileTitle + " [VD#" + videoGap + "].mpg";
								else
									newVideo = fileArtist + " - " + fileTitle + ".mpg";
							}
							else if(video.ToLower().EndsWith(".mpeg"))
							{
								if(videoGap != null)
									newVideo = fileArtist + " - " + fileTitle + " [VD#" + videoGap + "].mpeg";
								else
									newVideo = fileArtist + " - " + fileTitle + ".mpeg";
							}
							else if(video.ToLower().EndsWith(".m1v"))
							{
								if(videoGap != null)
									newVideo = fileArtist + " - " + fileTitle + " [VD#" + videoGap + "].m1v";
								else
									newVideo = fileArtist + " - " + fileTitle + ".m1v";
							}
							else if(video.ToLower().EndsWith(".avi"))
							{
									// An .avi name never carries a gap.
									newVideo = fileArtist + " - " + fileTitle + ".avi";
							}
						}
						// A cancel that arrives while the files are being matched stops the run
						// before this item's folder is created.
						if(abortConvert) 
						{
							convertFinished();
							return;
						}
						StringBuilder newTxtFile = new StringBuilder();
						string targetDir = "";
						// When renaming is off, nothing is created, and newTxtFile stays empty.
						if(this.renameAllFiles)
						{
							label1.Text = "kopiere Dateien nach " + dirToFind;
							this.Refresh();
							targetDir = parentDir + "\\" + dirToFind;
							Directory.CreateDirectory(targetDir);
							File.Create(targetDir + "\\" + newAudio).Close();
							copyFile(dir + "\\" + mp3,targetDir + "\\" + newAudio);
							if(newBackground != null)
								copyFile(dir + "\\" + background,targetDir + "\\" + newBackground);
							if(newImage != null)
							{
								copyFile(dir + "\\" + image,targetDir + "\\" + newImage);
							}
							if(newVideo != null)
							{
								copyFile(dir + "\\" + video,targetDir + "\\" + newVideo);
							}
							// A score file named High.sco is copied along unchanged.
							if(File.Exists(dir + "\\High.sco"))
							{
								copyFile(dir + "\\High.sco",targetDir + "\\High.sco");
							}
							// The header is rebuilt in a fixed order from the known tags only, so
							// other header lines of the source are not carried over. #BPM and #GAP
							// are always written, and are empty when the source had no such tag.
							newTxtFile = new StringBuilder();
							newTxtFile.AppendLine("#TITLE:" + title);
							newTxtFile.AppendLine("#ARTIST:" + artist);
							newTxtFile.AppendLine("#MP3:" + newAudio);
							if(image != null)
								newTxtFile.AppendLine("#COVER:" + newImage);
							if(background != null)
								newTxtFile.AppendLine("#BACKGROUND:" + newBackground);
							if(video != null)
							{
								newTxtFile.AppendLine("#VIDEO:" + newVideo);
								// A video without a known gap is written with gap 0.
								if( videoGap == null) videoGap = "0";
								newTxtFile.AppendLine("#VIDEOGAP:" + videoGap);
							}
							if(this.useEdition &&  !edition.Equals("Standard"))
							{
								newTxtFile.AppendLine("#EDITION:" + edition);
							}		
							newTxtFile.AppendLine("#BPM:" + bpm);
							newTxtFile.AppendLine("#GAP:" + gap);	
							if(songStart != null)
								newTxtFile.AppendLine("#START:" + songStart);
							if(relative != null)
								newTxtFile.AppendLine("#RELATIVE:" + relative);	
							newTxtFile.AppendLine(sb.ToString());
							// File.Create empties any earlier file of that name, so the appending
							// writer starts on an empty file.
							File.Create(targetDir + "\\" + newTxt).Close();
							tw = new StreamWriter(targetDir + "\\" + newTxt, true, System.Text.Encoding.Default);
							tw.Write(newTxtFile.ToString());
							tw.Close();
						}
						// With renaming on, the rebuilt text is checked. Otherwise the whole
						// original file is read again and checked. Only a result of 2 shows up in
						// the notes; warnings go to errorList only.
						if(checkTextfile)
						{
							currentSong = fileArtist + " - " + fileTitle;
							if(this.renameAllFiles)
							{
								int returnvalue = this.verifyText(newTxtFile.ToString());
								if (returnvalue == 2)
								{
									addError(fileArtist + " - " + fileTitle + " Achtung: Fehler in der Textdatei " + newTxt);
								}
							}
							else
							{
								tr = new StreamReader(txtFile,System.Text.Encoding.Default);
								StringBuilder txtContents = new StringBuilder();
								while ((line = tr.ReadLine()) != null)
								{
									txtContents.AppendLine(line);
								}
								tr.Close();
								int returnvalue = this.verifyText(txtContents.ToString());
								if (returnvalue == 2)
								{
									addError(getFileNamFromPath(txtFile) + " Achtung: Fehler in der Textdatei " + txtFile);
								}
							}
						}
						// Successful items leave the list. On the next run only failed items
						// remain.
						listView1.Items.RemoveAt(i);
						progressBar1.Value += 1;
				}
				catch (Exception e)
				{
					// The item stays listed, and the bar does not advance. The loop goes on with
					// the next item.
					addError("" + e);
					this.Refresh();
				}
				finally
				{
					// Runs after each item, including the continue and exception paths, so no
					// reader or writer stays open.
					if (tr != null) 
					{
						tr.Close();
						tr = null;
					}
					if (tw != null) 
					{
						tw.Close();
						tw = null;
					}
					
				}
			}
			convertFinished();
		}

		/// <summary>
		/// Reads the whole source into memory and overwrites any destination file. A failure is
		/// only logged, so the conversion goes on without that file.
		/// </summary>
		private void copyFile(string source, string dest)
		{
			try
			{
				File.WriteAllBytes(dest,File.ReadAllBytes(source));
			}
			catch(Exception e)
			{
				addError("Fehler beim Kopieren " + e);
				this.Refresh();
			}

		}
		
		/// <summary>
		/// For directories ending in a directory separator. The trailing separator is cut off so
		/// that the last folder name can be taken as the name of the target under "defekt".
		/// Without a target folder (a check-only run) nothing is copied.
		/// </summary>
		private void copyAllFilesInDir(string from)
		{
			if(copyDirectory == null)
				return;
			string fromTmp = from.Substring(0,from.Length-1);

			int start = fromTmp.LastIndexOf(Path.DirectorySeparatorChar);
			// Because the Substring starts at the separator itself, lastDir begins with that
			// separator.
			string lastDir = fromTmp.Substring(start,fromTmp.Length-(start));
			string newDir = copyDirectory + "\\defekt\\" + lastDir;
			Directory.CreateDirectory(newDir);
			string[] files =  Directory.GetFiles(fromTmp);
			string name;
			foreach(string file in files)
			{
				name = getFileNamFromPath(file);
				label1.Text = "Kopiere " + name;
				copyFile(file,newDir + "\\" + name);
			}
		}
		
		/// <summary>
		/// Copies every file of the folder into copyDirectory\defekt\lastDir, where lastDir is
		/// given by the caller. Without a target folder nothing is copied.
		/// </summary>
		private void copyAllFilesInDir(string from, string lastDir)
		{
			if(copyDirectory == null)
				return;
			string newDir = copyDirectory + "\\defekt\\" + lastDir;
			Directory.CreateDirectory(newDir);
			string[] files =  Directory.GetFiles(from);
			string name;
			foreach(string file in files)
			{
				name = getFileNamFromPath(file);
				label1.Text = "Kopiere " + name;
				copyFile(file,newDir + "\\" + name);
			}

		}
		
		private string getDirectoryFromPath(string path)
		{
			int start = path.LastIndexOf('\\');
			return path.Substring(0,start) + "\\";
		}
		
		/// <summary>
		/// Removes each of the nine characters Windows forbids in file names and trims the rest, so
		/// "AC/DC: Live?" becomes "ACDC Live".
		/// </summary>
		private string deleteIlligalCharakterFromFilename(string filename)
		{
			char[] filenameChar = filename.ToCharArray();
			StringBuilder tmpString = new StringBuilder(filename.Length);
			foreach (char unReplacedChar in filenameChar)
			{

				switch (unReplacedChar)
				{
					case ':':
						continue;
					case '/':
						continue;
					case '*':
						continue;
					case '?':
						continue;
					case '\\':
						continue;
					case '<':
						continue;
					case '>':
						continue;
					case '|':
						continue;
					case '"':
						continue;
				}
				tmpString.Append(unReplacedChar);
			}
			return tmpString.ToString().Trim();
		}
		
		/// <summary>
		/// Only a space starts a new word: "mC hAMMER" becomes "Mc Hammer", and "rock-n-roll"
		/// becomes "Rock-n-roll".
		/// </summary>
		private string toUpperChars(string text)
		{
			StringBuilder retString = new StringBuilder(text.Length);
			char[] textChars = text.ToCharArray();
			bool nextCharUppercase = true;
			for (int i = 0; i < textChars.Length;i++)
			{
				if(textChars[i] == ' ')
				{
					retString.Append(' ');
					nextCharUppercase = true;
				}
				else if(nextCharUppercase)
				{
					retString.Append(new String(textChars[i],1).ToUpper());
					nextCharUppercase = false;
				}
				else
					retString.Append(new String(textChars[i],1).ToLower());

			}
			return retString.ToString();
		}
		//verifies the text. returns 0 for correct text, 1 for small warnings and 2 for really bad mistakes
		private int verifyText(string text)
		{
			// ret only rises. Warnings set 1 only while ret is below 2, so once a hard error is
			// found later warnings are no longer recorded.
			int ret = 0;
			// Non-null only between a screen change and the next note, which is then checked
			// against it.
			ScreenChange prevScreenchange = null;
			LyricsLine prevLyricsline = new LyricsLine(-1,0,0,"");
			bool end = false;
			StringTokenizer strTok = new StringTokenizer(text, new char[] {'\n','\r'});
			while(strTok.hasNextToken() && !end)
			{
				string line = strTok.nextToken();
				// A line that is only "E" ends the check, and anything after it is ignored.
				if(line.Trim().Equals("E"))
					end = true;
				else if (!line.Trim().Equals(""))
				{
					if (line.StartsWith("#"))
					{
						// Header lines must start with one of the prefixes listed in
						// checkValidMetainfo. An unknown tag is a hard error.
						if (!checkValidMetainfo(line))
						{
							errorList.AppendText(currentSong + ": ungültige Anweisung '" + line + "\n");
							ret = 2;
						}

					}
					else if(line.StartsWith("-"))
					{
						try
						{
							ScreenChange sc = new ScreenChange(line);
							// With a prepos value other than -1, prepos must not lie before the
							// end of the previous note (pos + length), and pos must not lie before
							// prepos. Without it, pos itself is compared to that end.
							if(sc.prepos != -1)
							{
								if(sc.prepos < prevLyricsline.pos + prevLyricsline.length && ret < 2)
								{
									errorList.AppendText(currentSong + " bildschirmwechsel zu früh bei " + line + "\n");
									ret = 1;
								}
								if(sc.pos < sc.prepos && ret < 2)
								{
									errorList.AppendText(currentSong + " vorlauf beginnt zu früh bei " + line + "\n");
									ret = 1;
								}
							}
							else if(sc.pos < prevLyricsline.pos + prevLyricsline.length && ret < 2)
							{
								errorList.AppendText(currentSong + " bildschirmwechsel zu früh bei " + line + "\n");
								ret = 1;
							}
							prevScreenchange = sc.clone();
						}
						catch(FormatException)
						{
							errorList.AppendText(currentSong + ": Fehler beim Lesen von" + line + "\n");
							ret = 2;
						}
					}
						
					else if (line.StartsWith(": ") || line.StartsWith("* "))
					{
						try
						{
							LyricsLine tmpLyricsline = new LyricsLine(line);
							if(prevScreenchange != null)
							{
								if(!this.isRelative && tmpLyricsline.pos < prevScreenchange.pos && ret < 2)
								{
									errorList.AppendText(currentSong + " note zu früh bei " + line + " (" + prevScreenchange.getLine() + ")\n");
									ret = 1;
								}
								prevScreenchange = null;
							}
							else if(tmpLyricsline.pos < prevLyricsline.pos + prevLyricsline.length && ret < 2)
							{
								errorList.AppendText(currentSong + " note zu früh bei " + line + "\n");
								ret = 1;
							}
							prevLyricsline = tmpLyricsline.clone();
						}
							
						catch(FormatException)
						{
							errorList.AppendText(currentSong + ": Fehler beim Lesen von" + line + "\n");
							ret = 2;
						}
					}
					else
					{
						errorList.AppendText(currentSong + ": Fehler beim Lesen von" + line + "\n");
						ret = 2;
					}
						

				}
			}
			return ret;
		}

		/// <summary>
		/// Prefixes are case-sensitive. "#CREATOR" has no colon, so any line starting with it
		/// passes.
		/// </summary>
		private bool checkValidMetainfo(string line)
		{
			if(line.StartsWith("#TITLE:") || 
				line.StartsWith("#ARTIST:") || 
				line.StartsWith("#COVER:") ||
				line.StartsWith("#BACKGROUND:") ||
				line.StartsWith("#VIDEO:") ||
				line.StartsWith("#VIDEOGAP:") ||
				line.StartsWith("#MP3:") ||
				line.StartsWith("#BPM:") ||
				line.StartsWith("#GAP:") ||
				line.StartsWith("#START:") ||
				line.StartsWith("#VERSION:") ||
				line.StartsWith("#RESOLUTION:") ||
				line.StartsWith("#NOTESGAP:") ||
				line.StartsWith("#AUTOR:") ||
				line.StartsWith("#MADE BY:") ||
				line.StartsWith("#EDITION:") ||
				line.StartsWith("#CREATOR") || 
				line.StartsWith("#RELATIVE:"))
			return true;
			return false;
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("(c) by Max Muster, Muster 2006\nsiehe readme.txt für weitere Hinweise\nVersion 0.4", "About", MessageBoxButtons.OK);
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// One button both starts and aborts, and its text is the state. The scan runs inside this
		/// handler, so the abort click is only handled through the DoEvents calls in the scan loop.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(button1.Text.Equals("Verzeichnis hinzufügen"))
			{
				if(folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
				{
					button1.Text = "Abbrechen";
					string selectedPath = this.folderBrowserDialog1.SelectedPath;
					this.rootDir = selectedPath;
					this.abortRead = false;
					this.path = selectedPath;
					this.Cursor = Cursors.WaitCursor;
					this.scanFilesRecursive(path);
				}

			}
			else
			{
				this.abortRead = true;
			}
		}

		/// <summary>
		/// SelectedIndices lists the indices in ascending order, so removing from the last one back
		/// keeps the remaining indices valid. scanFilesFinished then matches the bar and the start
		/// button to the shorter list.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection items = this.listView1.SelectedIndices;
			int[] selIndex = new int[items.Count];
			items.CopyTo(selIndex,0);
			for(int i = items.Count-1; i>=0; i--)
				listView1.Items.RemoveAt(selIndex[i]);
			this.scanFilesFinished();
			return;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
			{
				this.copyDirectory = folderBrowserDialog1.SelectedPath;
			}
		}
		
		private void setRenameAllFiles(bool renameAll)
		{
			this.renameAllFiles = renameAll;
			return;
		}

		private void checkBox6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.checkTextfile = checkBox6.Checked;
		}

		/// <summary>
		/// radioButton1 is disabled, so radioButton2 stays checked and the target button stays
		/// visible.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioButton2.Checked)
				button3.Visible = true;
			else
				button3.Visible = false;
			return;
		}

		/// <summary>
		/// Same button for start and abort. Renaming requires a target folder: the user is asked
		/// once, and without a folder the run does not start. The abort branch only sets the flag;
		/// beginWork stops at its next check and calls convertFinished.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if(button4.Text.Equals("Starten"))
			{
				button4.Text = "abbrechen";
				this.Cursor = Cursors.WaitCursor;
				if(this.renameAllFiles && copyDirectory == null )
				{
					if(MessageBox.Show("Sie haben kein Zielverzeichnis angegeben.Verzeichnis auswählen?", "Achtung", MessageBoxButtons.YesNoCancel).Equals(DialogResult.Yes))
					{
						if(folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
						{
							this.copyDirectory = folderBrowserDialog1.SelectedPath;
						}
					}
				}
				if (this.renameAllFiles && copyDirectory == null)
				{
					this.Cursor = Cursors.Default;
					this.button4.Text = "Starten";
					return;
				}
				beginWork();
			}
			else
			{
				button4.Text = "Starten";
				this.Cursor = Cursors.Default;
				this.abortConvert = true;
			}
		}

		/// <summary>
		/// The backup options in groupBox4 only matter while renaming is on, so they are disabled
		/// along with it.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.setRenameAllFiles(checkBox1.Checked);
			groupBox4.Enabled = checkBox1.Checked;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.useEdition = checkBox2.Checked;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds and places the controls and wires their handlers. checkBox1, checkBox2 and
		/// checkBox6 start checked to match the defaults of renameAllFiles, useEdition and
		/// checkTextfile. The start button starts hidden until a scan lists songs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.Song = new System.Windows.Forms.ColumnHeader();
			this.Verzeichnis = new System.Windows.Forms.ColumnHeader(0);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.menuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(678, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.fileToolStripMenuItem.Text = "&Datei";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.exitToolStripMenuItem.Text = "&Beenden";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Location = new System.Drawing.Point(6, 23);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(317, 279);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ausstehende Lieder";
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(231, 73);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(80, 129);
			this.panel1.TabIndex = 3;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(230, 208);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(81, 65);
			this.button2.TabIndex = 2;
			this.button2.Text = "ausgewählte Items entfernen";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Song,
            this.Verzeichnis});
			this.listView1.Location = new System.Drawing.Point(13, 13);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(212, 260);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 1;
			this.listView1.TileSize = new System.Drawing.Size(168, 18);
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// Song
			// 
			this.Song.Text = "Song";
			this.Song.Width = 91;
			// 
			// Verzeichnis
			// 
			this.Verzeichnis.Text = "Verzeichnis";
			this.Verzeichnis.Width = 117;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "folder.gif");
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(230, 13);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(81, 54);
			this.button1.TabIndex = 0;
			this.button1.Text = "Verzeichnis hinzufügen";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(6, 302);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(317, 135);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Hinweise";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(6, 19);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(305, 110);
			this.textBox1.TabIndex = 0;
			this.textBox1.WordWrap = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBox2);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.groupBox4);
			this.groupBox3.Controls.Add(this.checkBox6);
			this.groupBox3.Location = new System.Drawing.Point(329, 27);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(337, 274);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Aktionen festlegen";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox1.Location = new System.Drawing.Point(12, 19);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(240, 108);
			this.checkBox1.TabIndex = 8;
			this.checkBox1.Text = "Verzeichnis- und Dateinamen umbenennen in\n\"Artist - Titel.*\"\n\nAngaben zu Cover" +
    ", Hintergrund und Video\naus Texdatei mit Dateinamen abgleichen.\n\nBilder und " +
    "Video ins Ralvelor-Format\numbennennen.";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.button3);
			this.groupBox4.Controls.Add(this.radioButton2);
			this.groupBox4.Controls.Add(this.radioButton1);
			this.groupBox4.Location = new System.Drawing.Point(6, 204);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(325, 59);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Datensicherung";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(187, 33);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(132, 23);
			this.button3.TabIndex = 2;
			this.button3.Text = "Zielverzeichnis wählen";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new System.Drawing.Point(6, 36);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(135, 17);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "nur als Kopie speichern";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Enabled = false;
			this.radioButton1.Location = new System.Drawing.Point(6, 19);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(131, 17);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "Originale umbennenen";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// checkBox6
			// 
			this.checkBox6.AutoSize = true;
			this.checkBox6.Checked = true;
			this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox6.Location = new System.Drawing.Point(12, 156);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(190, 17);
			this.checkBox6.TabIndex = 6;
			this.checkBox6.Text = "Textdatei auf falsche Werte prüfen";
			this.checkBox6.UseVisualStyleBackColor = true;
			this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(9, 101);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(322, 23);
			this.progressBar1.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 85);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 6;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(113, 19);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(113, 36);
			this.button4.TabIndex = 7;
			this.button4.Text = "Starten";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Visible = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.button4);
			this.groupBox5.Controls.Add(this.progressBar1);
			this.groupBox5.Location = new System.Drawing.Point(329, 307);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(337, 130);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Konvertierung";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "*.txt";
			this.saveFileDialog1.Filter = "Text files|*.txt|All files|*.*";
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(12, 133);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(224, 17);
			this.checkBox2.TabIndex = 9;
			this.checkBox2.Text = "Edition mit Verzeichnissen synchronisieren";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(678, 449);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "BeltaLix";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

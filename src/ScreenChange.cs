/*
 * Holds a screen position with an optional previous position and converts it to and from a text
 * line of the form "- prepos pos" or "- pos". The string constructor parses that form, getLine
 * writes it back, and clone copies both fields into a new instance. A prepos of -1 marks the
 * single-number form in both directions.
 */
using System;
using System.Linq;
using System.Text;

namespace BeltaLix
{
    class ScreenChange
    {
        public int pos;
        /// <summary>
        /// Is -1 when no previous position was given; getLine then leaves it out.
        /// </summary>
        public int prepos;

        public ScreenChange(int pos, int prepos)
        {
            this.pos = pos;
            this.prepos = prepos;
        }
        public ScreenChange(int pos) {
            this.pos = pos;
            this.prepos = -1;
        }
        public ScreenChange(String line)
        {
            line = line.Trim();
            char[] chars = line.ToCharArray();
            int length = chars.Length;
            if (length == 0) throw new FormatException("empty String");
            StringBuilder buff = new StringBuilder();
            try
            {
                int i = 0;
                // Input like "-5" is accepted too, since the space after the dash is optional; a
                // lone "-" fails on the next index and ends as a FormatException.
                if (chars[i] != '-') throw new FormatException("wrong start charakter: '" + chars[i] + "'. Expected '-'");
                i += 1;
                if (chars[i] == ' ') i += 1;
                while (i < length && chars[i] != ' ')
                {
                    buff.Append(chars[i]);
                    i += 1;
                }
                // Reaching the end without a space means there is one number, e.g. "- 5" gives pos
                // 5 and prepos -1.
                if (i == length)
                {
                    try
                    {
                        this.pos = int.Parse(buff.ToString());
                        buff = new StringBuilder();
                        this.prepos = -1;
                    }
                    catch (Exception) { throw new FormatException("unable to parse position in " + line); }
                    return;
                }
                try
                {
                    this.prepos = int.Parse(buff.ToString());
                    buff = new StringBuilder();
                }
                catch (Exception) { throw new FormatException("unable to parse preposition in " + line); }
                // Skips the separating space, so "- 3 7" gives prepos 3 and pos 7.
                i += 1;
                while (i < length) { buff.Append(chars[i]); i += 1; }
                try
                {
                    this.pos = int.Parse(buff.ToString());

                }
                catch (Exception) { throw new FormatException("unable to parse position in " + line); }
                return;
            }
            catch (Exception) { throw new FormatException("unable to parse " + line); }
        }
        public String getLine()
        {
            if (this.prepos != -1)
            {
                // Produces text that the string constructor parses back to the same values.
                return "- " + this.prepos + " " + this.pos;
            }
            return "- " + this.pos;
        }

        public ScreenChange clone()
        {
            return new ScreenChange(this.pos, this.prepos);
        }

    }
}

/*
 * Converts a small bracket markup into formatted WPF Run elements, and builds that markup around
 * placeholders such as {0} in text lines. The Surround methods insert tag pairs like [b]...[/b] or
 * [c=Name]...[/c] around placeholders. CreatePreRunsFromFullLine then cuts a marked-up line into
 * plain and tagged pieces, and GenerateRunFromString turns each piece into one Run by peeling tags
 * from the outside in. Tags are read by position: an opening tag other than a colour tag is taken
 * as three characters and a closing tag as four. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;
using Microsoft.Win32;

namespace WinGuiV4.Controls
{
    class ParamTextBlockHelpers
    {
        /// <summary>
        /// Each loop pass expects the piece to start with an opening tag and end with a
        /// four-character closing tag. It strips both and applies the tag's formatting, so nested
        /// tags stack on one Run. Example: "[b][i]Hi[/i][/b]" becomes "[i]Hi[/i]" in bold, then
        /// "Hi" in bold italic.
        /// </summary>
        public static Run GenerateRunFromString(string line)
        {
            var run = new Run();
            string s = line;


            while (s.StartsWith("["))
            {
                char c = s[1];
                switch(c)
                {
                    case 'b':
                        run.FontWeight = FontWeights.Bold;
                        // "[b]Hi[/b]" has length 9, so Substring(3, 9 - 4 - 3) keeps "Hi": it
                        // skips the three-character opener and drops "[/b]".
                        s = s.Substring(3, s.Length - 4 - 3);
                        break;
                    case 's':
                        run.FontWeight = FontWeights.SemiBold;
                        s = s.Substring(3, s.Length - 4 - 3);
                        break;
                    case 'i':
                        run.FontStyle = FontStyles.Italic;
                       s = s.Substring(3, s.Length - 4 - 3);
                        break;
                    case 'c':
                        // A '#' after "[c=" marks a hex colour; otherwise the text up to ']' is
                        // used as a resource key.
                        if (s[3] == '#')
                        {
                            int i = s.IndexOf(']');
                            // "[c=#" takes four characters, so ']' at index 10 means six hex
                            // digits and at 12 means eight. Any other position leaves the
                            // foreground unchanged but still strips the tag.
                            if (i == 10)
                            {
                                run.Foreground = new SolidColorBrush(getColor(s.Substring(4, 6)));
                            }
                            else if(i == 12)
                            {
                                run.Foreground = new SolidColorBrush(getColor(s.Substring(4, 8)));
                            }
                            
                            s = s.Substring(i + 1, s.Length - 4 - 1 - i);
                        }
                        else
                        {
                            int i = s.IndexOf(']');
                            string colorName = s.Substring(3, i - 3);
                            
                            // The as cast gives null when the entry is not a SolidColorBrush, and
                            // that null is what gets assigned.
                            run.Foreground = Application.Current.Resources[colorName] as SolidColorBrush;

                            s = s.Substring(i + 1,  s.Length - 4 - 1 - i);
                        }
                        break;
                    default:
                        // Unknown tag letters are removed without changing any formatting.
                        s = s.Substring(3, s.Length - 4 - 3);
                        break;
                }

            }
                run.Text = s;
                return run;
        }

        /// <summary>
        /// Splits a line into plain text before a tag, the whole tagged span, and the remainder,
        /// which is appended even when empty. Example: "ab[b]cd[/b]ef" gives "ab", "[b]cd[/b]",
        /// "ef".
        /// </summary>
        public static string[] CreatePreRunsFromFullLine(string fullLine)
        {
            List<string> liste = new List<string>();
            string restLine = fullLine;
            while (restLine.Contains('['))
            {
                int firstIndexOfTag = restLine.IndexOf('[');
                if (firstIndexOfTag >0)
                {
                    liste.Add(restLine.Substring(0, firstIndexOfTag));
                }
                else if(firstIndexOfTag < 0)
                {
                    break;
                }

                char openingTag = restLine[firstIndexOfTag+1];
                // Finds the first "/" plus the tag letter and adds 2 to land on that closer's ']'.
                // In the example IndexOf("/b") is 8, so the span ends at index 10. An inner tag
                // with a different letter therefore stays inside the span.
                int closingCaretPosition = restLine.IndexOf("/" + openingTag.ToString()) + 2;
                    liste.Add(restLine.Substring(firstIndexOfTag, closingCaretPosition - firstIndexOfTag+1));
                restLine = restLine.Substring(closingCaretPosition + 1);
            }
           
            liste.Add(restLine);
            return liste.ToArray();
        }

        /// <summary>
        /// Six digits give an opaque colour. With eight, the first pair is alpha, so "80FF0000" is
        /// half-transparent red. Other lengths fall back to gray.
        /// </summary>
        private static Color getColor(string hexa)
        {
            if(hexa.Length == 6)
            {
                byte a = byte.Parse(hexa.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                byte b = byte.Parse(hexa.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                byte c = byte.Parse(hexa.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

                return Color.FromRgb(a, b, c);
            }
            else if(hexa.Length == 8)
            {
                byte a = byte.Parse(hexa.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                byte b = byte.Parse(hexa.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                byte c = byte.Parse(hexa.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                byte d = byte.Parse(hexa.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

                return Color.FromArgb(a, b, c, d);
            }
            return Colors.Gray;
        }

        /// <summary>
        /// Wraps everything from the first '{' through the last '}' in one tag pair, so "Value {0}
        /// of {1}!" with [b] gives "Value [b]{0} of {1}[/b]!". The line needs a '{' followed later
        /// by a '}', or Substring throws.
        /// </summary>
        public static string SurroundOnlyParameterWith(string line, string surroundingBegin, string surroundingEnd)
        {
            string retString = line.Substring(0, line.IndexOf('{')) + surroundingBegin +
                 line.Substring(line.IndexOf('{'), line.LastIndexOf('}') - line.IndexOf('{') + 1) + surroundingEnd +
                 line.Substring(line.LastIndexOf('}') + 1);

            return retString;
        }

        /// <summary>
        /// The colour markup made here is resolved by GenerateRunFromString through the application
        /// resources.
        /// </summary>
        public static string SurroundIndexedParameterWithZenlavoBlue(string line, int index, bool extendWithOneWord = false)
        {
            return SurroundIndexedParameterWith(line, index, "[c=ZenlavoBlue]", "[/c]", extendWithOneWord);
        }

        /// <summary>
        /// The placeholder "{" plus index must appear in the line, or Substring gets a negative
        /// index and throws.
        /// </summary>
        public static string SurroundIndexedParameterWith(string line, int index, string surroundingBegin, string surroundingEnd, bool extendWithOneWord = false)
        {
            int startIndex = line.IndexOf("{" + index);
            int lastIndex = line.LastIndexOf("{" + index);
            string firstRun = "";
            if (startIndex == lastIndex)
            {
                if (!extendWithOneWord)
                {
                    firstRun = line.Substring(0, startIndex);
                    firstRun += surroundingBegin;
                    // Takes exactly three characters, which covers a single-digit placeholder like
                    // "{0}".
                    firstRun += line.Substring(startIndex, 3);
                    firstRun += surroundingEnd;
                    firstRun += line.Substring(startIndex + 3);
                }
                else
                {
                    try
                    {
                        firstRun = line.Substring(0, startIndex);
                        firstRun += surroundingBegin;
                        // The space search starts one character past the placeholder. A space at
                        // offset 0, or no space at all, extends the wrap to the line end. Example:
                        // "Found {0}files now" wraps "{0}files".
                        int indexOfSpace = line.Substring(startIndex + 4).IndexOf(' ');
                        int indexOfWordEnd = 0;
                        if (indexOfSpace > 0)
                        {
                            indexOfWordEnd = indexOfSpace + startIndex + 4;
                        }
                        else
                        {
                            indexOfWordEnd = line.Length;
                        }
                        firstRun += line.Substring(startIndex, indexOfWordEnd - startIndex);
                        firstRun += surroundingEnd;
                        firstRun += line.Substring(indexOfWordEnd);
                    }
                    catch
                    {
                        // A placeholder at the very end makes startIndex + 4 exceed the length, so
                        // Substring throws. The call then retries without the word extension.
                        return SurroundIndexedParameterWith(line, index, surroundingBegin, surroundingEnd, false);
                    }
                }
                return firstRun;
            }
            // With several occurrences, one tag pair spans from the first occurrence through the
            // '}' of the last, including the text between them.
            int closingCaret = line.Substring(lastIndex).IndexOf('}') + lastIndex;
            firstRun = line.Substring(0, startIndex);
            firstRun += surroundingBegin;
            firstRun += line.Substring(startIndex, closingCaret - startIndex + 1);
            firstRun += surroundingEnd;

            firstRun += line.Substring(closingCaret + 1);
            return firstRun;
        }

        public static string SurroundOnlyParameterWithZenlavoBlue(string line)
        {
            return SurroundOnlyParameterWith(line, "[c=ZenlavoBlue]", "[/c]");
        }

        public static string SurroundOnlyParameterWithBold(string line)
        {
            return SurroundOnlyParameterWith(line, "[b]", "[/b]");
        }
    }
}

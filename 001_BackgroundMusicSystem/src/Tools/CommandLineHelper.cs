using System;
using System.Text;
using System.Threading;

namespace BackgroundMusicSystem.Tools
{
    internal class CommandLineHelper
    {
        /// <summary>
        /// Splits on spaces outside double quotes, then strips the quotes. Example: play "my
        /// song.mp3"  -x gives play, my song.mp3, -x. Repeated spaces leave no empty entries. Only
        /// ' ' separates arguments, tabs do not.
        /// </summary>
        public static string[] CreateArgs(string commandLine)
        {
            //create a builder for new commandline
            var builder = new StringBuilder(commandLine);
            var inQuote = false;

            //convert space to newline unless its inside quote block    
            for (var index = 0; index <= builder.Length - 1; index++)
            {
                if (builder[index].Equals('"'))
                {
                    inQuote = (!inQuote);
                }

                if ((builder[index]).Equals(' ') & (inQuote == false))
                {
                    builder[index] = '\n';
                }
            }

            //split to args array
            var myArgs = builder.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            //clear quotes from args
            for (var index = 0; index <= myArgs.Length - 1; index++)
            {
                myArgs[index] = ClearQuotes(myArgs[index]);
            }

            return myArgs;
        }

        private static string ClearQuotes(string stringWithQuotes)
        {
            //remove quotes
            //find first quotes
            var firstQuote = stringWithQuotes.IndexOf('"');

            //no quotes..exit
            if (firstQuote == -1)
            {
                return stringWithQuotes;
            }

            var builder = new StringBuilder(stringWithQuotes);

            //replace quote and check for double (escaped) quotes
            for (var index = firstQuote; index < builder.Length; index++)
            {
                if (builder[index].Equals('"'))
                {
                    if (index != builder.Length - 1)
                        if ((builder[index + 1]).Equals('"'))
                        {
                            //i know this looks strange but remove method takes args acording index+1,index+2..
                            index = index + 1;
                        }

                    // Decrement moves index back one, and index + 1 then equals the original
                    // position. So the character at the original index is removed, and the loop's
                    // ++ lands on the next character. For a doubled "" the second quote is removed
                    // and the first kept: a""b becomes a"b.
                    builder.Remove(Math.Max(Interlocked.Decrement(ref index), index + 1), 1);
                }
            }

            return builder.ToString();
        }
    }
}

/*
 * Parses SemGuS input, given as a file path or an in-memory string, into a SemgusProblem, and
 * throws an Exception carrying whatever the parser wrote to its StringWriter when parsing fails.
 */
using System;
using System.IO;
using Semgus.Parser;
using Semgus.Syntax;

namespace BlazorApp.Logic
{
    public static class ParseUtil
    {

        public static SemgusProblem ParseFile(string filePath)
        {
            using var sw = new StringWriter();
            if ((new SemgusParser(filePath)).TryParse(out var prob, sw))
            {
                return prob;
            }
            else
            {
                throw new Exception(sw.ToString());
            }
        }

        public static SemgusProblem ParseText(string text)
        {
            using var memstream = new MemoryStream();
            using var streamWriter = new StreamWriter(memstream);

            streamWriter.Write(text);
            // Moves the StreamWriter's buffered text into the stream; without this the parser
            // could read an empty or partial stream.
            streamWriter.Flush();

            // Writing left the position at the end, so it is reset for the parser to read from the
            // start.
            memstream.Position = 0;

            using var sw = new StringWriter();
            if ((new SemgusParser(memstream, "text")).TryParse(out var prob, sw))
            {
                return prob;
            }
            else
            {
                throw new Exception(sw.ToString());
            }
        }
    }
}

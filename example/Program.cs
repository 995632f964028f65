// The start: reads the README's commands from standard input, one a line, and prints each screen.
using System;

public static class Program
{
    public static void Main()
    {
        Console.Write(Session.Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and # notes are skipped and never echoed.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Console.Write(Session.Run(line));
            }
            catch (Exception e)
            {
                // A failing command is printed and reading goes on.
                Console.WriteLine("error: " + e);
            }
        }
    }
}

// STAND-IN FOR THE GAME ENGINE'S PART IN RUNNING A MAP: it reads the match from the command line
// as Name=Value pairs, creates the map script, runs it, and prints its Info lines and triggers.
using System;
using System.Collections.Generic;

public static class Runner
{
    public static int Main(string[] args)
    {
        foreach (string arg in args)
        {
            if (!arg.Contains('='))
            {
                Console.Error.WriteLine("Expected Name=Value, got: " + arg);
                return 2;
            }
        }
        RMScript map = Play(args);
        map.InfoLines.ForEach(Console.WriteLine);
        foreach (Trigger trigger in map.Triggers)
        {
            Console.WriteLine("Trigger " + trigger.Id + " " + trigger.Name + " (" + trigger.Flags + ")");
            trigger.Lines.ForEach(line => Console.WriteLine("    " + line));
        }
        return 0;
    }

    public static RMScript Play(params string[] args)
    {
        Dictionary<string, string> match = new Dictionary<string, string>();
        foreach (string arg in args)
        {
            int equals = arg.IndexOf('=');
            match[arg.Substring(0, equals)] = arg.Substring(equals + 1);
        }
        RMScript map = new RMScript();
        map.Load(match);
        map.Run();
        return map;
    }
}

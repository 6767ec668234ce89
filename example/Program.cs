// Starts the game in the loading scene, then reads commands from standard input until it ends.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "data");
        Host.Boot(data);
        Console.WriteLine("loaded scene " + UnityEngine.Engine.ActiveScene + "; data in " + data);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string said = Host.Run(line);
            if (said != string.Empty) Console.WriteLine(said);
        }
    }
}

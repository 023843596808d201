// Starts the game and reads one command a line from standard input (see README).
using System;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            var host = new GameHost(Console.Out);
            host.Start();
            Console.Write(GameHost.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!host.Execute(line)) return;
            }
            UnityEngine.Application.Quit();
        }
    }
}

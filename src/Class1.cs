/*
 * Runs a console command loop. CommandHandler.Commands reads lines from standard input, picks an
 * action by the first word, and reports through Logging.LogLine, which stamps each message with
 * the current time and date in green. Logging's two public fields hold the stamp of the latest
 * message and are overwritten on every call. The loop ends only through the exit or shutdown
 * command or the end of input, and both terminate the whole process.
 */
using System;

namespace WelneVio
{
    public static class Logging
    {
        /// <summary>
        /// Set by LogLine on each call, so any reader gets the stamp of the last message written;
        /// both stay null until the first call.
        /// </summary>
        public static string LogDate;
        public static string LogTime;

        public static void LogLine(string texts)
        {
            LogDate = DateTime.Now.ToShortDateString();
            LogTime = DateTime.Now.ToShortTimeString();
            // The color is set here and never reset, so all later console output, user input
            // included, also appears green.
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(LogTime + " " + LogDate + " : " + texts);
        }
    }
    public class CommandHandler
    {
        /// <summary>
        /// Never returns normally: the calling thread stays in this loop until the process exits.
        /// </summary>
        public static void Commands()
        {
            while (true)
            {
                string strCmd = Console.ReadLine() ?? "exit";
                // Only the first space-separated word picks the command, matched case-sensitively;
                // further words are ignored. An empty line gives a single empty word and falls to
                // the default notice. The end of input counts as exit.
                string[] strSplit = strCmd.Split(' ');
                switch (strSplit[0])
                {

                    case "about":
                        Logging.LogLine("This server is made by Northwind Labs.");
                        Logging.LogLine("This Server is not for selling.");
                        break;
                    case "help":
                        Logging.LogLine("############################HELP############################");
                        Logging.LogLine("about           : For information about this emulator.");
                        Logging.LogLine("help            : Show this table.");
                        Logging.LogLine("website         : Show the software Website.");
                        Logging.LogLine("support         : Show the support information.");
                        Logging.LogLine("exit/shutdown   : Shutdown/close the emulator.");
                        Logging.LogLine("############################HELP############################");
                        break;
                    case "website":
                        // Any failure to start the browser is swallowed after the notice is
                        // logged, so the loop simply continues.
                        try
                        {
                            Logging.LogLine("Lauching Default Webbrowser (IE)");
                            System.Diagnostics.Process.Start("iexplore.exe", "http://northwind.example");
                        }
                        catch { }
                        break;
                    case "support":
                        try
                        {
                            Logging.LogLine("Lauching Default Webbrowser (IE)");
                            System.Diagnostics.Process.Start("iexplore.exe", "support.northwind.example");
                        }
                        catch { }
                        break;
                    case "shutdown":
                    case "exit":
                        Logging.LogLine("You going to shutdown the Emulator.");
                        Logging.LogLine("Press Enter to Shutdown..");
                        // Blocks until input arrives so the messages stay visible; the process
                        // then exits with code 1000, and the break below is never reached.
                        Console.Read();
                        System.Environment.Exit(1000);
                        break;
                    default:
                        Logging.LogLine("This Command(s) doens't exist or Available");
                        break;
                }
            }
        }
    }
}

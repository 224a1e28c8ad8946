/*
 * Checks the console program from outside. Run starts the built assembly under dotnet, feeds it
 * the typed lines plus a closing exit, and returns everything it printed. AssertAnswers strips
 * each line's time stamp and compares the remaining texts in order, with the two shutdown lines
 * last. The last test calls Logging in-process instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace WelneVio.Tests
{
    public class CommandTests
    {
        // Starts the built console as a user does, types the lines and an exit, and reads all it printed.
        static string Run(string typed, bool withStandIn = false, string ending = "exit\n\n")
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(typeof(CommandHandler).Assembly.Location);
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            if (withStandIn)
            {
                string dir = AppContext.BaseDirectory;
                // Climbs parent folders until one holds stubs, which then leads PATH for anything
                // the program launches.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                start.Environment["PATH"] = Path.Combine(dir, "stubs") + ":" + start.Environment["PATH"];
            }
            Process process = Process.Start(start);
            process.StandardInput.Write(typed + ending);
            // Closing input ends it after the typed lines, so no read in the program waits
            // forever.
            process.StandardInput.Close();
            // Reading to the end before waiting avoids a stall on a full output pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // The expected 232 is 1000 kept to its low byte, since Unix exit statuses hold only
            // eight bits.
            Assert.Equal(1000 % 256, process.ExitCode);
            return output;
        }

        static void AssertAnswers(string typed, params string[] texts)
        {
            string[] lines = Run(typed).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            // Each line must open with a digit-led stamp that ends in a digit-led word, then " : "
            // and the text.
            Assert.All(lines, line => Assert.Matches(@"^\d.* \d\S* : ", line));
            Assert.Equal(texts.Concat(new[] { "You going to shutdown the Emulator.", "Press Enter to Shutdown.." }),
                lines.Select(line => line.Substring(line.IndexOf(" : ") + 3)));
        }

        [Fact]
        public void AboutAnswersTwoStampedLines()
        {
            AssertAnswers("about\n", "This server is made by Northwind Labs.", "This Server is not for selling.");
        }

        [Fact]
        public void HelpAnswersTheWholeTableAndIgnoresFurtherWords()
        {
            AssertAnswers("help extra words\n",
                "############################HELP############################",
                "about           : For information about this emulator.",
                "help            : Show this table.",
                "website         : Show the software Website.",
                "support         : Show the support information.",
                "exit/shutdown   : Shutdown/close the emulator.",
                "############################HELP############################");
        }

        [Fact]
        public void WrongCaseAndEmptyLineAreUnknown()
        {
            // Commands are matched case-sensitively, and an empty line also counts as unknown.
            AssertAnswers("HELP\n\n", "This Command(s) doens't exist or Available", "This Command(s) doens't exist or Available");
        }

        [Fact]
        public void ShutdownWaitsForEnterThenEndsWithItsExitCode()
        {
            // The empty line answers the Enter prompt, so about and the default exit are never
            // read.
            AssertAnswers("shutdown\n\nabout\n");
        }

        [Fact]
        public void EndOfInputShutsDownLikeExit()
        {
            // With no input at all, the program still reaches the shutdown prompt and the expected
            // exit code.
            Assert.EndsWith(" : Press Enter to Shutdown..\n", Run("", ending: ""));
        }

        [Fact]
        public void WebsiteHandsItsAddressToTheBrowser()
        {
            string output = Run("website\n", true);
            Assert.Contains(" : Lauching Default Webbrowser (IE)\n", output);
            // The line printed by the program found on PATH lands in the same captured output.
            Assert.Contains("\niexplore.exe: http://northwind.example\n", output);
        }

        [Fact]
        public void SupportHandsItsAddressToTheBrowserWithoutScheme()
        {
            Assert.Contains("\niexplore.exe: support.northwind.example\n", Run("support\n", true));
        }

        [Fact]
        public void WebsiteWithoutBrowserFailsQuietlyAndTheLoopGoesOn()
        {
            // With the default PATH nothing but the launch line appears, and about is still
            // answered.
            AssertAnswers("website\nabout\n", "Lauching Default Webbrowser (IE)", "This server is made by Northwind Labs.", "This Server is not for selling.");
        }

        [Fact]
        public void LogLineStampsTheTimeOfThatLine()
        {
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            // The stale value proves that LogLine takes a fresh time itself rather than printing
            // LogTime.
            Logging.LogTime = "stale";
            Logging.LogLine("text");
            Assert.DoesNotContain("stale", writer.ToString());
            Assert.EndsWith(" : text" + Environment.NewLine, writer.ToString());
        }
    }
}

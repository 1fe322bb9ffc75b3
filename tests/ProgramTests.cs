using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xunit;

namespace Collatz_Conjecture.Tests
{
    // Each test runs the built program as a user does: it types lines and reads what is printed.
    public class ProgramTests : IDisposable
    {
        private readonly Process program;

        public ProgramTests()
        {
            var start = new ProcessStartInfo("dotnet", "Collatz_Conjecture.dll")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory
            };
            program = Process.Start(start);
            ReadUntil("Choose a variable.");
        }

        public void Dispose()
        {
            program.Kill();
            program.Dispose();
        }

        [Fact]
        public void TracesEachStepUntilOne()
        {
            var trace = Type("6", "Press enter to restart.");
            Assert.Equal(new[]
            {
                "EVEN - Value x is now = 3", "ODD - Value x is now = 10", "EVEN - Value x is now = 5",
                "ODD - Value x is now = 16", "EVEN - Value x is now = 8", "EVEN - Value x is now = 4",
                "EVEN - Value x is now = 2", "EVEN - Value x is now = 1"
            }, trace.FindAll(line => line.Contains("Value x")));
            Assert.Equal("Iteration number = 8", trace.FindLast(line => line.StartsWith("Iteration")));
            Type("", "Choose a variable.");
            // 3x+1 of a large start passes int.MaxValue; the trace must still reach 1.
            var large = Type("1000000001", "Press enter to restart.");
            Assert.Contains("ODD - Value x is now = 3000000004", large);
            Assert.Equal("Iteration number = 162", large.FindLast(line => line.StartsWith("Iteration")));
        }

        [Fact]
        public void RejectsInputThatIsNotAPositiveWholeNumber()
        {
            // Text that is not a whole number goes straight back to the banner, with no message.
            Assert.DoesNotContain(Type("abc", "Choose a variable."), line => line.StartsWith("ERROR"));
            var rejected = Type("-5", "Press Enter to exit and restart.");
            Assert.Contains("ERROR - Input invalid - input whole, positive numbers only.", rejected);
            Assert.DoesNotContain(rejected, line => line.Contains("Value x"));
            Type("", "Choose a variable.");
        }

        // Types a line, then returns what the program prints up to and including the marker.
        private List<string> Type(string line, string marker)
        {
            program.StandardInput.WriteLine(line);
            program.StandardInput.Flush();
            return ReadUntil(marker);
        }

        // Every read is bounded in lines and time, so a broken program fails the test instead of hanging it.
        private List<string> ReadUntil(string marker)
        {
            var lines = new List<string>();
            while (lines.Count < 2000)
            {
                var read = program.StandardOutput.ReadLineAsync();
                Assert.True(read.Wait(TimeSpan.FromSeconds(30)), "nothing printed for 30 seconds");
                Assert.NotNull(read.Result);
                lines.Add(read.Result);
                if (read.Result == marker)
                {
                    return lines;
                }
            }
            Assert.Fail("no \"" + marker + "\" in 2000 lines");
            return lines;
        }
    }
}

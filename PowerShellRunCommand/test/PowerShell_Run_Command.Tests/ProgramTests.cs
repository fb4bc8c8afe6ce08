/*
 * Runs the PowerShell_Run_Command entry point in-process with script text as arguments and checks
 * what it prints to the console on success and on failure.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace PowerShellRunCommand.Tests
{
    public class ProgramTests
    {
        private static string Run(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The args array is wrapped so that it arrives as Main's single parameter.
                Assembly.Load("PowerShell_Run_Command").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                // Restored in finally so that a throwing entry point leaves later tests writing to
                // the real console.
                Console.SetOut(original);
            }

            return output.ToString();
        }

        [Fact]
        public void PrintsScriptOutputTrimmed()
        {
            string printed = Run("1..3 | ForEach-Object { $_ * 2 }");

            Assert.Equal(new[] { "2", "4", "6" }, printed.Split(Environment.NewLine));
        }

        [Fact]
        public void PrintsUnknownOnFailure()
        {
            Assert.StartsWith("UNKNOWN: boom Stack Trace:", Run("throw \"boom\""));
            Assert.StartsWith("UNKNOWN: Index was outside the bounds of the array. Stack Trace:", Run());
        }
    }
}

/*
 * Runs the script text given as the first argument in a new PowerShell runspace and prints its
 * formatted output; any failure, such as a missing argument, prints an UNKNOWN line with the stack
 * trace.
 */
using System;
using System.Collections.ObjectModel;
using System.Resources;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;

namespace PowerShellRunCommand
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                RunPowerShellCode(args[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine("UNKNOWN: {0} Stack Trace: {1}", e.Message, e.StackTrace);
            }
        }

        private static void RunPowerShellCode(string psCommand)
        {
            Runspace myRunSpace = RunspaceFactory.CreateRunspace();
            myRunSpace.Open();
            Pipeline pipeLine = myRunSpace.CreatePipeline();
            pipeLine.Commands.AddScript(psCommand);
            // Out-String renders the script's objects as formatted text, so each result is a
            // string.
            pipeLine.Commands.Add("Out-String");
            Collection<PSObject> Results = pipeLine.Invoke();
            // Invoke has already returned every result, so the pipeline and runspace can be
            // released before printing.
            pipeLine.Dispose();
            myRunSpace.Close();
            myRunSpace.Dispose();
            StringBuilder stringBuilder = new StringBuilder();

            foreach (PSObject obj in Results)
            {
                stringBuilder.AppendLine(obj.ToString());
            }

            // Trim strips the newlines that AppendLine and Out-String add.
            Console.Write(stringBuilder.ToString().Trim());

            Results.Clear();
            Results = null;
        }
    }
}

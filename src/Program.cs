using System;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
 
 
namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
 
            //Execute something
            String sCmd = "cmd.exe ";
            String sArga = " /k start /wait C:\\rs-pkgs\\CommVault\\v10.0\\WinX64\\Setup.exe /silent /play c:\\rs-pkgs\\cvinstall.xml";
            // "start /wait" keeps the batch from finishing until Setup.exe exits.
            String sArgscmd = "start /wait C:\\rs-pkgs\\CommVault\\v10.0\\WinX64\\Setup.exe /silent /play c:\\rs-pkgs\\cvinstall.xml";
            // BaseDirectory ends with a separator, so plain concatenation gives a valid path.
            String sScriptPath = AppDomain.CurrentDomain.BaseDirectory + "MBU-install.bat";
            //write to file to initiate
            String sLogCmd = "echo " + sScriptPath + " started %date% %time% >>c:\\rs-pkgs\\ice\\" + Path.GetFileName(sScriptPath) + ".txt";
            // The log line goes first so the start time is written before setup begins; false
            // overwrites any earlier script.
            if (!WriteToFile(sScriptPath, sLogCmd + System.Environment.NewLine + sArgscmd, false))
                return;
            runCmdNoFileCheck(sScriptPath, "");
       }
 
        /// <summary>
        /// runCmdNoFileCheck - run the external command with timeout and return its output
        /// </summary>
        /// <param name="sCmd1">a command parameter.</param>
        /// <param name="sArguments">a argument parameter.</param> 
        public static string runCmdNoFileCheck(String sCmd1, String sArguments)
        {
            using Process proc = new Process();
            // Must be false for RedirectStandardOutput to be allowed.
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.FileName = sCmd1;
            proc.StartInfo.Arguments = sArguments;
            proc.Start();
            // Output is read while waiting, so a full pipe can't stall the command; past three
            // minutes the call returns without it and leaves the command running.
            using StreamReader stdout = proc.StandardOutput;
            Task<string> output = stdout.ReadToEndAsync();
            bool bDone = Task.WaitAll(new Task[] { output, proc.WaitForExitAsync() }, 180000); //wait 3 minutes
            return "\n" + sCmd1 + sArguments + "\n " + (bDone ? output.Result : "");
        }
 
        /// <summary>
        /// WriteToFile writes the given text to a file
        /// </summary>
        /// <param name="sFileName">Name of file to open.</param>
        /// <param name="sInputText">Text as String to write.</param>
        /// <param name="bAppendCurrent">if true, text is added to ned of existing file, if false
        ///             file is overwritten.</param>
        /// <return>True if successful, false if fails with exception occuring within.</return>
        public static bool WriteToFile(String sFileName, String sInputText, bool bAppendCurrent)
        {
            try
            {
                StreamWriter SW;
                SW = new StreamWriter(sFileName, bAppendCurrent);
                SW.WriteLine(sInputText);
                SW.Close();
            }
 
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
                return false;
            }
            return true;
        }
 
    }
}

/*
 * Runs shell commands through cmd.exe on a BackgroundWorker thread, so each Execute call returns
 * at once. Both overloads build one cmd argument string, optionally prefixed with a timeout
 * command, then start the process. Only when waitToComplete is set do they wait for the process
 * and raise CommandExecuted with its exit code. That event is raised on the worker thread, not the
 * caller's thread. Each call makes its own worker and process, so calls can overlap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

namespace MyLib
{
    public class CMDExecute
    {
        /// <summary>
        /// Carries the process exit code; never raised when waitToComplete is false.
        /// </summary>
        public event EventHandler<int> CommandExecuted;

        public void Execute(string command, int timeout, bool hidden, bool waitToComplete)
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                Process process = new Process();
                ProcessStartInfo processInfo = new ProcessStartInfo();

                if (hidden)
                    processInfo.WindowStyle = ProcessWindowStyle.Hidden;
                else
                    processInfo.WindowStyle = ProcessWindowStyle.Normal;

                processInfo.FileName = "cmd.exe";
                if (timeout != 0)
                {
                    // With timeout 5 and command "dir" this gives "/Ctimeout 5&& dir", so cmd runs
                    // the command after the timeout command and only if that one succeeds.
                    processInfo.Arguments = "/Ctimeout " + timeout + "&& " + command;
                }
                else
                    processInfo.Arguments = "/C" + command;

                process.StartInfo = processInfo;
                process.Start();

                if (waitToComplete)
                {
                    process.WaitForExit();

                    if (CommandExecuted != null)
                        CommandExecuted(this, process.ExitCode);
                }
                process.Dispose();
            });

            bgWorker.RunWorkerAsync();
        }

        public void Execute(string[] commands, int timeout, bool hidden, bool waitToComplete)
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                Process process = new Process();
                ProcessStartInfo processInfo = new ProcessStartInfo();

                if (hidden)
                    processInfo.WindowStyle = ProcessWindowStyle.Hidden;
                else
                    processInfo.WindowStyle = ProcessWindowStyle.Normal;

                processInfo.FileName = "cmd.exe";

                string args = "";

                // Joins the commands with "&&": {"a","b"} becomes "a&&b&&", and the trailing pair
                // is removed below to give "a&&b".
                foreach (string s in commands)
                {
                    args += s + "&&";
                }
                args = args.Remove(args.Length - 2, 2);

                if (timeout != 0)
                {
                    processInfo.Arguments = "/Ctimeout " + timeout + "&& " + args;
                }
                else
                    processInfo.Arguments = "/C" + args;

                process.StartInfo = processInfo;
                process.Start();

                if (waitToComplete)
                {
                    process.WaitForExit();

                    if (CommandExecuted != null)
                        CommandExecuted(this, process.ExitCode);
                }
                process.Dispose();
            });

            bgWorker.RunWorkerAsync();
        }
    }
}

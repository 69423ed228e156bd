/*
 * Checks the help menu both ways. With the help file removed from the startup folder, a single
 * message box says it is missing; with the file copied back, the game launches hh with that file's
 * path. The hh.exe found first on PATH is a shell script that writes its arguments to a file, so
 * the test can read what was passed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class HelpTests
{
    [Fact]
    public void HelpOpensTheHelpFileWithHhOrSaysItIsMissing()
    {
        string bin = Path.Combine(Path.GetTempPath(), "hh-" + Guid.NewGuid().ToString("N"));
        string args = Path.Combine(bin, "args");
        Directory.CreateDirectory(bin);
        File.WriteAllText(Path.Combine(bin, "hh.exe"), "#!/bin/sh\necho \"$@\" > " + args + "\n");
        Process.Start("chmod", "+x " + Path.Combine(bin, "hh.exe")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
        try
        {
            GameUi.Play(ui =>
            {
                string chm = Path.Combine(Application.StartupPath, "WELMEZO.CHM");
                File.Delete(chm);
                ui.Menu("mnuHelp_Help");
                Assert.Equal("帮助文件丢失! 请重新向作者索要完整版本.", ui.Messages.Single());

                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELMEZO.CHM"), chm, true);
                try
                {
                    ui.Menu("mnuHelp_Help");
                    // The launch is asynchronous, so the test polls up to 100 times at 100 ms,
                    // about ten seconds, for the arguments file.
                    for (int i = 0; i < 100 && !File.Exists(args); i++)
                        Thread.Sleep(100);
                    Assert.Equal(chm, File.ReadAllText(args).Trim());
                }
                finally { File.Delete(chm); }
            });
        }
        finally
        {
            // PATH is restored and the temporary folder removed even when the test fails.
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(bin, true);
        }
    }
}

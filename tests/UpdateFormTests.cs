/*
 * Drives frmMain_update as a real window against a running update server. Each test writes
 * Update.set next to the program, shows the form and checks its labels, buttons and progress bar.
 * The error test temporarily renames the server's information file. The full-update test stages a
 * folder, puts logging stub programs first on PATH, confirms the dialog from a timer, and checks
 * the downloaded files, the logged calls and the removed backup. The tests share the settings
 * file, server files, environment variables and current directory, which is why parallel runs are
 * disabled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Update_Software_v1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Update_Software_v1.Tests
{
    // Needs DISPLAY, MONO_IOMAP=all and the update server of server/start.sh (see README.md).
    public class UpdateFormTests : IDisposable
    {
        static readonly string root = FindRoot();
        static readonly string served = "/srv/update-server/fw/software/";
        /// <summary>
        /// xUnit creates a new instance per test and calls Dispose afterwards, so this file exists
        /// only while one test runs.
        /// </summary>
        readonly string setPath = Path.Combine(Application.StartupPath, "Update.set");

        /// <summary>
        /// Walks up from the test binaries until it reaches the folder that contains "stubs", which
        /// is taken as the repository root.
        /// </summary>
        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Searches nested controls too. Indexing [0] throws if no control has that name.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        frmMain_update ShowForm(string version, string path = @"C:\Program Files\DemoApp\DemoApp.exe")
        {
            File.WriteAllText(setPath, "[CALVERIO]\r\nInstall=ZAC\r\nProjectName=DemoApp\r\nVersion=" + version
                + "\r\nPath=" + path + "\r\n");
            frmMain_update form = new frmMain_update();
            // The assertions that follow run right after Show, so the form's startup checks must
            // already be finished by the time Show returns.
            form.Show();
            return form;
        }

        public void Dispose()
        {
            File.Delete(setPath);
        }

        [Theory]
        [InlineData("1.0.0.0")]
        [InlineData("1.0")]
        public void OlderVersionIsOfferedTheUpdate(string version)
        {
            using (frmMain_update form = ShowForm(version))
            {
                Assert.StartsWith("Now have available newest version [1.0.0.1", Find<Label>(form, "lblMsg").Text);
                Assert.Equal("Update", Find<Button>(form, "btnCancel").Text);
                Assert.True(Find<ProgressBar>(form, "progressBar").Visible);
            }
        }

        [Theory]
        [InlineData("1.0.0.1")]
        [InlineData("1.0.1.0")]
        public void SameOrNewerVersionIsNewest_AndCancelCloses(string version)
        {
            // No using block, because the click below is expected to dispose the form itself.
            frmMain_update form = ShowForm(version);
            Assert.Equal("DemoApp is currently the newest version", Find<Label>(form, "lblMsg").Text);
            Assert.False(Find<ProgressBar>(form, "progressBar").Visible);

            Find<Button>(form, "btnCancel").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void MissingInfomationShowsErrorView()
        {
            // The finally block restores the file even when an assertion fails, so later tests
            // still find it on the server.
            File.Move(served + "Infomation.txt", served + "Infomation.away");
            try
            {
                using (frmMain_update form = ShowForm("1.0.0.0"))
                {
                    Assert.Equal("Update Error !!", Find<Label>(form, "lblTitleMsg").Text);
                    Assert.Equal(frmMain_update.Message[5], Find<Label>(form, "lblMsg").Text);
                    Assert.Equal("Cancel", Find<Button>(form, "btnCancel").Text);
                }
            }
            finally
            {
                File.Move(served + "Infomation.away", served + "Infomation.txt");
            }
        }

        // the 32-bit branches run under Mono: a Path under "Program Files (x86)" is the installed "Program Files" one
        [Theory]
        [InlineData(@"C:\Program Files\DemoApp\DemoApp.exe")]
        [InlineData(@"C:\Program Files (x86)\DemoApp\DemoApp.exe")]
        public void UpdateDownloadsUninstallsInstallsAndStarts(string path)
        {
            // A fresh GUID-named folder keeps files from earlier runs out of the comparison.
            string dir = Path.Combine(Path.GetTempPath(), "update-run-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(dir, "stubs.log");
            // WaitForExit makes sure staging has finished before the form starts.
            Process.Start("bash", "\"" + root + "/server/stage.sh\" \"" + dir + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("STUB_LOG", log);
            // Putting stubs first on PATH makes same-named programs resolve to the stubs, which
            // write each call into STUB_LOG.
            Environment.SetEnvironmentVariable("PATH", root + "/stubs:" + Environment.GetEnvironmentVariable("PATH"));
            string cwd = Directory.GetCurrentDirectory();
            // The saved files are later expected under dir + "/C:/Calverio_Update/", so the form's
            // C:\ paths end up inside this folder. The finally block restores the old directory.
            Directory.SetCurrentDirectory(dir);
            try
            {
                frmMain_update form = ShowForm("1.0.0.0", path);
                Assert.NotEmpty(Process.GetProcessesByName("DemoApp"));
                // answers the confirmation with OK
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (box == null) return;
                    timer.Stop();
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Find<Button>(form, "btnCancel").PerformClick();

                foreach (string file in new[] { "setup.exe", "DemoApp_1.0.0.1.msi" })
                    Assert.Equal(File.ReadAllBytes(root + "/server/fw/software/Update/ZAC/" + file),
                        File.ReadAllBytes(dir + "/C:/Calverio_Update/" + file));
                // Gives the running DemoApp up to 5 seconds to exit during the update.
                Assert.True(SpinWait.SpinUntil(() => Process.GetProcessesByName("DemoApp").Length == 0, 5000));
                string[] calls = File.ReadAllLines(log);
                // Exactly three calls, in this order: uninstall through msiexec, run setup through
                // cmd, then start the application again.
                Assert.Equal(3, calls.Length);
                Assert.Equal("msiexec.exe /x{6f1e2d3c-4b5a-4978-8695-a4b3c2d1e0f9} /passive", calls[0]);
                Assert.Matches("^cmd.exe /c .*setup.exe", calls[1]);
                Assert.StartsWith("DemoApp.exe", calls[2]);
                // the backup of the old folder is put back and removed
                Assert.False(Directory.Exists(dir + "/C:/CALVERIO Backup"));
                // A successful update ends with the form closing and disposing itself.
                Assert.True(form.IsDisposed);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}

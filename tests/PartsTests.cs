/*
 * Unit tests for the INI reader, the credential checks in ftp.Information,
 * frmMain_update.getFilePath and Component_Version, none of which needs the update server.
 */
using System.Collections.Generic;
using System.IO;
using Update_Software_v1;
using Xunit;

namespace Update_Software_v1.Tests
{
    public class PartsTests
    {
        [Fact]
        public void ContentReaderReadsTheKeyOfItsSectionOnly()
        {
            string file = Path.GetTempFileName();
            // The OTHER section holds a different Version and the only Install key, so both must
            // be ignored when reading CALVERIO.
            File.WriteAllText(file, "[OTHER]\r\nVersion=2.0.0.0\r\nInstall=XYZ\r\n[CALVERIO]\r\nVersion = 1.2.3.4\r\n");
            Assert.Equal("1.2.3.4", Config.ContentReader("CALVERIO", "Version", "9.9.9.9", file));
            // Install exists only under OTHER, so the empty default comes back.
            Assert.Equal("", Config.ContentReader("CALVERIO", "Install", "", file));
            Assert.Equal("none", Config.ContentReader("CALVERIO", "Path", "none", file));
            File.Delete(file);
        }

        [Fact]
        public void InformationAsksForUserNameAndPasswordWithoutConnecting()
        {
            List<string> data = new List<string>();
            ftp ftpClass = new ftp();
            // The address is never contacted, because the empty-field checks return first.
            Assert.Equal(frmMain_update.Message[1], ftpClass.Information("ftp://127.0.0.9/", "", "pw", "Infomation.txt", ref data));
            Assert.Equal(frmMain_update.Message[2], ftpClass.Information("ftp://127.0.0.9/", "user", "", "Infomation.txt", ref data));
            // Neither rejected call may touch the list.
            Assert.Empty(data);
        }

        [Fact]
        public void GetFilePathMode10GivesANewNameAndMode4WhatPathGives()
        {
            string name = frmMain_update.getFilePath("report.txt", 10);
            Assert.NotEqual("report.txt", name);
            // Mode 10 must return a different name shaped as eight word characters, a dot and
            // three more.
            Assert.Matches(@"^\w{8}\.\w{3}$", name);
            // Mode 4 is expected to drop both the directory and the extension.
            Assert.Equal("setup", frmMain_update.getFilePath("/tmp/setup.exe", 4));
        }

        [Fact]
        public void ComponentVersionReadsTheAssemblyVersion()
        {
            // The form is only constructed, not shown, and the test assembly location is expected
            // to report version 1.0.0.0.
            using (frmMain_update form = new frmMain_update())
                Assert.Equal("1.0.0.0", form.Component_Version(typeof(frmMain_update).Assembly.Location));
        }
    }
}

/*
 * Tests AuditZip.ZipAppendLine against real archive files in a fresh temporary directory. The
 * first test appends twice and reads the entry back with AuditZip.Password, expecting the header
 * exactly once, followed by both lines. The second writes an archive encrypted with another
 * password first; the call must throw and leave the file byte for byte unchanged.
 */
using System;
using System.IO;
using Ionic.Zip;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class AuditZipTests
    {
        [Fact]
        public void ZipAppendLine_AppendsToTheEncryptedEntry_WithTheHeaderOnce()
        {
            // The directory is not created here, so this test also relies on ZipAppendLine
            // creating it.
            string dir = Path.Combine(Path.GetTempPath(), "auditzip_" + Guid.NewGuid().ToString("N"));
            string zip = Path.Combine(dir, "audit_log.zip");

            AuditZip.ZipAppendLine(zip, "config.csv", "fecha,accion", "1,CREATE");
            AuditZip.ZipAppendLine(zip, "config.csv", "fecha,accion", "2,UPDATE");

            using (ZipFile z = ZipFile.Read(zip))
            using (var output = new MemoryStream())
            {
                z["config.csv"].ExtractWithPassword(output, AuditZip.Password);
                // The byte order mark is trimmed, and the text is split on either line ending, so
                // the check holds whichever preamble and newline style the entry was written with.
                string[] lines = System.Text.Encoding.UTF8.GetString(output.ToArray()).Trim('\uFEFF').Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "fecha,accion", "1,CREATE", "2,UPDATE" }, lines);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ZipAppendLine_LeavesAnArchiveItCannotReadAsItWas()
        {
            string dir = Path.Combine(Path.GetTempPath(), "auditzip_" + Guid.NewGuid().ToString("N"));
            string zip = Path.Combine(dir, "audit_log.zip");
            Directory.CreateDirectory(dir);
            // An archive written before this installation's password was set.
            using (ZipFile z = new ZipFile { Password = "otra", Encryption = EncryptionAlgorithm.WinZipAes256 })
            {
                z.AddEntry("config.csv", "fecha,accion\r\n1,CREATE\r\n");
                z.Save(zip);
            }
            byte[] antes = File.ReadAllBytes(zip);

            Assert.ThrowsAny<Exception>(() => AuditZip.ZipAppendLine(zip, "config.csv", "fecha,accion", "2,UPDATE"));
            // Comparing every byte shows the failed append wrote nothing, not merely that the
            // entry still opens.
            Assert.Equal(antes, File.ReadAllBytes(zip));
            Directory.Delete(dir, true);
        }
    }
}

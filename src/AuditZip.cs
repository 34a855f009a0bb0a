/*
 * Appends CSV lines to a named entry inside a password-protected, AES-256 zip kept in a per-year,
 * per-month folder under the user's Documents folder. ZipAppendLine extracts the current entry to
 * a uniquely named temp CSV beside the zip and appends the new line to it. It writes the header
 * only when the entry was not recovered, then rebuilds the archive on a temp copy and moves that
 * copy over the original. TryDelete clears the temp files with retries. CsvSafe and PtToCmFloor1
 * format values for those lines, and Password is read once from application settings and used for
 * both reading and writing.
 */
using System;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace Constancias_SIAE
{
    public static class AuditZip
    {
        // El password de los archivos, de App.config (AuditZipPassword)
        public static readonly string Password = System.Configuration.ConfigurationManager.AppSettings["AuditZipPassword"];

        // Directorios del usuario (para guardar logs/csv o lo que necesites)
        public static string GetMonthlyHistDir()
        {
            // Personal is the user's Documents folder, so the result is
            // Documents\Constancias_SIAE\Historial\<yyyy>\<MM>, with the month as two digits such
            // as 03.
            string f = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string d = Path.Combine(f, "Constancias_SIAE");
            d = Path.Combine(d, "Historial");
            d = Path.Combine(d, DateTime.Now.ToString("yyyy"));
            d = Path.Combine(d, DateTime.Now.ToString("MM"));
            // CreateDirectory builds every missing level in one call, so a first run creates the
            // whole chain.
            if (!Directory.Exists(d)) Directory.CreateDirectory(d);
            return d;
        }

        public static string GetAuditZipPath()
        {
            // Each call resolves the current month's folder, so lines written after the month
            // changes go into a new archive.
            string d = GetMonthlyHistDir();
            return Path.Combine(d, "audit_log.zip");
        }

        // ---------- Helpers de formato para LOGS (para que quede bonito en CSV) ----------
        public static string CsvSafe(string s)
        {
            // A null becomes an empty quoted field. Embedded quotes are doubled, so He said "hi"
            // becomes "He said ""hi""", and commas or line breaks stay inside the quotes.
            if (s == null) s = "";
            s = s.Replace("\"", "\"\"");
            return "\"" + s + "\"";
        }

        // Estilo [-1] trunca a 1 decimal (2.59 -> 2.5)
        public static double PtToCmFloor1(float pt)
        {
            // Example: 73.5 pt / 28.346 = 2.593 cm, times 10 gives 25.93, the floor is 25, and
            // dividing by 10 gives 2.5.
            double cm = pt / 28.346; // 1 cm = 28.346 pt
            double floor1 = Math.Floor(cm * 10.0) / 10.0;
            return floor1;
        }

        // ---------- CORE: AGREGA UNA LÍNEA A UN ZIP ENCRIPTADO CON "APPEND" REAL ----------
        public static void ZipAppendLine(string zipPath, string entryName, string header, string line)
        {
            string dir = Path.GetDirectoryName(zipPath);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            // Temporales únicos
            string tmpCsv = Path.Combine(dir, "tmp_" + entryName + "_" + Guid.NewGuid().ToString("N") + ".csv");
            // Both temp names carry a fresh GUID, so two calls for the same entry do not write to
            // the same temp files.
            string tmpZip = Path.Combine(dir, "tmp_zip_" + Guid.NewGuid().ToString("N") + ".zip");

            // Records whether the old entry's contents were recovered into tmpCsv, which decides
            // whether the header is written.
            bool existed = false;

            // Any failure while reading the old zip is thrown and nothing is written, so the lines
            // already in the entry are never replaced by a CSV holding only the new line.
            if (File.Exists(zipPath))
            {
                try
                {
                    using (ZipFile zr = ZipFile.Read(zipPath))
                    {
                        // The password is set before extraction so that encrypted entries can be
                        // decrypted.
                        zr.Password = Password;

                        ZipEntry prev = null;
                        foreach (ZipEntry e in zr.Entries)
                        {
                            // Matching ignores case and keeps only the first entry with the name.
                            if (string.Equals(e.FileName, entryName, StringComparison.OrdinalIgnoreCase))
                            {
                                prev = e;
                                break;
                            }
                        }

                        if (prev != null)
                        {
                            existed = true;

                            // Extrae el CSV anterior al directorio temporal
                            prev.Extract(dir, ExtractExistingFileAction.OverwriteSilently);

                            // Extract writes under dir using the entry's own FileName, so that
                            // path is tried first.
                            string extractedPath = Path.Combine(dir, prev.FileName);
                            if (!File.Exists(extractedPath))
                            {
                                // fallback por si el FileName viene raro
                                extractedPath = Path.Combine(dir, entryName);
                            }

                            if (File.Exists(extractedPath))
                            {
                                TryDelete(tmpCsv);
                                // The recovered CSV becomes tmpCsv, so the new line is appended
                                // after the existing lines.
                                File.Move(extractedPath, tmpCsv);
                            }
                            else
                            {
                                // With no extracted file found, the entry counts as absent and the
                                // header is written again.
                                existed = false;
                            }
                        }
                    }
                }
                catch
                {
                    TryDelete(tmpCsv);
                    throw;
                }
            }

            // Example: for a first call, or an entry missing from the zip, existed is false, so
            // the header goes first and the line follows it.
            bool writeHeader = (!existed) || (!File.Exists(tmpCsv));

            using (StreamWriter sw = new StreamWriter(tmpCsv, true, Encoding.UTF8))
            {
                if (writeHeader && !string.IsNullOrEmpty(header))
                    sw.WriteLine(header);

                sw.WriteLine(line);
            }

            // Escribe el zip final en tmp y reemplaza (más estable con locks)
            try
            {
                // The new archive is built on a copy, so the original zip stays untouched until
                // the rebuilt one has been saved.
                if (File.Exists(zipPath))
                {
                    TryDelete(tmpZip);
                    File.Copy(zipPath, tmpZip, true);

                    using (ZipFile z = ZipFile.Read(tmpZip))
                    {
                        z.Password = Password;
                        // Password and Encryption are set before AddFile, so the added entry is
                        // stored with AES-256 under that password.
                        z.Encryption = EncryptionAlgorithm.WinZipAes256;

                        ZipEntry old = null;
                        foreach (ZipEntry e in z.Entries)
                        {
                            if (string.Equals(e.FileName, entryName, StringComparison.OrdinalIgnoreCase))
                            {
                                old = e;
                                break;
                            }
                        }
                        // Removing the old entry keeps a single entry with this name after the CSV
                        // is re-added.
                        if (old != null) z.RemoveEntry(old);

                        // The empty directory argument places the file at the archive root, and
                        // renaming it drops the temp name.
                        z.AddFile(tmpCsv, "").FileName = entryName;
                        z.Save();
                    }

                    TryDelete(zipPath);
                    // If the old zip could not be deleted, File.Move throws because the target
                    // exists, and the finally block removes the new copy.
                    File.Move(tmpZip, zipPath);
                }
                else
                {
                    using (ZipFile z = new ZipFile())
                    {
                        z.Password = Password;
                        z.Encryption = EncryptionAlgorithm.WinZipAes256;
                        z.AddFile(tmpCsv, "").FileName = entryName;
                        z.Save(zipPath);
                    }
                }
            }
            finally
            {
                // This runs on success and on failure, so no temp CSV or zip is left beside the
                // archive.
                TryDelete(tmpCsv);
                TryDelete(tmpZip);
            }
        }

        public static void TryDelete(string path)
        {
            try
            {
                // A missing path returns at once. File.Exists is false for a null path, so null is
                // also a no-op.
                if (!File.Exists(path)) return;

                // Makes up to 5 attempts 100 ms apart, about half a second in all. The attributes
                // are reset first so that a read-only file can be deleted, and the outer catch
                // means callers never see a failure.
                int intentos = 0;
                while (intentos < 5)
                {
                    try
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                        File.Delete(path);
                        return;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    intentos++;
                }
            }
            catch { }
        }
    }
}

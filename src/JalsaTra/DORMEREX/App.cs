using System;
using System.IO;
using JalsaTra.DORMEREX.Sync.Models;
using SQLite;

namespace JalsaTra.DORMEREX
{
    /// <summary>
    /// Starts the app; the phone's host creates it at launch. A host may set DBPath before that.
    /// </summary>
    public class App
    {
        public static string DBPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DORMEREX.sqlite");

        public App()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DBPath)));
            using (var conn = new SQLiteConnection(DBPath))
            {
                conn.CreateTable<Customer>();
            }
        }
    }
}

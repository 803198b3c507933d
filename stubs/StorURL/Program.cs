// Stand-in for StorURL.exe, the full edition that the bookmark window's tray menu launches with
// --database "FILE". It is another program; this one only creates FILE, when it does not exist,
// with the two tables the window reads and writes, and says which database it opened.
using System;
using System.Data.SQLite;
using System.IO;

namespace StorURL
{
    static class Program
    {
        static int Main(string[] args)
        {
            int at = Array.IndexOf(args, "--database");
            if (at < 0 || at + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: StorURL.exe --database FILE");
                return 1;
            }

            string file = Path.GetFullPath(args[at + 1]);
            using (SQLiteConnection conn = new SQLiteConnection("Data source=" + file + "; Version=3"))
            {
                conn.Open();
                using (SQLiteCommand create = new SQLiteCommand(
                    "create table if not exists categories (id integer primary key, parent integer not null default 0, name text not null, expanded integer not null default 0);" +
                    "create table if not exists urls (id integer primary key, parent integer not null default 0, name text not null, url text not null, default_browser text)", conn))
                {
                    create.ExecuteNonQuery();
                }
            }

            Console.WriteLine("StorURL opened the database " + file);
            return 0;
        }
    }
}

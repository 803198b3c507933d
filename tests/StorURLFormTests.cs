using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StorURLMini;
using Xunit;

// The windows share HOME, its database file and settings.xml: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StorURLMini.Tests
{
    public class StorURLFormTests
    {
        /// <summary>
        /// Makes the database the window opens when no argument names one, $HOME/user.sudb, with
        /// the full edition's two tables and the given rows.
        /// </summary>
        private static string MakeDatabase(string rows)
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Environment.UserName + ".sudb");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            Execute(file, "create table categories (id integer primary key, parent integer, name text, expanded integer);" +
                          "create table urls (id integer primary key, parent integer, name text, url text, default_browser text);" + rows);
            return file;
        }

        private static void Execute(string file, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data source=" + file + "; Version=3"))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)typeof(StorURLForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void OpensTheDatabaseAsANestedSortedTree()
        {
            MakeDatabase("insert into categories values (1, 0, 'Work', 1), (2, 0, 'Fun', 0), (3, 1, 'Docs', 0);" +
                         "insert into urls values (1, 1, 'Zeta', 'http://zeta.test/', null), (2, 1, 'Alpha', 'http://alpha.test/', null), (3, 3, 'Manual', 'http://manual.test/', null);");

            using (StorURLForm form = new StorURLForm())
            {
                TreeNodeCollection top = Field<TreeView>(form, "tvMain").Nodes;

                Assert.Equal(new[] { "Fun", "Work" }, new[] { top[0].Text, top[1].Text });
                Assert.False(top[0].IsExpanded);
                Assert.True(top[1].IsExpanded);

                TreeNodeCollection work = top[1].Nodes;
                Assert.Equal(3, work.Count);
                Assert.IsType<CategoryTreeNode>(work[0]);
                Assert.Equal("Docs", work[0].Text);
                Assert.False(work[0].IsExpanded);
                Assert.Equal("Manual", work[0].Nodes[0].Text);
                Assert.Equal(new[] { "Alpha", "Zeta" }, new[] { work[1].Text, work[2].Text });
                URLTreeNode alpha = Assert.IsType<URLTreeNode>(work[1]);
                Assert.Equal(2, alpha.ID);
                Assert.Equal("http://alpha.test/", alpha.URL);
            }
        }
    }
}

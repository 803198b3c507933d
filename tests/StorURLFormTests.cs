using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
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

        /// <summary>
        /// Runs one of the window's private event handlers as its control would.
        /// </summary>
        private static void Raise(Form form, string handler, EventArgs e)
        {
            typeof(StorURLForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        private static object Scalar(string file, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data source=" + file + "; Version=3"))
            {
                conn.Open();
                return new SQLiteCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// Drops text on the selected node: the drop point lies off the tree, so the window falls
        /// back to the selection.
        /// </summary>
        private static void Drop(Form form, TreeNode target, string text)
        {
            Field<TreeView>(form, "tvMain").SelectedNode = target;
            Raise(form, "tvMain_DragDrop", new DragEventArgs(new DataObject(text), 0, -10000, -10000, DragDropEffects.All, DragDropEffects.Move));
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

        [Fact]
        public void ShowsTopLevelBookmarksAndTakesDropsBesideThem()
        {
            string file = MakeDatabase("insert into categories values (1, 0, 'Work', 0);" +
                                       "insert into urls values (1, 0, 'Top', 'http://top.test/', null);");

            using (StorURLForm form = new StorURLForm())
            {
                TreeNodeCollection top = Field<TreeView>(form, "tvMain").Nodes;
                Assert.Equal(2, top.Count);
                Assert.IsType<URLTreeNode>(top[1]);
                Assert.Equal("Top", top[1].Text);

                // Nothing listens on port 1: the page can't load and the URL is the name.
                Drop(form, top[1], "http://127.0.0.1:1/new");

                Assert.Equal(3, top.Count);
                Assert.Equal("http://127.0.0.1:1/new", top[2].Text);
                Assert.Equal(0L, Scalar(file, "select parent from urls where url = 'http://127.0.0.1:1/new'"));
            }
        }

        [Fact]
        public void ListsPerUserBrowsersWithoutAMachineWideList()
        {
            MakeDatabase("");
            string browser = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "browser.sh"));
            File.WriteAllText(browser, "#!/bin/sh\n");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Clients\StartMenuInternet\TestBrowser"))
            {
                key.SetValue(null, "Test Browser");
                key.CreateSubKey(@"shell\open\command").SetValue(null, browser);
            }

            try
            {
                using (StorURLForm form = new StorURLForm())
                {
                    BrowserButton button = Assert.IsType<BrowserButton>(Assert.Single(Field<ToolStrip>(form, "tsBrowsers").Items));
                    Assert.Equal("Test Browser", button.Text);
                    Assert.Equal(browser, button.Path);
                    BrowserMenuItem item = Assert.IsType<BrowserMenuItem>(Assert.Single(Field<ToolStripMenuItem>(form, "launchInToolStripMenuItem").DropDownItems));
                    Assert.Equal(browser, item.Path);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Clients\StartMenuInternet\TestBrowser");
            }
        }

        [Fact]
        public void TakesTheTrayIconDownAsTheWindowCloses()
        {
            MakeDatabase("");

            using (StorURLForm form = new StorURLForm())
            {
                bool disposed = false;
                Field<NotifyIcon>(form, "StorURLTrayIcon").Disposed += delegate { disposed = true; };

                Raise(form, "StorURLForm_FormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));

                Assert.True(disposed);
            }
        }

        [Fact]
        public void RestoresTheSizeTheWindowClosedWith()
        {
            MakeDatabase("");
            File.Delete(Path.Combine(Application.StartupPath, "settings.xml"));
            Size closed;

            using (StorURLForm form = new StorURLForm())
            {
                form.Show();
                form.Size = new Size(320, 480);
                closed = form.Size;
                form.Close();
            }

            using (StorURLForm form = new StorURLForm())
            {
                form.Show();
                Assert.Equal(closed, form.Size);
            }
        }
    }
}

/*
 * Each test writes a fresh SQLite database under HOME, builds a StorURLForm on it, and then drives
 * the window through its private fields and event handlers using reflection (Field and Raise).
 * Each test then checks both the tree and the rows in the file. The tests read the tree straight
 * after construction, so MakeDatabase has to run before the form is created. The database,
 * settings.xml, browser.sh and browser.log live in shared places, so every test starts by removing
 * what an earlier test left behind. Work that the window finishes later, on other threads or in
 * launched processes, is polled for with WaitFor.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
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
        /// Every file the tests make lives in this folder: the database, browser.sh and
        /// browser.log.
        /// </summary>
        private static readonly string Home = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

        /// <summary>
        /// Makes the database the window opens when no argument names one, $HOME/user.sudb, with
        /// the full edition's two tables and the given rows.
        /// </summary>
        private static string MakeDatabase(string rows)
        {
            // The name is the user name plus ".sudb", so for a user "alice" the file is
            // alice.sudb.
            string file = Path.Combine(Home, Environment.UserName + ".sudb");
            // File.Delete throws when the folder is missing but not when only the file is missing,
            // so the folder is made first and the delete then clears any earlier test's file.
            Directory.CreateDirectory(Home);
            File.Delete(file);
            // The rows are appended to the same batch, so an empty string gives two empty tables.
            // These tables lack the full edition's not-null constraints and defaults.
            Scalar(file, "create table categories (id integer primary key, parent integer, name text, expanded integer);" +
                         "create table urls (id integer primary key, parent integer, name text, url text, default_browser text);" + rows);
            return file;
        }

        /// <summary>
        /// Opens a new connection for each call, so each check sees only what the window has
        /// already committed. It returns the first column of the first row, and SQLite integers
        /// come back as long, which is why the tests compare with 5L and 0L.
        /// </summary>
        private static object Scalar(string file, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data source=" + file + "; Version=3"))
            {
                conn.Open();
                return new SQLiteCommand(sql, conn).ExecuteScalar();
            }
        }

        private static T Field<T>(Form form, string name)
        {
            // GetField returns null for a name that does not exist, so renaming a field on the
            // window makes this throw a NullReferenceException rather than fail an assertion.
            return (T)typeof(StorURLForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Runs one of the window's private event handlers as its control would.
        /// </summary>
        private static void Raise(Form form, string handler, EventArgs e)
        {
            // The form itself is passed as the sender, and the handler runs synchronously on the
            // test's thread.
            typeof(StorURLForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        /// <summary>
        /// Drops text on a node: the drop point lies off the tree, so the window falls back to
        /// the selected node.
        /// </summary>
        private static void Drop(Form form, TreeNode target, string text)
        {
            // The selection is set first because the window falls back to it when the drop point
            // is off the tree.
            Field<TreeView>(form, "tvMain").SelectedNode = target;
            // Key state 0, drop point (-10000, -10000), every effect allowed and Move as the
            // current effect.
            Raise(form, "tvMain_DragDrop", new DragEventArgs(new DataObject(text), 0, -10000, -10000, DragDropEffects.All, DragDropEffects.Move));
        }

        private static void WaitFor(Func<bool> done)
        {
            // Polls up to 100 times, 50 ms apart, for about five seconds in all. DoEvents lets
            // messages queued for the form's UI thread run between checks.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // On timeout the condition is still false, so this assertion fails the test.
            Assert.True(done());
        }

        /// <summary>
        /// A browser that writes how many arguments it got, and the first, to browser.log.
        /// </summary>
        private static string MakeBrowser()
        {
            string browser = Path.Combine(Home, "browser.sh");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$#:$1\" > \"" + Path.Combine(Home, "browser.log") + "\"\n");
            // The script is made executable before anything starts it, and the test waits for
            // chmod to finish.
            Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
            return browser;
        }

        /// <summary>
        /// What the browser got when the action ran it.
        /// </summary>
        private static string BrowserRun(Action action)
        {
            string log = Path.Combine(Home, "browser.log");
            // Removing the old log keeps the wait below from passing on the output of an earlier
            // launch.
            File.Delete(log);
            action();
            // The file can exist before echo has finished writing it, so the wait also requires
            // the closing newline.
            WaitFor(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"));
            return File.ReadAllText(log).Trim();
        }

        [Fact]
        public void OpensTheDatabaseAsANestedSortedTree()
        {
            // Work is stored expanded and Fun collapsed, and Docs sits inside Work. Zeta has a
            // lower id than Alpha, so the expected order shows a sort by name, not by id.
            MakeDatabase("insert into categories values (1, 0, 'Work', 1), (2, 0, 'Fun', 0), (3, 1, 'Docs', 0);" +
                         "insert into urls values (1, 1, 'Zeta', 'http://zeta.test/', null), (2, 1, 'Alpha', 'http://alpha.test/', null), (3, 3, 'Manual', 'http://manual.test/', null), (4, 0, 'Top', 'http://top.test/', null);");

            using (StorURLForm form = new StorURLForm())
            {
                TreeNodeCollection top = Field<TreeView>(form, "tvMain").Nodes;

                // Categories come before top-level bookmarks, and Fun comes before Work.
                Assert.Equal(new[] { "Fun", "Work", "Top" }, new[] { top[0].Text, top[1].Text, top[2].Text });
                Assert.IsType<URLTreeNode>(top[2]);
                Assert.False(top[0].IsExpanded);
                // The expanded column sets IsExpanded when the tree loads.
                Assert.True(top[1].IsExpanded);

                TreeNodeCollection work = top[1].Nodes;
                // Work holds three nodes: the Docs category first, then its two bookmarks.
                Assert.Equal(3, work.Count);
                Assert.IsType<CategoryTreeNode>(work[0]);
                Assert.Equal("Docs", work[0].Text);
                Assert.False(work[0].IsExpanded);
                Assert.Equal("Manual", work[0].Nodes[0].Text);
                Assert.Equal(new[] { "Alpha", "Zeta" }, new[] { work[1].Text, work[2].Text });
                URLTreeNode alpha = Assert.IsType<URLTreeNode>(work[1]);
                // The node's ID is the row's urls.id, not its position in the tree.
                Assert.Equal(2, alpha.ID);
                Assert.Equal("http://alpha.test/", alpha.URL);
            }
        }

        [Fact]
        public void ClosesAtOnceWhenTheDatabaseIsMissing()
        {
            // Making and then deleting the database leaves HOME in place with no database file in
            // it.
            File.Delete(MakeDatabase(""));

            // A Windows Forms timer ticks on the UI thread, and it still ticks while a modal
            // message box pumps messages.
            using (System.Windows.Forms.Timer confirm = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Answers the warning with OK.
                confirm.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Setting DialogResult on the modal warning closes it with OK.
                        open.DialogResult = DialogResult.OK;
                    }
                };
                confirm.Start();
                using (StorURLForm form = new StorURLForm())
                {
                    // The timer is stopped once construction returns, so it cannot answer dialogs
                    // opened later.
                    confirm.Stop();
                    form.Show();

                    // The test expects the window to be disposed by the time Show returns.
                    Assert.True(form.IsDisposed);
                }
            }
        }

        [Fact]
        public void RestoresTheSizeTheWindowClosedWith()
        {
            MakeDatabase("");
            // With no settings.xml beside the executable, only what the first window saves on
            // closing can give the second one its size.
            File.Delete(Path.Combine(Application.StartupPath, "settings.xml"));
            Size closed;

            using (StorURLForm form = new StorURLForm())
            {
                form.Show();
                form.Size = new Size(320, 480);
                // The test compares against the size the form actually took, which need not be the
                // one requested.
                closed = form.Size;
                form.Close();
            }

            using (StorURLForm form = new StorURLForm())
            {
                form.Show();
                Assert.Equal(closed, form.Size);
            }
        }

        [Fact]
        public void ListsPerUserBrowsersAndLaunchesThem()
        {
            // The double quotes in the URL must reach the browser as %22, inside a single
            // argument.
            MakeDatabase("insert into urls values (1, 0, 'Quoted', 'http://quoted.test/?q=\"a\"', null);");
            string browser = MakeBrowser();
            // A per-user browser entry: the key's default value is its display name, and
            // shell\open\command holds its executable.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Clients\StartMenuInternet\TestBrowser"))
            {
                key.SetValue(null, "Test Browser");
                key.CreateSubKey(@"shell\open\command").SetValue(null, browser);
            }

            try
            {
                using (StorURLForm form = new StorURLForm())
                {
                    TreeView tree = Field<TreeView>(form, "tvMain");
                    // Assert.Single means this test passes only when this entry is the one browser
                    // the window finds.
                    BrowserButton button = Assert.IsType<BrowserButton>(Assert.Single(Field<ToolStrip>(form, "tsBrowsers").Items));
                    Assert.Equal("Test Browser", button.Text);
                    BrowserMenuItem item = Assert.IsType<BrowserMenuItem>(Assert.Single(Field<ToolStripMenuItem>(form, "launchInToolStripMenuItem").DropDownItems));
                    Assert.Equal("Test Browser", item.Text);

                    tree.SelectedNode = tree.Nodes[0];
                    Assert.Equal("1:http://quoted.test/?q=%22a%22", BrowserRun(button.PerformClick));
                    Assert.Equal("1:http://quoted.test/?q=%22a%22", BrowserRun(item.PerformClick));

                    tree.SelectedNode = null;
                    // With nothing selected, the browser is started with no arguments.
                    Assert.Equal("0:", BrowserRun(button.PerformClick));
                    Assert.Equal("0:", BrowserRun(item.PerformClick));
                }
            }
            finally
            {
                // The key is removed even when the test fails, so later windows do not list this
                // browser.
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Clients\StartMenuInternet\TestBrowser");
            }
        }

        [Fact]
        public void OpensABookmarkInItsOwnBrowser()
        {
            string browser = MakeBrowser();
            // The script's path goes in default_browser, which makes it this bookmark's own
            // browser.
            MakeDatabase("insert into urls values (1, 0, 'Own', 'http://own.test/', '" + browser + "');");

            using (StorURLForm form = new StorURLForm())
            {
                TreeView tree = Field<TreeView>(form, "tvMain");
                tree.SelectedNode = tree.Nodes[0];

                // A left-button double-click with a click count of 2 at (0, 0).
                Assert.Equal("1:http://own.test/", BrowserRun(() => Raise(form, "tvMain_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
            }
        }

        [Fact]
        public void AddsADroppedURLWithItsPageTitle()
        {
            string file = MakeDatabase("insert into categories values (5, 0, 'Work', 1);" +
                                       "insert into urls values (1, 5, 'Inside', 'http://inside.test/', null), (2, 0, 'Top', 'http://top.test/', null);");
            // Port 0 lets the system choose a free port. The listener is stopped so that
            // HttpListener can bind the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();

            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(site);
                server.Start();
                new Thread(() =>
                {
                    while (server.IsListening)
                    {
                        try
                        {
                            HttpListenerContext context = server.GetContext();
                            // Only /titled has a title, padded with spaces. The expected bookmark
                            // name "Titled Page" shows that the window trims it.
                            string title = context.Request.Url.AbsolutePath == "/titled" ? "<title> Titled Page </title>" : "";
                            byte[] page = Encoding.UTF8.GetBytes("<html><head>" + title + "</head><body>page</body></html>");
                            context.Response.ContentType = "text/html";
                            context.Response.OutputStream.Write(page, 0, page.Length);
                            context.Response.Close();
                        }
                        catch (Exception)
                        {
                            // GetContext throws once the listener is stopped at the end of the
                            // using block, and that ends this thread.
                            return;
                        }
                    }
                }) { IsBackground = true }.Start();

                using (StorURLForm form = new StorURLForm())
                {
                    TreeNodeCollection top = Field<TreeView>(form, "tvMain").Nodes;
                    TreeNode work = top[0];

                    Drop(form, work, site + "titled");
                    // The new bookmark follows Inside inside Work.
                    URLTreeNode added = Assert.IsType<URLTreeNode>(work.Nodes[1]);
                    Assert.Equal("Titled Page", added.Text);
                    Assert.Equal(5L, Scalar(file, "select parent from urls where name = 'Titled Page' and url = '" + site + "titled'"));
                    // The node gets the id that the database assigned to the inserted row.
                    Assert.Equal(added.ID, Scalar(file, "select id from urls where name = 'Titled Page'"));

                    // A bookmark takes the drop into its own category.
                    Drop(form, work.Nodes[0], site + "untitled");
                    // A page with no title is named by its URL.
                    Assert.Equal(site + "untitled", work.Nodes[2].Text);
                    Assert.Equal(5L, Scalar(file, "select parent from urls where name = '" + site + "untitled'"));

                    // Beside a top-level bookmark it is a top-level one.
                    Drop(form, top[1], site + "titled");
                    Assert.Equal("Titled Page", top[2].Text);
                    // Parent 0 stores the bookmark at the top level.
                    Assert.Equal(0L, Scalar(file, "select parent from urls where id = " + ((URLTreeNode)top[2]).ID));
                }
            }
        }

        [Fact]
        public void RenamesBookmarksOnly()
        {
            string file = MakeDatabase("insert into categories values (1, 0, 'Work', 1);" +
                                       "insert into urls values (1, 1, 'Old', 'http://old.test/', null);");

            using (StorURLForm form = new StorURLForm())
            {
                form.Show();
                TreeView tree = Field<TreeView>(form, "tvMain");
                TreeNode work = tree.Nodes[0];
                TreeNode bookmark = work.Nodes[0];

                tree.SelectedNode = work;
                Raise(form, "renameBookmarkToolStripMenuItem_Click", EventArgs.Empty);
                // Rename starts no edit on a category.
                Assert.False(work.IsEditing);

                tree.SelectedNode = bookmark;
                Raise(form, "renameBookmarkToolStripMenuItem_Click", EventArgs.Empty);
                Assert.True(bookmark.IsEditing);
                // An edit that is cancelled, or changes nothing, ends without a label.
                bookmark.EndEdit(false);
                Assert.Equal("Old", Scalar(file, "select name from urls where id = 1"));

                Raise(form, "renameBookmarkToolStripMenuItem_Click", EventArgs.Empty);
                // During an edit, the label editor is the tree's only TextBox child.
                // EndEdit(false) then commits its text.
                tree.Controls.OfType<TextBox>().Single().Text = "New";
                bookmark.EndEdit(false);
                Assert.Equal("New", Scalar(file, "select name from urls where id = 1"));
                Assert.Equal("New", bookmark.Text);
            }
        }

        [Fact]
        public void DeletesAConfirmedBookmark()
        {
            string file = MakeDatabase("insert into urls values (1, 0, 'Gone', 'http://gone.test/', null), (2, 0, 'Kept', 'http://kept.test/', null);");

            using (StorURLForm form = new StorURLForm())
            using (System.Windows.Forms.Timer confirm = new System.Windows.Forms.Timer { Interval = 200 })
            {
                TreeView tree = Field<TreeView>(form, "tvMain");
                tree.SelectedNode = tree.Nodes[0];

                // Answers the confirmation with Yes.
                confirm.Tick += delegate
                {
                    // The main form is left out, so only the confirmation box is answered Yes.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != form).ToArray())
                    {
                        open.DialogResult = DialogResult.Yes;
                    }
                };
                confirm.Start();
                Raise(form, "deleteBookmarkToolStripMenuItem_Click", EventArgs.Empty);

                // The deleted node leaves the tree, and its row leaves the file.
                Assert.Equal("Kept", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);
                Assert.Equal(0L, Scalar(file, "select count(*) from urls where id = 1"));
            }
        }

        [Fact]
        public void StoresTheExpandedStateOfCategories()
        {
            // Docs gives Work a child node, so Work can actually expand.
            string file = MakeDatabase("insert into categories values (1, 0, 'Work', 0), (2, 1, 'Docs', 0);");

            using (StorURLForm form = new StorURLForm())
            {
                TreeNode work = Field<TreeView>(form, "tvMain").Nodes[0];

                work.Expand();
                // The new state reaches the file later than Expand returns, so the test polls the
                // file for it.
                WaitFor(() => 1L.Equals(Scalar(file, "select expanded from categories where id = 1")));
                work.Collapse();
                WaitFor(() => 0L.Equals(Scalar(file, "select expanded from categories where id = 1")));
            }
        }

        [Fact]
        public void StoresEachOfQuickExpandsAndAnEditBesideThem()
        {
            // A recursive query makes categories C1 to C20 with ids 1 to 20. Each gets one
            // bookmark whose id is its category's id plus 1, so ids 2 to 21. Bookmark id 1, 'Old',
            // sits at the top level.
            string file = MakeDatabase("with n(i) as (select 1 union all select i + 1 from n where i < 20) insert into categories select i, 0, 'C' || i, 0 from n;" +
                                       "insert into urls select id + 1, id, 'In', 'http://in.test/', null from categories;" +
                                       "insert into urls values (1, 0, 'Old', 'http://old.test/', null);");

            using (StorURLForm form = new StorURLForm())
            {
                TreeView tree = Field<TreeView>(form, "tvMain");

                // Each expand starts a worker on the one connection; the rename runs beside them.
                foreach (TreeNode category in tree.Nodes.OfType<CategoryTreeNode>())
                {
                    category.Expand();
                }
                // With the 20 categories first, node 20 is the top-level Old bookmark. It is
                // renamed while the expand workers are still running.
                Raise(form, "tvMain_AfterLabelEdit", new NodeLabelEditEventArgs(tree.Nodes[20], "New"));

                // The test passes only when all 20 expands are stored and the rename has also
                // landed.
                WaitFor(() => 20L.Equals(Scalar(file, "select count(*) from categories where expanded = 1")));
                Assert.Equal("New", Scalar(file, "select name from urls where id = 1"));
            }
        }

        [Fact]
        public void TakesTheTrayIconDownAsTheWindowCloses()
        {
            MakeDatabase("");

            using (StorURLForm form = new StorURLForm())
            {
                bool disposed = false;
                // NotifyIcon is a Component, so its Disposed event shows whether the close handler
                // disposed the icon.
                Field<NotifyIcon>(form, "StorURLTrayIcon").Disposed += delegate { disposed = true; };

                // A user close that has not been cancelled.
                Raise(form, "StorURLForm_FormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));

                Assert.True(disposed);
            }
        }
    }
}

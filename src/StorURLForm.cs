/*
 * Loads a bookmark tree of categories and URLs from a SQLite database into a TreeView, opens
 * bookmarks in detected browsers, and writes drops, renames, deletes and expand or collapse state
 * back to the database. The constructor runs InitializeComponent and then Startup, which loads
 * settings and browser buttons, reads command-line options for the database path, docking and
 * topmost, opens one shared connection and fills the tree recursively. Later writes lock that
 * connection, because expand and collapse writes run on BackgroundWorker threads. The initial_load
 * flag keeps the Expand calls made while filling the tree from writing back. On closing, the
 * window bounds are saved to settings.xml beside the executable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using tip2tail.WinFormAppBarLib;
using HtmlAgilityPack;

namespace StorURLMini
{
    public partial class StorURLForm : Form
    {
        /// <summary>
        /// Deserialized from settingsFile by LoadSettings. SaveSettings writes the window bounds
        /// into it, and the Settings menu writes the path of the full edition.
        /// </summary>
        private AppSettings settings;
        private String settingsFile;

        /// <summary>
        /// True only after a dock= argument naming left, right, top or bottom; otherwise Startup
        /// turns the form into a normal sizable window.
        /// </summary>
        private bool docked;
        /// <summary>
        /// Defaults to the user name plus ".sudb" in the Personal folder; a database= argument
        /// replaces it.
        /// </summary>
        private string database_file;
        /// <summary>
        /// One connection shared by the UI thread and the background workers. It stays null when
        /// the database file is missing, and StorURLForm_Load checks for that to close the form.
        /// </summary>
        private SQLiteConnection conn;
        /// <summary>
        /// Holds only the most recent worker; each expand or collapse creates a new one.
        /// </summary>
        private BackgroundWorker expcon;
        /// <summary>
        /// Stays true while Startup fills the tree, so that tn.Expand in GetCategories does not
        /// write the same expanded flag straight back.
        /// </summary>
        private bool initial_load = true;

        public StorURLForm()
        {
            // Must run first, because Startup adds items to tsBrowsers and the Launch In menu and
            // hides panHeader, all of which this call creates.
            InitializeComponent();
            Startup();
        }

        private void Startup()
        {
            // The saved bounds are applied first; the argument loop below then applies docking and
            // topmost on top of them.
            LoadSettings();
            LoadBrowsers();
            // For example, a user named jdoe gets jdoe.sudb in the Personal folder.
            database_file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Environment.UserName + ".sudb");

            // The first element is the executable path; it matches no option and is ignored. When
            // an option is repeated, the last one wins.
            foreach (String arg in Environment.GetCommandLineArgs())
            {
                // Prefix matching is case-sensitive, so "Database=x" is ignored. The value is used
                // verbatim: database=D:\b.sudb gives D:\b.sudb.
                if (arg.StartsWith("database="))
                {
                    database_file = arg.Substring("database=".Length);
                }
                else if (arg.StartsWith("dock="))
                {
                    // Set before the edge is checked; the default branch of the switch clears it
                    // again.
                    docked = true;
                    this.ShowInTaskbar = false;
                    string dockEdge = arg.Substring("dock=".Length);

                    // Set before any SetAppBar call. FormClosing tests this value to decide
                    // whether to unregister the app bar, so it is set even when the edge proves
                    // invalid. Reading Handle creates the window handle here, inside the
                    // constructor.
                    AppBarHelper.AppBarMessage = "StorURLMiniMainWindow";
                    AppBarHelper.PreventShowDesktop(this.Handle);

                    // ToLower makes the edge case-insensitive, so dock=LEFT works. An unknown edge
                    // such as dock=middle calls SetAppBar with None and leaves the form undocked.
                    switch (dockEdge.ToLower())
                    {
                        case "left":
                            AppBarHelper.SetAppBar(this, AppBarEdge.Left);
                            break;
                        case "right":
                            AppBarHelper.SetAppBar(this, AppBarEdge.Right);
                            break;
                        case "top":
                            AppBarHelper.SetAppBar(this, AppBarEdge.Top);
                            break;
                        case "bottom":
                            AppBarHelper.SetAppBar(this, AppBarEdge.Bottom);
                            break;
                        default:
                            AppBarHelper.SetAppBar(this, AppBarEdge.None);
                            docked = false;
                            break;
                    }
                }
                else if (arg == "topmost")
                {
                    // Must match exactly and is case-sensitive.
                    this.TopMost = true;
                }
            }

            // Without a valid dock edge, the borderless look is dropped: a sizable border returns,
            // the custom header with its exit button is hidden, and the taskbar entry comes back.
            // The tray menu still offers Exit.
            if (!docked)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                panHeader.Visible = false;
                this.ShowInTaskbar = true;
            }

            if (!File.Exists(database_file))
            {
                MessageBox.Show("A StorURL database was not found at " + database_file + ". Please create a database with the full version of StorURL first.", "No database found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Application.Exit does not stop the constructor, so the return keeps the code
                // from opening a missing file. Nor does it stop Application.Run from showing the
                // form afterwards; StorURLForm_Load closes a form that has no connection.
                Application.Exit();
                return;
            }

            if (conn == null)
            {
                // Gives a string such as "Data source=D:\b.sudb; Version=3"; the path is inserted
                // without quoting.
                conn = new SQLiteConnection("Data source=" + database_file + "; Version=3");
            }

            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // Runs while initial_load is still true. Clearing the flag afterwards lets expand and
            // collapse by the user persist.
            ReadDatabase();
            initial_load = false;
        }

        private void LoadSettings()
        {
            // settings.xml is kept beside the executable, not in a per-user folder.
            settingsFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "settings.xml");
            // A missing file is first written from a default AppSettings, so the read below has a
            // file. SaveSettings replaces the default bounds with the form's current ones, the
            // designer's 200 by 438 client size at this point.
            if (!File.Exists(settingsFile))
            {
                settings = new AppSettings();
                SaveSettings();
            }

            // The object read from the file replaces any default created above.
            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));

            using (StreamReader reader = new StreamReader(settingsFile))
            {
                settings = (AppSettings)serializer.Deserialize(reader);
                reader.Close();
            }

            // Width and Height hold the client size that SaveSettings stores, so they are restored
            // as the client size.
            this.Left = settings.Left;
            this.Top = settings.Top;
            this.ClientSize = new Size(settings.Width, settings.Height);
        }

        private void SaveSettings()
        {
            settings.Left = this.Left;
            settings.Top = this.Top;
            // The client area, not the outer window size, is stored; LoadSettings restores it as
            // ClientSize, so borders are not counted twice.
            settings.Width = this.ClientRectangle.Width;
            settings.Height = this.ClientRectangle.Height;

            XmlSerializer serializer = new XmlSerializer(settings.GetType());

            // StreamWriter overwrites the whole file on each save.
            using (TextWriter writer = new StreamWriter(settingsFile))
            {
                serializer.Serialize(writer, settings);
                writer.Close();
            }
        }

        /// <summary>
        /// Each entry in the list, name to executable path, becomes both a toolbar button and an
        /// item under Launch In. Both keep the path for their click handlers, and the order follows
        /// the dictionary's enumeration.
        /// </summary>
        private void LoadBrowsers()
        {
            Dictionary<String, String> browserList = SystemWebBrowsers.GetList();

            foreach (var pair in browserList)
            {
                BrowserButton bb = new BrowserButton();
                bb.Text = pair.Key;
                bb.Path = pair.Value;
                bb.Click += BrowserButton_Click;

                tsBrowsers.Items.Add(bb);

                BrowserMenuItem bmi = new BrowserMenuItem();
                bmi.Text = pair.Key;
                bmi.Path = pair.Value;
                bmi.Click += BrowserMenu_Click;

                launchInToolStripMenuItem.DropDownItems.Add(bmi);
            }
        }

        /// <summary>
        /// With a bookmark selected, its URL opens in the chosen browser. With a category or
        /// nothing selected, the browser starts with no URL.
        /// </summary>
        private void BrowserMenu_Click(object sender, EventArgs e)
        {
            BrowserMenuItem bmi = sender as BrowserMenuItem;

            if (tvMain.SelectedNode is URLTreeNode)
            {
                LaunchBrowser((tvMain.SelectedNode as URLTreeNode).URL, bmi.Path);
            }
            else
            {
                Process.Start(bmi.Path);
            }
        }

        /// <summary>
        /// Toolbar counterpart of BrowserMenu_Click, with the same choice between opening the
        /// selected bookmark and starting the bare browser.
        /// </summary>
        private void BrowserButton_Click(object sender, EventArgs e)
        {
            BrowserButton bb = sender as BrowserButton;

            if (tvMain.SelectedNode is URLTreeNode)
            {
                LaunchBrowser((tvMain.SelectedNode as URLTreeNode).URL,bb.Path);
            }
            else
            {
                Process.Start(bb.Path);
            }
        }

        /// <summary>
        /// Parent id 0 is the root level. Categories load before root bookmarks, so at the top all
        /// categories come before bookmarks, each group sorted by name.
        /// </summary>
        private void ReadDatabase()
        {
            GetCategories(0,null);
            GetURLs(0, null);
        }

        /// <summary>
        /// Depth-first fill: for each category row, the node is added, then its subcategories load
        /// recursively, then its bookmarks, and last it is expanded if flagged. Expanding only
        /// after the children are added gives Expand nodes to show. Each level opens a new reader
        /// while its parent's reader is still open on the same connection.
        /// </summary>
        private void GetCategories(int parent, TreeNode parentNode)
        {
            SQLiteCommand sql_get_categories = new SQLiteCommand("select * from categories where parent=:parent order by name asc",this.conn);
            sql_get_categories.Parameters.Add(new SQLiteParameter(":parent", parent));
            using (SQLiteDataReader dr = sql_get_categories.ExecuteReader())
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        CategoryTreeNode tn = new CategoryTreeNode();
                        tn.Text = dr["name"].ToString();
                        int id;
                        Int32.TryParse(dr["id"].ToString(), out id);
                        tn.ID = id;
                        if (parentNode != null)
                        {
                            parentNode.Nodes.Add(tn);
                        }
                        else
                        {
                            this.tvMain.Nodes.Add(tn);
                        }
                        GetCategories(id, tn);
                        GetURLs(id, tn);
                        // The flag is compared as text, so only "1" expands; any other value
                        // leaves the node collapsed.
                        if (dr["expanded"].ToString() == "1")
                        {
                            tn.Expand();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Loads the bookmarks of one category, or of the root when parent is 0. Unlike
        /// GetCategories, the id goes through int.Parse, which throws on a non-numeric value.
        /// </summary>
        private void GetURLs(int parent, TreeNode parentNode)
        {
            SQLiteCommand sql_get_urls = new SQLiteCommand("select * from urls where parent=:parent order by name asc", this.conn);
            sql_get_urls.Parameters.Add(new SQLiteParameter(":parent", parent));
            using (SQLiteDataReader dr = sql_get_urls.ExecuteReader())
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        URLTreeNode url = new URLTreeNode();
                        url.Text = dr["name"].ToString();
                        url.URL = dr["url"].ToString();
                        url.ID = int.Parse(dr["id"].ToString());
                        // A per-bookmark browser path; LaunchBrowser(URLTreeNode) uses it only
                        // when it is non-empty and the file exists.
                        url.BrowserPath = dr["default_browser"].ToString();
                        // Only bookmark nodes get the context menu, so right-clicking a category
                        // shows no Launch, Rename or Delete.
                        url.ContextMenuStrip = rcMenu;

                        if (parentNode != null)
                        {
                            parentNode.Nodes.Add(url);
                        }
                        else
                        {
                            this.tvMain.Nodes.Add(url);
                        }
                    }
                }
            }
        }

        private void tvMain_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Guards an empty tree. Double-clicking a category does nothing here beyond the
            // TreeView's own toggle.
            if (tvMain.Nodes.Count == 0)
            {
                return;
            }
            if (tvMain.SelectedNode is URLTreeNode)
            {
                LaunchBrowser(tvMain.SelectedNode as URLTreeNode);
            }
        }

        /// <summary>
        /// Uses the bookmark's own browser when its path is set and exists, and otherwise hands the
        /// URL to the shell.
        /// </summary>
        private void LaunchBrowser(URLTreeNode node)
        {
            if (node.BrowserPath != String.Empty && File.Exists(node.BrowserPath))
            {
                LaunchBrowser(node.URL, node.BrowserPath);
            }
            else
            {
                LaunchBrowser(node.URL);
            }
        }

        private void LaunchBrowser(String url)
        {
            // Relies on the shell to open the URL with the system's default handler.
            Process.Start(url);
        }

        private void LaunchBrowser(String url, String browser)
        {
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = browser;
            // Wraps the URL in quotes so that spaces and ampersands stay one argument, and escapes
            // inner quotes: a"b is passed as "a%22b".
            p.Arguments = "\"" + url.Replace("\"", "%22") + "\"";

            Process.Start(p);
        }

        private void StorURLForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The app bar is unregistered only when a dock= argument set AppBarMessage, even one
            // with an invalid edge.
            if (AppBarHelper.AppBarMessage != null && AppBarHelper.AppBarMessage != String.Empty)
            {
                AppBarHelper.SetAppBar(this, AppBarEdge.None);
            }

            // The tray icon is taken down with the window; left to its finalizer after the message
            // loop, it outlives the window.
            StorURLTrayIcon.Dispose();
            // A minimized window's bounds lie off screen, so it is restored before they are saved.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            // Runs after the restore above, so normal on-screen bounds are stored.
            SaveSettings();
        }

        /// <summary>
        /// Shared by the header's exit button and the tray menu's Exit. Application.Exit raises
        /// FormClosing, so the settings are still saved.
        /// </summary>
        private void bExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Only plain string drags get an effect. Other data leaves the effect at None, so no drop
        /// follows.
        /// </summary>
        private void tvMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetFormats().Contains("System.String"))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetFormats().Contains("System.String"))
            {
                string url = e.Data.GetData("System.String").ToString();

                // Any string starting with "http", plain or secure, counts as a URL; anything else
                // is rejected below.
                if (url.StartsWith("http"))
                {
                    HtmlWeb web = new HtmlWeb();
                    web.BrowserTimeout = TimeSpan.Zero;
                    string urlName = url;

                    this.Cursor = Cursors.WaitCursor;
                    lStatus.Text = "Attempting to load website title from " + url + ".";
                    lStatus.Visible = true;
                    lStatus.Refresh();
                    // DoEvents lets the status label and wait cursor paint before the synchronous
                    // page load blocks the UI thread.
                    Application.DoEvents();
                    try {
                        // Reads the text of the page's head/title. A page without one makes
                        // SelectSingleNode return null, the exception lands in the catch, and
                        // urlName keeps the URL. A blank title falls back to the URL too, and "
                        // Example \n" becomes "Example".
                        urlName = web.Load(url).DocumentNode.SelectSingleNode("//head/title").InnerText.Trim();
                        if (urlName == String.Empty)
                        {
                            urlName = url;
                        }
                        lStatus.Visible = false;

                    } catch (Exception)
                    {
                        // On failure the status label stays visible and shows this message.
                        lStatus.Text = "Unable to load website title from " + url + ". Using URL as title.";
                    }

                    // The drag event gives screen coordinates, converted here to tree coordinates
                    // to find the node under the drop point. A drop on empty space falls back to
                    // the selected node.
                    TreeNode node = tvMain.GetNodeAt(tvMain.PointToClient(new Point(e.X, e.Y)));

                    if (node == null)
                    {
                        node = tvMain.SelectedNode;
                    }

                    URLTreeNode urlTreeNode = new URLTreeNode(urlName,url.Trim());
                    urlTreeNode.ContextMenuStrip = rcMenu;


                    // Placement depends on the target. A category receives the bookmark as a child
                    // and its ID becomes the parent. A root bookmark gets a root sibling with
                    // parent 0. A nested bookmark gets a sibling, and its parent category's ID is
                    // stored.
                    if (node is StorURLTreeNode)
                    {
                        long dbParentID = 0;

                        if (node is CategoryTreeNode)
                        {
                            node.Nodes.Add(urlTreeNode);
                            dbParentID = ((CategoryTreeNode)node).ID;
                        }
                        else if (node is URLTreeNode && node.Parent == null)
                        {
                            tvMain.Nodes.Add(urlTreeNode);
                        }
                        else if (node is URLTreeNode)
                        {
                            node.Parent.Nodes.Add(urlTreeNode);
                            dbParentID = ((CategoryTreeNode)node.Parent).ID;
                        }

                        // LastInsertRowId is read inside the same lock and transaction as the
                        // insert, so no other write on the shared connection comes between them.
                        lock (conn)
                        using (SQLiteTransaction trans = conn.BeginTransaction())
                        {
                            using (SQLiteCommand cmd_add_url = new SQLiteCommand("insert into urls (parent, name, url) values (:parent, :name, :url)", conn))
                            {
                                cmd_add_url.Parameters.Add(new SQLiteParameter(":parent", dbParentID));
                                cmd_add_url.Parameters.Add(new SQLiteParameter(":name", urlTreeNode.Text));
                                cmd_add_url.Parameters.Add(new SQLiteParameter(":url", urlTreeNode.URL));
                                cmd_add_url.ExecuteNonQuery();
                            }

                            urlTreeNode.ID = conn.LastInsertRowId;

                            trans.Commit();
                        }
                    }
                    else
                    {
                        // Reached when no node is under the drop point and none is selected, for
                        // example with an empty tree.
                        System.Console.WriteLine("aaaaaahhhhhhhh! bad stuff happened");
                        MessageBox.Show("The link was not saved. Drop it on a category or a bookmark.", "Bookmark not saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Something other than a URL was dropped. Unable to comprehend!", "Invaild URI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Reached both when the bookmark was saved and when no target was found.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the database row, and removes the node only when a row
        /// was deleted, so the tree and the database stay in step.
        /// </summary>
        private void deleteBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StorURLTreeNode stn = tvMain.SelectedNode as StorURLTreeNode;

            if (MessageBox.Show("Are you sure you want to delete this bookmark? There's no going back!", "Delete bookmark?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (DeleteBookmark(stn.ID))
                {
                    stn.Remove();
                }
                else
                {
                    System.Console.WriteLine("Unable to delete the bookmark at this time. I don't know why though!");
                }
            }
        }

        /// <summary>
        /// Deletes only from the urls table. Returns true when at least one row was removed, and
        /// runs under the connection lock shared with the background workers.
        /// </summary>
        private bool DeleteBookmark(long ID)
        {
            SQLiteCommand sql_delete_url = new SQLiteCommand("delete from urls where id = :id", conn);
            sql_delete_url.Parameters.Add(new SQLiteParameter(":id", ID));

            lock (conn)
            {
                return sql_delete_url.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Runs when Application.Run shows the form. A null connection means Startup returned early
        /// because the database was missing.
        /// </summary>
        private void StorURLForm_Load(object sender, EventArgs e)
        {
            if (conn == null)
            {
                this.Close();
            }
        }

        private void tvMain_MouseDown(object sender, MouseEventArgs e)
        {
            // A TreeView does not select on right-click by itself. Selecting on every mouse down
            // makes the context menu and browser buttons act on the node that was clicked. A click
            // on empty space clears the selection.
            tvMain.SelectedNode = tvMain.GetNodeAt(e.X, e.Y);
        }

        private void StorURLForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set, so F1 reaches it even while the tree has focus.
            if (e.KeyCode == Keys.F1)
            {
                ShowAboutWindow();
            }
        }

        private void ShowAboutWindow()
        {
            AboutStorURL aboutWindow = new AboutStorURL();
            aboutWindow.ShowDialog(this);
        }

        private void tvMain_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Only bookmarks can be renamed; a label edit started on a category is cancelled.
            if (!(e.Node is URLTreeNode))
            {
                e.CancelEdit = true;
            }
        }

        private void tvMain_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node is URLTreeNode)
            {
                // The label is null when the user cancels the edit or leaves the text unchanged,
                // so nothing is written.
                if (e.Label == null)
                {
                    e.CancelEdit = true;
                }
                else
                {
                    lock (conn)
                    using (SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        SQLiteCommand sql_edit_bookmarkname = new SQLiteCommand("update urls set name = :name where id = :id", conn);
                        sql_edit_bookmarkname.Parameters.Add(new SQLiteParameter(":name", e.Label));
                        sql_edit_bookmarkname.Parameters.Add(new SQLiteParameter(":id", (e.Node as StorURLTreeNode).ID));

                        // When no row matches, the edit is cancelled so the node keeps its old
                        // text. The return disposes the transaction without committing it.
                        if (sql_edit_bookmarkname.ExecuteNonQuery() == 0)
                        {
                            e.CancelEdit = true;
                            return;
                        }
                        else
                        {
                            trans.Commit();
                        }
                    }
                }
            }
        }

        private void renameBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the label edit, which passes through BeforeLabelEdit. The menu exists only on
            // bookmark nodes.
            tvMain.SelectedNode.BeginEdit();
        }

        private void tvMain_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Skips the Expand calls made by GetCategories during the initial fill.
            if (initial_load)
            {
                return;
            }
            if (e.Node is CategoryTreeNode)
            {
                expcon = new BackgroundWorker();
                expcon.DoWork += new DoWorkEventHandler(ExpandContract_Worker);
                ExpandArgs args = new ExpandArgs();
                args.ID = (e.Node as StorURLTreeNode).ID;
                // IsExpanded is already true here, so the worker writes expanded=1.
                args.Expanded = e.Node.IsExpanded;
                expcon.RunWorkerAsync(args);
            }
        }

        /// <summary>
        /// Runs off the UI thread on the shared connection; locking the connection keeps its
        /// transaction from overlapping another worker's or the UI thread's.
        /// </summary>
        private void ExpandContract_Worker(object sender, DoWorkEventArgs e)
        {
            // Expanded chooses the update; collapsing category 7, for example, runs the update
            // with expanded=0 for id 7.
            ExpandArgs args = e.Argument as ExpandArgs;

            lock (conn)
            using (SQLiteTransaction trans = conn.BeginTransaction())
            {
                String sql = "";
                if (args.Expanded)
                {
                    sql = "update categories set expanded=1 where id=:id";
                }
                else
                {
                    sql = "update categories set expanded=0 where id=:id";
                }
                SQLiteCommand sql_set_expanded = new SQLiteCommand(sql, conn);
                sql_set_expanded.Parameters.Add(new SQLiteParameter(":id", args.ID));
                sql_set_expanded.ExecuteNonQuery();
                trans.Commit();
            }
        }

        private void tvMain_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Mirrors tvMain_AfterExpand. IsExpanded is false here, so the worker writes
            // expanded=0.
            if (initial_load)
            {
                return;
            }
            if (e.Node is CategoryTreeNode)
            {
                expcon = new BackgroundWorker();
                expcon.DoWork += new DoWorkEventHandler(ExpandContract_Worker);
                ExpandArgs args = new ExpandArgs();
                args.ID = (e.Node as StorURLTreeNode).ID;
                args.Expanded = e.Node.IsExpanded;
                expcon.RunWorkerAsync(args);
            }
        }

        private void aboutStorURLMiniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAboutWindow();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Help is readme.txt beside the executable, opened through the shell with the program
            // associated with text files.
            String readmePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "readme.txt");
            if (!File.Exists(readmePath))
            {
                MessageBox.Show("The readme file is missing from the application directory. Unable to show help.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Process.Start(readmePath);
        }

        private void launchStorURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a StorURLPath that names an existing file; the Settings menu sets it.
            if (!File.Exists(settings.StorURLPath))
            {
                MessageBox.Show("The path to the full desktop version of StorURL could not be detected. Please select it manually via the Settings menu.", "Missing StorURL.exe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The connection is closed before the full edition starts, so this process no longer
            // holds the database file open when that program opens it. The lock lets a running
            // expand or collapse write finish first.
            lock (conn)
            {
                conn.Close();
            }
            conn.Dispose();

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = settings.StorURLPath;
            // Passes the same database, for example --database "D:\b.sudb", quoted so that spaces
            // survive.
            psi.Arguments = String.Format("--database \"{0}\"",database_file);

            Process.Start(psi);

            // Exit raises FormClosing, which still saves the settings after the connection is
            // closed.
            Application.Exit();
        }

        private void fullStorURLPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog browse_storurl_path = new OpenFileDialog();
            // Only files named StorURL.exe can be picked. The dialog starts in StorURL 3.0 under
            // Program Files (x86).
            browse_storurl_path.Filter = "StorURL Executable|StorURL.exe";
            browse_storurl_path.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"StorURL 3.0");
            if (browse_storurl_path.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Saved at once; cancelling the dialog leaves the old path unchanged.
                settings.StorURLPath = browse_storurl_path.FileName;
                SaveSettings();
            }
        }
    }
}

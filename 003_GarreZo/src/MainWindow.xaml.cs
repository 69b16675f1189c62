/*
 * Lists the machine's outdated drivers, lets the user pick them, and installs a driver by
 * downloading its zip, extracting it and moving a matching inf file into the Windows INF folder.
 * On load it checks registration, looks up the version and reads Scheduling.xml, which may start a
 * timed scan; Button_Click writes that same file. The checkbox handlers keep a string counter of
 * picked drivers and copy the picked rows from outdatedDrivers into selectedDrivers, with a limit
 * of three unless IsReg is 1. One shared DispatcherTimer drives the scheduled scan, the batch
 * install and the single install: each tick advances a progress bar, and the work runs on the last
 * tick. Clicking a driver's image opens a DriverInfo window, which is reused while the same device
 * is shown.
 */
namespace GarreZo
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml;
    using System.Management;
    using Microsoft.Win32;

    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Built from the "CRM" connection string when the window is constructed. If the config has
        /// no such entry, the ConnectionStrings indexer returns null and reading ConnectionString
        /// throws, so the window cannot be created.
        /// </summary>
        private SqlConnection con =
            new SqlConnection(
                System.Configuration.ConfigurationManager.ConnectionStrings["CRM"].ConnectionString);
        /// <summary>
        /// Scan results, read by column name: id, name, Device, Deviceid, DriverVersions,
        /// Currentdate, CompatID, IsVisited, DriveDate, Zipname and DriverProviderName. Rows are
        /// found by comparing the id text with a checkbox's Content or a control's Uid.
        /// </summary>
        private DataTable outdatedDrivers = new DataTable();
        /// <summary>
        /// Holds the drivers picked for batch install. Rows are added by position with eleven
        /// values, so the table needs at least eleven columns in that order. Column 0 holds the id
        /// that chk1_Unchecked searches for.
        /// </summary>
        private DataTable selectedDrivers = new DataTable();
        /// <summary>
        /// Percent counter for the single-install progress bar. It runs from 0 to 100, is reset on
        /// each install click, and the install work starts when it reaches 100.
        /// </summary>
        private int installSingleCount = 0;
        /// <summary>
        /// Number of drivers scanned, kept as text and shown in the headings. It is converted to
        /// int to work out the up-to-date count.
        /// </summary>
        private string total;
        /// <summary>
        /// The one timer shared by the scheduled scan, the batch install and the single install.
        /// Each starter replaces this reference.
        /// </summary>
        private DispatcherTimer dpTimer;
        /// <summary>
        /// The open details window. It is kept and reactivated while ln still names the same
        /// device.
        /// </summary>
        private DriverInfo DI = null;
        /// <summary>
        /// Device name of the last details window shown. It is compared on each image click to
        /// decide whether DI can be reused.
        /// </summary>
        private string ln;
        /// <summary>
        /// Read right after each checkregistery() call. Only the value 1 lifts the three-driver
        /// limit and allows installs after the free count is used up.
        /// </summary>
        private int IsReg;
        private string tDate, offlineversion;
        /// <summary>
        /// Install count read from Activation.xml. While it is below 3, an install goes ahead
        /// without registration and writes back kcount + 1.
        /// </summary>
        private int kcount;
        /// <summary>
        /// Reset to 0 when a batch install starts and when an install is turned away for lack of
        /// registration.
        /// </summary>
        private int count = 0;

        private string keys, onlineversion;
        private string onlinekey;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the machine name, then runs checkregistery, getversion and schedulesetting in that
        /// order. schedulesetting may start the scan timer before the window is first shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtname.Text = "Welcome(" + Environment.MachineName + ")";
            checkregistery();
            getversion();
            schedulesetting();
            this.chkOutdate.Visibility = Visibility.Visible;
        }



        /// <summary>
        /// Filled from Scheduling.xml by schedulesetting. Only ScheduleEnable and Date decide
        /// whether the timer starts; the other values are kept as they were read.
        /// </summary>
        private int ScheduleEnable;
        private string Scheduletype, currentdate, Time, StartingDate, RunTask, Date;
        /// <summary>
        /// Starts the scheduled scan: for each Record/Code element with ScheduleEnable 1 and a Date
        /// equal to today's MM/dd/yyyy string, it starts a 200 ms timer on dispatcherTimer_Tick and
        /// shows the progress bar. Any failure, such as a missing file, a missing node or
        /// non-numeric text, goes to ErrorDesc, and the window stays usable.
        /// </summary>
        protected void schedulesetting()
        {
            try
            {

                string filepath = (AppDomain.CurrentDomain.BaseDirectory + "Scheduling.xml");

                XmlDocument doc = new XmlDocument();
                // With the resolver set to null, no external DTDs or entities are fetched while
                // the file loads.
                doc.XmlResolver = null;
                doc.Load(filepath);
                XmlNodeList root = doc.SelectNodes("Record/Code");

                // Dates are compared as strings, so Date must match this exact format. In a custom
                // format, "/" is the culture's date separator, so a file written under another
                // culture may never match. Button_Click writes Date with the same format, so dates
                // saved on this machine compare correctly.
                string d = DateTime.Now.ToString("MM/dd/yyyy");
                string t = DateTime.Now.ToString("HH:mm:ss tt");


                // Each element overwrites the same fields, so after the loop they hold the values
                // from the last Code element.
                foreach (XmlElement element in root)
                {
                    // A missing child node makes SelectSingleNode return null. Text that is not a
                    // number makes Convert.ToInt32 throw. Both are caught below.
                    ScheduleEnable = Convert.ToInt32(element.SelectSingleNode("ScheduleEnable").InnerText);
                    Scheduletype = element.SelectSingleNode("Scheduletype").InnerText;
                    currentdate = element.SelectSingleNode("currentdate").InnerText;
                    Time = element.SelectSingleNode("Time").InnerText;
                    StartingDate = element.SelectSingleNode("StartingDate").InnerText;
                    RunTask = element.SelectSingleNode("RunTask").InnerText;
                    Date = element.SelectSingleNode("Date").InnerText;

                    if (ScheduleEnable == 1)
                    {
                        if (d == Date)
                        {
                            // Created only when the schedule is enabled and due today. Otherwise
                            // dpTimer stays as it was, possibly null.
                            this.dpTimer = new DispatcherTimer();
                            this.dpTimer.Tick += this.dispatcherTimer_Tick;
                            this.dpTimer.Interval = TimeSpan.FromMilliseconds(200);
                            this.dpTimer.Start();
                            txtpercent.Visibility = Visibility.Visible;
                            PBar.Visibility = Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }


        }

        /// <summary>
        /// Saves the schedule that schedulesetting() reads: Date is the next date, from today on,
        /// that falls on the chosen day of a month or on the first day of the chosen month.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Worked example: day 15 chosen and today is the 20th, so the loop steps one day at a
            // time to the 15th of the next month. Month 3 chosen and today is the 10th of March,
            // so it runs to the 1st of March of the next year. If today already matches, today is
            // saved.
            try
            {
                // Item 0 is "00", so a chosen item's index is its day or month number.
                int day = rdbDayspecific.IsChecked == true ? cmbDayspecific.SelectedIndex : 0;
                // If both radio buttons are checked, the day choice wins, because the loop
                // condition and Scheduletype test day first.
                int month = rdbspecificmonth.IsChecked == true ? cmbweekspecific.SelectedIndex : 0;
                string next = "";
                // With neither choice made, next stays empty, ScheduleEnable is written as "0" and
                // Date is cleared, which turns the schedule off.
                if (day > 0 || month > 0)
                {
                    DateTime date = DateTime.Today;
                    // In day mode, the loop stops on the first date whose day of month equals day.
                    // In month mode, it stops only on the 1st of that month. For day 31, months
                    // without a 31st are skipped.
                    while (day > 0 ? date.Day != day : date.Day != 1 || date.Month != month)
                    {
                        date = date.AddDays(1);
                    }
                    // Uses the same format that schedulesetting compares against.
                    next = date.ToString("MM/dd/yyyy");
                }

                string filepath = (AppDomain.CurrentDomain.BaseDirectory + "Scheduling.xml");
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filepath);
                foreach (XmlElement element in doc.SelectNodes("Record/Code"))
                {
                    // Every Code element gets the same values. Only ScheduleEnable and Date drive
                    // schedulesetting; currentdate, Time and StartingDate record when the setting
                    // was saved.
                    element.SelectSingleNode("ScheduleEnable").InnerText = next == "" ? "0" : "1";
                    element.SelectSingleNode("Scheduletype").InnerText = day > 0 ? "Day" : month > 0 ? "Month" : "";
                    element.SelectSingleNode("currentdate").InnerText = DateTime.Now.ToString("MM/dd/yyyy");
                    element.SelectSingleNode("Time").InnerText = DateTime.Now.ToString("HH:mm:ss tt");
                    element.SelectSingleNode("StartingDate").InnerText = DateTime.Now.ToString("MM/dd/yyyy");
                    element.SelectSingleNode("RunTask").InnerText = "Scan";
                    element.SelectSingleNode("Date").InnerText = next;
                }
                // Written back in place, so the next program start reads the new schedule.
                doc.Save(filepath);
                Message.ShowBox("setting");
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        /// <summary>
        /// Starts the batch install: with at least one picked row, it hides the headings, shows the
        /// progress bar and the chk11 restart option, and starts a 100 ms timer on
        /// installSelectedTimer_Tick. With none picked, it shows the "Selection_blank" message.
        /// </summary>
        private void Rightupdates_Click(object sender, RoutedEventArgs e)
        {
            if (selectedDrivers.Rows.Count > 0)
            {
                this.txtpercent1.Visibility = Visibility.Visible;
                this.PBar1.Visibility = Visibility.Visible;
                this.chk11.Visibility = Visibility.Visible;
                this.h1.Visibility = Visibility.Hidden;
                this.h2.Visibility = Visibility.Hidden;
                this.subh1.Visibility = Visibility.Hidden;
                this.count = 0;
                // A click while a timer runs replaces it, so the old one is stopped first.
                if (this.dpTimer != null)
                {
                    this.dpTimer.Stop();
                }
                this.dpTimer = new DispatcherTimer();
                this.dpTimer.Tick += this.installSelectedTimer_Tick;
                this.dpTimer.Interval = TimeSpan.FromMilliseconds(100);
                this.dpTimer.Start();
            }
            else
            {
                string a = Message.ShowBox("Selection_blank");
            }
        }

        /// <summary>
        /// Header checkbox. Checking it marks rows IsVisited "True". Registered users get every
        /// row. Otherwise rows 0–2 are marked, and at row 3 the "notallow" message shows and the
        /// method returns with later rows unchanged. Example: five rows unregistered leaves rows 0,
        /// 1 and 2 marked and rows 3 and 4 as they were. Unchecking sets every row to "False".
        /// </summary>
        private void chkOutdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.chkOutdate.IsChecked == true)
                {
                    for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                    {
                        // The registration check runs again for each row, so IsReg is current when
                        // each row is tested.
                        checkregistery();
                        if (IsReg == 1)
                        {
                            outdatedDrivers.Rows[i]["IsVisited"] = "True";
                        }
                        else
                        {
                            if (i < 3)
                            {
                                outdatedDrivers.Rows[i]["IsVisited"] = "True";
                            }
                            else
                            {
                                string a = Message.ShowBox("notallow");
                                // Stays checked even though only some rows were marked.
                                chkOutdate.IsChecked = true;
                                return;
                            }
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                    {
                        outdatedDrivers.Rows[i]["IsVisited"] = "False";

                    }
                }


            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }

        }

        /// <summary>
        /// Handles a row checkbox being checked: it raises the selected counter, updates the header
        /// label, and copies the row whose id equals the checkbox Content into selectedDrivers. Up
        /// to three rows can be added freely. A fourth and later row needs IsReg 1; otherwise the
        /// row's IsVisited goes back to "false" and "notallow" is shown.
        /// </summary>
        private void chk1_Checked(object sender, RoutedEventArgs e)
        {
            try
            {

                // Convert.ToInt32 of a null string gives 0, so the first check turns a null
                // counter into "1".
                int val = Convert.ToInt32(selected) + 1;
                selected = Convert.ToString(val);

                this.chkOutdate.Content = "Outdated (Total: " + detect + ", Selected: " + selected + ")";
                // detect and selected are compared as text, so the header is checked only when
                // both strings are equal, for example "4" and "4".
                if (detect == selected)
                {
                    chkOutdate.IsChecked = true;
                }
                else
                {
                    chkOutdate.IsChecked = false;
                }

                CheckBox chk = sender as CheckBox;
                String subjData1 = chk.Content.ToString();
                // A null (indeterminate) state counts as unchecked, so no row is added.
                bool isChecked = chk.IsChecked.HasValue ? chk.IsChecked.Value : false;

                if (isChecked)
                {

                    // Counts rows already added. Example: with three rows in the table, the fourth
                    // goes to the registration branch.
                    if (selectedDrivers.Rows.Count < 3)
                    {

                        for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                        {
                            if (subjData1 == outdatedDrivers.Rows[i]["id"].ToString())
                            {
                                string Listonline1 = outdatedDrivers.Rows[i]["id"].ToString();
                                string Listonline2 = outdatedDrivers.Rows[i]["name"].ToString();
                                string Listonline3 = outdatedDrivers.Rows[i]["Device"].ToString();
                                string Listonline4 = outdatedDrivers.Rows[i]["Deviceid"].ToString();
                                string Listonline5 = outdatedDrivers.Rows[i]["Deviceid"].ToString();
                                string Listonline6 = outdatedDrivers.Rows[i]["DriverVersions"].ToString();
                                string Listonline7 = outdatedDrivers.Rows[i]["Currentdate"].ToString();
                                string listonline8 = outdatedDrivers.Rows[i]["CompatID"].ToString();
                                // Values in column order: id, name, Device, Deviceid twice,
                                // DriverVersions, Currentdate, two empty strings, "true" and
                                // CompatID. Any change must keep selectedDrivers' column order.
                                selectedDrivers.Rows.Add(Listonline1, Listonline2, Listonline3, Listonline4, Listonline5, Listonline6, Listonline7, "", "", "true", listonline8);
                            }
                        }
                    }
                    else
                    {
                        checkregistery();
                        if (IsReg == 1)
                        {
                            for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                            {
                                if (subjData1 == outdatedDrivers.Rows[i]["id"].ToString())
                                {
                                    string Listonline1 = outdatedDrivers.Rows[i]["id"].ToString();
                                    string Listonline2 = outdatedDrivers.Rows[i]["name"].ToString();
                                    string Listonline3 = outdatedDrivers.Rows[i]["Device"].ToString();
                                    string Listonline4 = outdatedDrivers.Rows[i]["Deviceid"].ToString();
                                    string Listonline5 = outdatedDrivers.Rows[i]["Deviceid"].ToString();
                                    string Listonline6 = outdatedDrivers.Rows[i]["DriverVersions"].ToString();
                                    string Listonline7 = outdatedDrivers.Rows[i]["Currentdate"].ToString();
                                    string listonline8 = outdatedDrivers.Rows[i]["CompatID"].ToString();
                                    selectedDrivers.Rows.Add(Listonline1, Listonline2, Listonline3, Listonline4, Listonline5, Listonline6, Listonline7, "", "", "true", listonline8);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                            {
                                if (subjData1 == outdatedDrivers.Rows[i]["id"].ToString())
                                {
                                    // Turns the rejected row's flag back so it shows as not
                                    // picked.
                                    outdatedDrivers.Rows[i]["IsVisited"] = "false";
                                }
                            }

                            string a = Message.ShowBox("notallow");

                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        /// <summary>
        /// Handles a row checkbox being unchecked: it lowers the selected counter, updates the
        /// header label, removes the selectedDrivers row whose column 0 equals the checkbox
        /// Content, and unchecks the header checkbox.
        /// </summary>
        private void chk1_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {

                int val = Convert.ToInt32(selected) - 1;
                selected = Convert.ToString(val);

                this.chkOutdate.Content = "Outdated (Total: " + detect + ", Selected: " + selected + ")";

                CheckBox chk = sender as CheckBox;
                String subjData1 = chk.Content.ToString();

                for (int i = 0; i < selectedDrivers.Rows.Count; i++)
                {
                    DataRow dr = selectedDrivers.Rows[i];
                    if (dr[0].ToString() == subjData1)
                    {
                        dr[0] = String.Empty;
                        dr.Delete();
                        // Accepting right after Delete takes the row out of Rows at once. Reading
                        // dr[0] on a row left in the Deleted state would throw.
                        selectedDrivers.AcceptChanges();
                        chkOutdate.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        private string updateId;
        private int rid;

        /// <summary>
        /// Starts a single install: the TextBlock's Uid holds the row id. It hides the headings,
        /// resets the counter and starts a 100 ms timer, so the install begins after about 100
        /// ticks (roughly ten seconds).
        /// </summary>
        private void btnUpdates_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock chk = sender as TextBlock;
            this.updateId = chk.Uid;
            // Throws FormatException if Uid is not numeric. No try block here catches it.
            this.rid = Convert.ToInt32(updateId);
            this.PBar1.Visibility = Visibility.Visible;
            this.txtpercent1.Visibility = Visibility.Visible;
            this.h1.Visibility = Visibility.Hidden;
            this.h2.Visibility = Visibility.Hidden;
            this.h3.Visibility = Visibility.Hidden;

            this.installSingleCount = 0;

            // A click while a timer runs replaces it, so the old one is stopped first.
            if (this.dpTimer != null)
            {
                this.dpTimer.Stop();
            }
            this.dpTimer = new DispatcherTimer();
            this.dpTimer.Tick += this.installSingleTimer_Tick;
            this.dpTimer.Interval = TimeSpan.FromMilliseconds(100);

            this.dpTimer.Start();
        }

        /// <summary>
        /// Advances the single-install bar by one per tick. On tick 100, it installs the driver
        /// whose id equals updateId: it finds the Upgradexmlinfo.xml entry with the same device and
        /// CompatID, downloads and extracts its zip, and moves the inf into the Windows INF folder.
        /// Then it rescans, may offer a restart, and resets the screen. Installs are allowed while
        /// Activation.xml's Count is below 3, or after that when registered; otherwise the
        /// Registration window opens instead.
        /// </summary>
        private void installSingleTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.installSingleCount = this.installSingleCount + 1;
                this.PBar1.Value = installSingleCount;
                this.txtpercent1.Text = "Installing:(" + Convert.ToString(this.installSingleCount) + "%)";

                // The timer is stopped before the slow work, so no later tick starts the install
                // again.
                if (this.installSingleCount == 100)
                {
                    this.dpTimer.Stop();

                    for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                    {

                        string sid = outdatedDrivers.Rows[i]["id"].ToString();

                        if (updateId == outdatedDrivers.Rows[i]["id"].ToString())
                        {
                            string Device = outdatedDrivers.Rows[i]["Device"].ToString();
                            string CompatID = outdatedDrivers.Rows[i]["CompatID"].ToString();


                            // Each Code element names a device, a CompatID, the zip file name, an
                            // InfName and a download link. The zip is saved under Drivers with
                            // that name.
                            string Configpath1 = (AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml");

                            XmlDocument doc1 = new XmlDocument();
                            doc1.XmlResolver = null;
                            doc1.Load(Configpath1);
                            XmlNodeList root1 = doc1.SelectNodes("Record/Code");

                            foreach (XmlElement element in root1)
                            {

                                string device = element.SelectSingleNode("device").InnerText;
                                string compid = element.SelectSingleNode("CompatID").InnerText;
                                string Zipname = element.SelectSingleNode("Zipname").InnerText;
                                string InfName = element.SelectSingleNode("InfName").InnerText;
                                string link = element.SelectSingleNode("link").InnerText;
                                string paths = (AppDomain.CurrentDomain.BaseDirectory + "Drivers\\" + Zipname);

                                // Both device and CompatID must equal the row's values; a match on
                                // only one is skipped.
                                if (Device == device && CompatID == compid)
                                {
                                    string filepath11 = (AppDomain.CurrentDomain.BaseDirectory + "Activation.xml");
                                    DataSet ds123 = new DataSet();
                                    // The count comes from the first row of the first table. With
                                    // no rows, kcount keeps its earlier value, which starts at 0.
                                    ds123.ReadXml(filepath11);
                                    if (ds123.Tables[0].Rows.Count > 0)
                                    {
                                        kcount = Convert.ToInt32(ds123.Tables[0].Rows[0]["Count"].ToString());
                                    }

                                    // Example: Count "2" allows this install and writes "3"; the
                                    // next install then needs registration.
                                    if (kcount < 3)
                                    {

                                        // Old subfolders of Download are removed first.
                                        // ExtractToDirectory throws IOException when a file it
                                        // would write already exists.
                                        string s = (AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Download\\");
                                        string[] dirs = System.IO.Directory.GetDirectories(s);
                                        foreach (string userpath in dirs)
                                        {
                                            if (System.IO.Directory.Exists(userpath))
                                            {
                                                System.IO.Directory.Delete(userpath, true);
                                            }
                                        }

                                        using (WebClient Client = new WebClient())
                                        {
                                            // Downloads in a blocking call on the UI thread, so
                                            // the window does not respond until the zip is saved
                                            // at paths.
                                            Client.DownloadFile(link, paths);
                                        }

                                        ZipFile.ExtractToDirectory(paths, s);

                                        // Walks exactly five folder levels below Download and
                                        // checks only files at the fifth level. Example:
                                        // Download\a\b\c\d\e\rt640x86.inf is found, but the same
                                        // file one level higher is not.
                                        string[] dirNames = Directory.GetDirectories(s);

                                        foreach (var fullDirName in dirNames)
                                        {
                                            string[] dirNames1 = Directory.GetDirectories(fullDirName);
                                            foreach (var fullDirName1 in dirNames1)
                                            {
                                                string[] dirNames2 = Directory.GetDirectories(fullDirName1);
                                                foreach (var fullDirName2 in dirNames2)
                                                {
                                                    string[] dirNames3 = Directory.GetDirectories(fullDirName2);
                                                    foreach (var fullDirName3 in dirNames3)
                                                    {
                                                        string[] dirNames4 = Directory.GetDirectories(fullDirName3);
                                                        foreach (var fullDirName4 in dirNames4)
                                                        {
                                                            string[] AllFiles = Directory.GetFiles(fullDirName4, "*.*");
                                                            foreach (var file in AllFiles)
                                                            {
                                                                string filename = file.Substring(file.LastIndexOf("\\") + 1);
                                                                // Only a file with this exact name is acted on. It
                                                                // is renamed to oem50.inf in its own folder, then
                                                                // moved into the INF folder.
                                                                if (filename == "rt640x86.inf")
                                                                {
                                                                    string savedPath = ("oem50.inf");
                                                                    // The same path the renamed file ends up at, used as
                                                                    // the source of the later move.
                                                                    string destPathwithfilename = System.IO.Path.Combine(fullDirName4, savedPath);
                                                                    FileInfo f = new FileInfo(file);
                                                                    f.MoveTo(fullDirName4 + "\\" + savedPath);

                                                                    string dirInfPath = "C:\\Windows\\INF\\" + savedPath;
                                                                    DirectoryInfo infdir = new DirectoryInfo("C:\\Windows\\INF\\");


                                                                    // If the INF folder already has an oem50.inf, it is
                                                                    // deleted before the move. FileInfo.MoveTo throws if
                                                                    // the destination exists.
                                                                    foreach (var fileInfo in infdir.GetFiles())
                                                                    {
                                                                        if (fileInfo.Name == "oem50.inf")
                                                                        {
                                                                            FileInfo copyPath = new FileInfo(dirInfPath);
                                                                            if (copyPath.Exists)
                                                                            {
                                                                                copyPath.Delete();
                                                                            }
                                                                            FileInfo move = new FileInfo(destPathwithfilename);
                                                                            move.MoveTo(dirInfPath);
                                                                        }
                                                                    }
                                                                    // The inf is placed even when the folder holds no older one.
                                                                    if (!File.Exists(dirInfPath))
                                                                    {
                                                                        new FileInfo(destPathwithfilename).MoveTo(dirInfPath);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Marks the entry as installed in Upgradexmlinfo.xml. The
                                        // file is saved below, after the count is updated.
                                        element.SelectSingleNode("Isstatus").InnerText = "1";

                                        string Configpath3 = (AppDomain.CurrentDomain.BaseDirectory + "Activation.xml");

                                        XmlDocument doc3 = new XmlDocument();
                                        doc3.XmlResolver = null;
                                        doc3.Load(Configpath3);
                                        XmlNodeList root3 = doc3.SelectNodes("Record/Code");

                                        foreach (XmlElement element1 in root3)
                                        {
                                            // Every Code element in Activation.xml gets kcount +
                                            // 1, so the count rises once per install done without
                                            // registration.
                                            element1.SelectSingleNode("Count").InnerText = Convert.ToString(kcount + 1);
                                        }
                                        doc3.Save(Configpath3);

                                        element.SelectSingleNode("Isstatus").InnerText = "1";

                                        doc1.Save(Configpath1);

                                        // Deletes the installed row from the scan results.
                                        // AcceptChanges makes the removal final, so later reads of
                                        // Rows do not meet a row in the Deleted state.
                                        DataRow dr = outdatedDrivers.Rows[i];
                                        if (dr[0].ToString() == sid)
                                        {
                                            dr[0] = String.Empty;
                                            dr.Delete();
                                            outdatedDrivers.AcceptChanges();
                                        }
                                    }
                                    else
                                    {
                                        // The free installs are used up, so registration decides
                                        // this one.
                                        checkregistery();

                                        if (IsReg == 1)
                                        {
                                            string s = (AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Download\\");
                                            string[] dirs = System.IO.Directory.GetDirectories(s);
                                            foreach (string userpath in dirs)
                                            {
                                                if (System.IO.Directory.Exists(userpath))
                                                {
                                                    System.IO.Directory.Delete(userpath, true);
                                                }
                                            }

                                            using (WebClient Client = new WebClient())
                                            {
                                                Client.DownloadFile(link, paths);
                                            }

                                            ZipFile.ExtractToDirectory(paths, s);

                                            string[] dirNames = Directory.GetDirectories(s);

                                            foreach (var fullDirName in dirNames)
                                            {
                                                string[] dirNames1 = Directory.GetDirectories(fullDirName);
                                                foreach (var fullDirName1 in dirNames1)
                                                {
                                                    string[] dirNames2 = Directory.GetDirectories(fullDirName1);
                                                    foreach (var fullDirName2 in dirNames2)
                                                    {
                                                        string[] dirNames3 = Directory.GetDirectories(fullDirName2);
                                                        foreach (var fullDirName3 in dirNames3)
                                                        {
                                                            string[] dirNames4 = Directory.GetDirectories(fullDirName3);
                                                            foreach (var fullDirName4 in dirNames4)
                                                            {
                                                                string[] AllFiles = Directory.GetFiles(fullDirName4, "*.*");
                                                                foreach (var file in AllFiles)
                                                                {
                                                                    string filename = file.Substring(file.LastIndexOf("\\") + 1);
                                                                    if (filename == "rt640x86.inf")
                                                                    {
                                                                        string savedPath = ("oem50.inf");
                                                                        string destPathwithfilename = System.IO.Path.Combine(fullDirName4, savedPath);
                                                                        FileInfo f = new FileInfo(file);
                                                                        f.MoveTo(fullDirName4 + "\\" + savedPath);

                                                                        string dirInfPath = "C:\\Windows\\INF\\" + savedPath;
                                                                        DirectoryInfo infdir = new DirectoryInfo("C:\\Windows\\INF\\");


                                                                        foreach (var fileInfo in infdir.GetFiles())
                                                                        {
                                                                            if (fileInfo.Name == "oem50.inf")
                                                                            {
                                                                                FileInfo copyPath = new FileInfo(dirInfPath);
                                                                                if (copyPath.Exists)
                                                                                {
                                                                                    copyPath.Delete();
                                                                                }
                                                                                FileInfo move = new FileInfo(destPathwithfilename);
                                                                                move.MoveTo(dirInfPath);
                                                                            }
                                                                        }
                                                                        // The inf is placed even when the folder holds no older one.
                                                                        if (!File.Exists(dirInfPath))
                                                                        {
                                                                            new FileInfo(destPathwithfilename).MoveTo(dirInfPath);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Registered installs do not change the Activation.xml
                                            // count.
                                            element.SelectSingleNode("Isstatus").InnerText = "1";

                                            doc1.Save(Configpath1);

                                            DataRow dr = outdatedDrivers.Rows[i];
                                            if (dr[0].ToString() == sid)
                                            {
                                                dr[0] = String.Empty;
                                                dr.Delete();
                                                outdatedDrivers.AcceptChanges();
                                            }
                                        }
                                        else
                                        {
                                            // Opens the registration window modeless, owned by
                                            // this window. The screen is reset and the return
                                            // skips the rescan and restart prompt below.
                                            Registration registration = new Registration();
                                            registration.Owner = this;
                                            registration.Show();

                                            MainWindow main = new MainWindow();

                                            this.txtpercent1.Visibility = Visibility.Hidden;
                                            this.PBar1.Visibility = Visibility.Hidden;
                                            this.chk11.Visibility = Visibility.Hidden;
                                            this.h1.Visibility = Visibility.Visible;
                                            this.h2.Visibility = Visibility.Visible;
                                            this.subh1.Visibility = Visibility.Visible;
                                            this.count = 0;

                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Rescans after the install so that the counts and rows reflect the new
                    // driver.
                    this.scan();
                    // Restarts only when chk11 is checked and the message box returns "1". The
                    // shutdown arguments restart at once, with no delay.
                    if (chk11.IsChecked == true)
                    {
                        string restart = Message.ShowBox("restart");
                        if (restart == "1")
                        {
                            Process.Start("shutdown", "/r /t 0");
                        }
                    }
                    // Resets the bar and label, so the next single install starts from 0%.
                    this.installSingleCount = 0;
                    this.PBar1.Value = installSingleCount;
                    this.txtpercent1.Text = "Installing:(" + Convert.ToString(this.installSingleCount) + "%)";
                    this.txtpercent1.Visibility = Visibility.Hidden;
                    this.PBar1.Visibility = Visibility.Hidden;
                    this.chk11.Visibility = Visibility.Hidden;
                    this.h1.Visibility = Visibility.Visible;
                    this.h2.Visibility = Visibility.Visible;
                    this.subh1.Visibility = Visibility.Visible;
                    home.Visibility = Visibility.Hidden;
                    Update.Visibility = Visibility.Visible;
                    string Configpath = (AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml");

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(Configpath);
                    XmlNodeList root = doc.SelectNodes("Record/Code");

                    // With no Code entries left in Upgradexmlinfo.xml, the "_blank" message is
                    // shown and the update view stays visible.
                    if (root.Count < 1)
                    {
                        string result = Message.ShowBox("_blank");
                        if (result == "1")
                        {
                            Update.Visibility = Visibility.Visible;
                            home.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        scan();
                        // Up-to-date count is total minus detect. Example: total "120" and detect
                        // "7" show "UpToDate (113)".
                        filename.Text = "UpToDate" + " " + "(" + Convert.ToString(Convert.ToInt32(total) - Convert.ToInt32(detect)) + ")";
                        int dtscount = outdatedDrivers.Rows.Count;
                        // Headings for outdated drivers show only when detect is above 0 and rows
                        // remain; otherwise the "updated" heading is shown.
                        if ((Convert.ToInt32(detect) > 0) && (dtscount > 0))
                        {
                            h1.Text = "You have";
                            h2.Text = detect + " outdated drivers";
                            subh1.Text = "We scanned " + total + " drivers";
                            h3.Visibility = Visibility.Hidden;
                            h1.Visibility = Visibility.Visible;
                            h2.Visibility = Visibility.Visible;
                            chkOutdate.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            chkOutdate.Visibility = Visibility.Hidden;
                            h1.Visibility = Visibility.Hidden;
                            h2.Visibility = Visibility.Hidden;
                            h3.Visibility = Visibility.Visible;
                            h3.Text = "Your drivers are updated";
                            subh1.Text = "We scanned " + total + " drivers";
                        }
                    }
                    this.txtpercent1.Visibility = Visibility.Hidden;
                    this.PBar1.Visibility = Visibility.Hidden;
                }
            }

            catch (Exception ex)
            {

                ErrorDesc(ex);
            }
        }
        private string breakcompatID = "";
        private string linkPath = "";
        private string driverLink = "";
        private string version = "";
        private string Zipname = "";
        private string paths = "";
        string linkFolder = "";
        string versionFolder = "";
        private string Mversion = "";
        private string htmlCode = "";
        private string pageHtml = "";
        private string Linkstart = "";
        private string Linkend = "";
        private int start = 0, end = 0;
        private string escapedCompatID = "";
        private string compatIDval = "";
        private string InfName = "";

        /// <summary>
        /// These L fields hold one row's values between the row lookup and the filling of the
        /// DriverInfo window below.
        /// </summary>
        private string Lname;
        private string LDevice;
        private string LDeviceid;
        private string LDevicedate;
        private string Ldriverversion;
        private int versionIndex;
        private string Lnewversion;
        private string LCurrentversion;
        private string LCurrentdates;
        private string Lpublisher;
        private string valid;
        private DateTime Dates;
        /// <summary>
        /// Number of checked rows, kept as text. It is raised and lowered by the row checkbox
        /// handlers.
        /// </summary>
        private string selected;
        /// <summary>
        /// Number of outdated drivers found, kept as text and compared as a string with selected.
        /// </summary>
        private string detect;
        private string CompatID;
        private string DriverVersions;
        private int updateFound;
        private string uppgradeZip;
        private string providerName;
        private string os;
        private string windows;

        /// <summary>
        /// Opens the details window for the row whose id equals the image's Uid, taking values out
        /// of that row's strings. Any parse failure, such as a missing ':' or '-', goes to
        /// ErrorDesc.
        /// </summary>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Image chk = sender as Image;
                String v = chk.Uid;
                int rid = Convert.ToInt32(v);
                for (int i = 0; i < outdatedDrivers.Rows.Count; i++)
                {
                    if (v == outdatedDrivers.Rows[i]["id"].ToString())
                    {
                        Lname = outdatedDrivers.Rows[i]["name"].ToString();
                        LDevice = outdatedDrivers.Rows[i]["Device"].ToString();
                        LDeviceid = outdatedDrivers.Rows[i]["Deviceid"].ToString();
                        string[] LDevicedates1 = outdatedDrivers.Rows[i]["DriveDate"].ToString().Split(':');
                        // Takes the part after the first colon. Example: "Label:value" gives
                        // "value". A string without a colon makes index 1 throw.
                        LDevicedate = LDevicedates1[1];
                        Ldriverversion = outdatedDrivers.Rows[i]["DriverVersions"].ToString();
                        string[] zipNameParts = outdatedDrivers.Rows[i]["Zipname"].ToString().Split('-');
                        // The second-to-last '-' piece is the new version. Example:
                        // "net-driver-10.5-x64.zip" splits into four parts, so index 2 gives
                        // "10.5". A name with no '-' gives index -1, which throws.
                        versionIndex = zipNameParts.Length - 2;
                        Lnewversion = RemoveSpecialChars(zipNameParts[versionIndex]);
                        LCurrentversion = Lnewversion;
                        string[] Currentdate1 = outdatedDrivers.Rows[i]["Currentdate"].ToString().Split(':');
                        string[] Currentdate2 = Currentdate1[1].Split(' ');
                        // After the colon split, the text starts with a space, so the space split
                        // puts an empty string at index 0. Example: "Found: abc 10" gives "abc".
                        LCurrentdates = Currentdate2[1];
                        Lpublisher = outdatedDrivers.Rows[i]["DriverProviderName"].ToString();
                    }
                }
                // ln tracks which device the open window shows. A different device drops the
                // reference so that a new window is built.
                if (ln == null)
                {
                    ln = LDevice;
                }
                if (ln != LDevice)
                {
                    DI = null;
                    ln = LDevice;
                }

                if (DI == null)
                {
                    DI = new DriverInfo();
                    DI.hname = Lname;
                    DI.Device = LDevice;
                    DI.Deviceid = LDeviceid;
                    DI.Devicedate = LDevicedate;
                    DI.driverversion = Ldriverversion;
                    DI.Currentversion = LCurrentversion;
                    DI.Currentdates = LCurrentdates;
                    DI.publisher = Lpublisher;
                    // Owned by this window and shown modeless. Later clicks for the same device
                    // call Activate to bring it forward.
                    DI.Owner = this;
                    DI.Show();
                }
                else
                    DI.Activate();
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }


    }
}

/*
 * Shows the drivers from a saved scan in driver.json, splits them into outdated and up-to-date
 * lists, and installs the chosen ones by downloading a zip, extracting it and running pnputil on
 * the matching inf. Loading the control reads the JSON and builds both lists through work queued
 * on the dispatcher, then starts a one-second timer. Click handlers only set shared state
 * (IsInstalling, CurrentDriver, tbc, btn), and each timer tick does the real install work. A tick
 * moves finished drivers to the updated list, sets Status on their models and rewrites
 * driver.json. Check boxes toggle IsChkd on outdated entries, which decides what a bulk update
 * installs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using HtmlAgilityPack;
using Newtonsoft.Json;
using GarreZo.AppCode;
using static GarreZo.AppCode.Models;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for ucUpdater.xaml
    /// </summary>
    public partial class ucUpdater : UserControl
    {
        /// <summary>
        /// One client is reused for every package download, which runs synchronously inside a timer
        /// tick.
        /// </summary>
        private WebClient webClient = new WebClient();

        /// <summary>
        /// Static, so every instance of the control shares the models read from driver.json. Their
        /// Status flags are what WriteJsonData saves back.
        /// </summary>
        private static List<UpdateDriversModel> listOfUpdateDrivers = new List<UpdateDriversModel>();

        /// <summary>
        /// Drivers still to install. They are shown in UpdateDriverList, and their IsChkd flags
        /// pick what a bulk update installs.
        /// </summary>
        private List<DriverScan> listupdatedriver = new List<DriverScan>();
        /// <summary>
        /// Drivers already current or installed in this session, shown in UpdatedDriverList.
        /// </summary>
        private List<DriverScan> listupdateddriver = new List<DriverScan>();


        /// <summary>
        /// Counted in BindLists: every model adds to TotalDrivers, and every model not needing an
        /// update adds to UpdatedDrivers. The outdated count shown is the difference between the
        /// two.
        /// </summary>
        private int TotalDrivers = 0;
        private int UpdatedDrivers = 0;
        /// <summary>
        /// The Update text block that was clicked for a single install, so the tick can change its
        /// text when the install ends.
        /// </summary>
        private TextBlock tbc;
        /// <summary>
        /// Set only while a bulk update started from Rightupdates is running, and cleared when no
        /// checked driver is left.
        /// </summary>
        private Button btn;
        /// <summary>
        /// The driver queued for a single install. It is cleared after the tick handles it, so the
        /// same driver is not installed twice.
        /// </summary>
        private DriverScan CurrentDriver = new DriverScan();
        /// <summary>
        /// Shared request flag. Setting it asks the next tick to install, and clearing it stops a
        /// bulk run before its next driver.
        /// </summary>
        private bool IsInstalling = false;
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Defers saving driver.json to the end of the tick that changed the lists.
        /// </summary>
        private bool WriteJsonNow = false;

        public ucUpdater()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Resets the counters and lists before loading, then starts the timer that drives all
        /// installs.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TotalDrivers = 0;
            UpdatedDrivers = 0;
            listOfUpdateDrivers.Clear();
            listupdatedriver.Clear();
            listupdateddriver.Clear();
            callAsync();
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();

        }

        /// <summary>
        /// Runs every second. It handles at most one single-driver install and then one bulk step.
        /// Because the download and install run synchronously here, each step finishes before the
        /// tick ends.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                // The single path clears IsInstalling first. As a result, the bulk block below is
                // skipped in the same tick, and a later bulk step only runs if IsInstalling is set
                // again.
                if (CurrentDriver != null && IsInstalling == true && tbc != null)
                {
                    IsInstalling = false;
                    if (!DownloadAndInstallDriver(CurrentDriver, GlobalModels.DriverFolder))
                    {
                        // A failed install leaves the driver outdated and its button ready again.
                        Message.alertShowBox("Driver for " + CurrentDriver.DeviceName + " not Installed");
                        tbc.Text = "Update";
                        tbc.IsEnabled = true;
                        CurrentDriver = null;
                        return;
                    }
                    listupdatedriver.Remove(CurrentDriver);
                    listupdateddriver.Add(CurrentDriver);
                    // Every model with this hardware id is marked installed, so the next load
                    // places it in the updated list.
                    listOfUpdateDrivers.Where(w => w.HardwareId == CurrentDriver.HardwareId).ToList().ForEach(s => s.Status = true);
                    h2.Text = listupdatedriver.Count.ToString() + " outdated drivers";
                    chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                    Message.alertShowBox("Driver for " + CurrentDriver.DeviceName + " Installed");
                    tbc.Text = "Updated";
                    CurrentDriver = null;
                    // Setting ItemsSource to null and back forces the lists to redraw. The List
                    // fields send no change notices, and DriverScan has no property-changed
                    // events.
                    UpdateDriverList.ItemsSource = null;
                    UpdatedDriverList.ItemsSource = null;
                    UpdateDriverList.ItemsSource = listupdatedriver;
                    UpdatedDriverList.ItemsSource = listupdateddriver;
                    WriteJsonNow = true;

                }
                if (IsInstalling == true && btn != null)
                {
                    // Only the checked drivers are installed; an unchecked one stays outdated.
                    if (listupdatedriver.Any(w => w.IsChkd))
                    {
                        btn.Visibility = Visibility.Hidden;
                        btnstops.Visibility = Visibility.Visible;
                        // Takes the first checked driver in list order, so one driver is installed
                        // per tick until none is checked.
                        DriverScan crData = listupdatedriver.First(w => w.IsChkd);
                        if (DownloadAndInstallDriver(crData, GlobalModels.DriverFolder))
                        {
                            listupdatedriver.Remove(crData);
                            listupdateddriver.Add(crData);
                            listOfUpdateDrivers.Where(w => w.HardwareId == crData.HardwareId).ToList().ForEach(s => s.Status = true);
                        }
                        else
                        {
                            // A failed install leaves the driver outdated and unchecked, so the next
                            // tick goes on to the next checked driver.
                            crData.IsChkd = false;
                        }

                        h2.Text = listupdatedriver.Count.ToString() + " outdated drivers";
                        chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                        // IsChkd is still true after a success and was set false after a failure,
                        // so it picks the message. For example, a failed download gives "not
                        // Installed".
                        Message.alertShowBox("Driver for " + crData.DeviceName + (crData.IsChkd ? " Installed" : " not Installed"));

                        // When nothing checked remains, the run ends. The button text changes away
                        // from "Update Now", so Rightupdates_Click will not start another run.
                        if (!listupdatedriver.Any(w => w.IsChkd))
                        {
                            IsInstalling = false;
                            btnstops.Visibility = Visibility.Hidden;
                            Rightupdates.Content = "All Done";
                            Rightupdates.Visibility = Visibility.Visible;
                            btn = null;
                            WriteJsonNow = true;
                        }
                        UpdateDriverList.ItemsSource = null;
                        UpdatedDriverList.ItemsSource = null;
                        UpdateDriverList.ItemsSource = listupdatedriver;
                        UpdatedDriverList.ItemsSource = listupdateddriver;
                    }


                }

                // Writes driver.json once per tick at most, after the Status flags have been
                // updated.
                if (WriteJsonNow == true)
                {
                    WriteJsonData();
                    WriteJsonNow = false;
                }
            }));


        }

        /// <summary>
        /// Each awaited task only queues its work on the dispatcher and returns. The JSON read, the
        /// list build and the code after the await therefore run in the order they were queued on
        /// the UI thread. As a result, the counts read below are the ones BindLists produced.
        /// </summary>
        private async void callAsync()
        {
            TotalDrivers = 0;
            UpdatedDrivers = 0;
            listOfUpdateDrivers.Clear();
            listupdatedriver.Clear();
            listupdateddriver.Clear();
            await Task.Run(() => GetJsonData());
            await Task.Run(() => BindLists());

            if (listupdatedriver.Count > 0)
            {
                h1.Text = "You have";
                // Example: 10 models with 3 already current gives TotalDrivers 10 and
                // UpdatedDrivers 3, so the text shows 7 outdated drivers.
                h2.Text = (TotalDrivers - UpdatedDrivers).ToString() + " outdated drivers";
                lblTotalScannedDrivers.Text = "We scanned " + TotalDrivers.ToString() + " drivers";
                h3.Visibility = Visibility.Hidden;
                h1.Visibility = Visibility.Visible;
                h2.Visibility = Visibility.Visible;
                chkOutdate.Visibility = Visibility.Visible;


                UpdateDriverList.ItemsSource = null;
                UpdateDriverList.ItemsSource = listupdatedriver;


            }
            if (listupdateddriver.Count > 0)
            {
                UpdatedDriverList.ItemsSource = null;
                UpdatedDriverList.ItemsSource = listupdateddriver;
            }



            lblTotalScannedDrivers.Text = string.Format("We scanned {0} drivers", TotalDrivers);
            // Selected equals Total because BindLists checks every outdated driver.
            chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", (TotalDrivers - UpdatedDrivers), (TotalDrivers - UpdatedDrivers));
        }

        /// <summary>
        /// True only when the package was downloaded and pnputil added its matching inf.
        /// </summary>
        private bool DownloadAndInstallDriver(DriverScan item, string driverDirectory)
        {


            if (!Directory.Exists(driverDirectory))
                Directory.CreateDirectory(driverDirectory);

            if (!string.IsNullOrEmpty(item.UpdateURL))
            {
                string filename = driverDirectory + "\\" + Tools.GetStringAfterLastChar(item.UpdateURL, '/');
                // An old copy is removed first so the download writes a fresh file.
                if (File.Exists(filename))
                    File.Delete(filename);
                
                // Only a WebException is caught here. A failure while extracting or installing is
                // not caught in this method.
                try
                {
                    webClient.DownloadFile(item.UpdateURL, filename);
                }
                catch (WebException)
                {
                    return false;
                }


                string folder = Tools.GetStringAfterLastChar(item.UpdateURL, '/');
                folder = driverDirectory + "\\" + folder.Replace(".zip", "");
                // ZipFile.ExtractToDirectory throws if a target file already exists, so any
                // earlier extraction is deleted first.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                ExtractZip(filename, folder);

                return InstallDrivers(folder, item.FileName);
            }
            return false;
        }

        void ExtractZip(string file, string folder)
        {
            ZipFile.ExtractToDirectory(file, folder);
        }
        /// <summary>
        /// Searches every subfolder and installs only the inf files whose name exactly equals
        /// fileName plus ".inf". The result is true if at least one of them installed.
        /// </summary>
        bool InstallDrivers(string folder, string fileName)
        {
            bool installed = false;
            string[] infFilePaths = Directory.GetFiles(folder, "*.inf", SearchOption.AllDirectories);

            foreach (string infFilePath in infFilePaths)
            {

                string name = Tools.GetStringAfterLastChar(infFilePath, '\\');
                if (name == (fileName + ".inf"))
                {
                    // DriverInstall is evaluated before the || operator, so every matching inf is
                    // still installed after one has already succeeded.
                    installed = DriverInstall(infFilePath) || installed;
                }


            }
            return installed;
        }
        /// <summary>
        /// Runs pnputil with -i -a, which adds the inf to the driver store and installs it on
        /// matching devices.
        /// </summary>
        private static bool DriverInstall(string driverFile)
        {
            // Run the command in Command Prompt

            string command = $"pnputil -i -a \"{driverFile}\"";

            string result = Tools.RunCommand(command);
            // pnputil names the package it published ("Published name" or "Published Name") only
            // when it added it.
            return result.IndexOf("Published name", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Saves nothing when the list is empty, so an existing driver.json is kept in that case.
        /// Otherwise the old file is deleted and the list, including Status flags, is written
        /// again.
        /// </summary>
        private void WriteJsonData()
        {
            string jsons = "";
            if (listOfUpdateDrivers != null && listOfUpdateDrivers.Count > 0)
            {
                jsons = JsonConvert.SerializeObject(listOfUpdateDrivers);
                if (!Directory.Exists(GlobalModels.DriverFolder))
                    Directory.CreateDirectory(GlobalModels.DriverFolder);

                if (File.Exists(GlobalModels.DriverFolder + "\\driver.json"))
                    File.Delete(GlobalModels.DriverFolder + "\\driver.json");
                Tools.WriteFile(GlobalModels.DriverFolder + "\\driver.json", jsons);
            }
        }
        /// <summary>
        /// The actual read runs on the UI thread because it may show a dialog and navigate. If the
        /// file is missing, empty, or holds no entries, the user is asked to scan first. An answer
        /// of "1" sends the main window back home.
        /// </summary>
        private void GetJsonData()
        {
            string allLines = "";

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (File.Exists(GlobalModels.DriverFolder + "\\driver.json"))
                {
                    allLines = File.ReadAllText(GlobalModels.DriverFolder + "\\driver.json");
                    if (!string.IsNullOrEmpty(allLines))
                    {
                        var readjsonData = JsonConvert.DeserializeObject<List<UpdateDriversModel>>(allLines);
                        if (readjsonData != null && readjsonData.Count > 0)
                        {
                            // The shared list is replaced only when the file holds at least one
                            // entry.
                            listOfUpdateDrivers.Clear();
                            listOfUpdateDrivers.AddRange(readjsonData);
                        }
                        else
                        {
                            string ret = Message.ShowBox("Please Scan First!");
                            if (ret == "1")
                            {
                                MainWindow st = (MainWindow)Window.GetWindow(this);
                                st.GoToHome();
                            }

                        }
                    }
                    else
                    {
                        string ret = Message.ShowBox("Please Scan First!");
                        if (ret == "1")
                        {
                            MainWindow st = (MainWindow)Window.GetWindow(this);
                            st.GoToHome();
                        }
                    }
                }
                else
                {

                    string ret = Message.ShowBox("Please Scan First!");
                    if (ret == "1")
                    {
                        MainWindow st = (MainWindow)Window.GetWindow(this);
                        st.GoToHome();
                    }
                }
            }));



        }

        /// <summary>
        /// Sorts each model into one of the two lists. A model is outdated only if
        /// Tools.CompareVersion returns true for its versions and its Status is false, so an
        /// installed driver stays in the updated list even while its versions still differ.
        /// </summary>
        private void BindLists()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                listupdatedriver.Clear();
                listupdateddriver.Clear();
                foreach (UpdateDriversModel item in listOfUpdateDrivers)
                {
                    if (Tools.CompareVersion(item.CurrentVersion, item.NewVersion) == true && item.Status == false)
                    {
                        // Outdated drivers start checked, so a bulk update installs all of them
                        // unless they are unchecked. UpdateStatus carries the visibility name as
                        // text.
                        listupdatedriver.Add(new DriverScan
                        {
                            IsChkd = true,
                            FileName = item.FileName,
                            HardwareId = item.HardwareId,
                            DeviceName = item.Device,
                            CurrentVersion = item.CurrentVersion,
                            UpdateURL = item.DownloadId,
                            NewVersion = item.NewVersion,
                            ImageUrl = Tools.GetIconByDriverName(item.Manufacturer),
                            UpdateStatus = "Visible"
                        });

                    }
                    else
                    {
                        listupdateddriver.Add(new DriverScan
                        {
                            IsChkd = false,
                            FileName = item.FileName,

                            HardwareId = item.HardwareId,
                            DeviceName = item.Device,
                            CurrentVersion = item.CurrentVersion,
                            UpdateURL = item.DownloadId,
                            NewVersion = item.NewVersion,
                            ImageUrl = Tools.GetIconByDriverName(item.Manufacturer),
                            UpdateStatus = "Hidden",
                        });
                        UpdatedDrivers = UpdatedDrivers + 1;
                    }
                    TotalDrivers = TotalDrivers + 1;

                }




            }));

        }

        /// <summary>
        /// Checking the header box selects every outdated driver, and unchecking it clears them
        /// all. The list is rebound so the item check boxes show the change.
        /// </summary>
        private void chkOutdate_Checked(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (listupdatedriver != null && listupdatedriver.Count > 0)
                {
                    foreach (DriverScan item in listupdatedriver)
                    {
                        item.IsChkd = true;
                    }
                    chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                    UpdateDriverList.ItemsSource = null;
                    UpdateDriverList.ItemsSource = listupdatedriver;
                }
            }));
        }

        /// <summary>
        /// Mirror of chkOutdate_Checked, setting IsChkd false on every outdated driver.
        /// </summary>
        private void chkOutdate_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (listupdatedriver != null && listupdatedriver.Count > 0)
                {
                    foreach (DriverScan item in listupdatedriver)
                    {
                        item.IsChkd = false;
                    }
                    chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                    UpdateDriverList.ItemsSource = null;
                    UpdateDriverList.ItemsSource = listupdatedriver;
                }
            }));
        }

        /// <summary>
        /// Reads the hardware id from the CheckBox text form "… Content:&lt;id&gt; IsChecked:…".
        /// This relies on the item check box's Content being the hardware id.
        /// </summary>
        private void chkItem_Checked(object sender, RoutedEventArgs e)
        {
            string hwid = Tools.GetStringBetweenTwoStrings(e.Source.ToString(), "Content:", "IsChecked").Trim();

            if (hwid != null)
            {
                listupdatedriver.Where(w => w.HardwareId == hwid).FirstOrDefault().IsChkd = true;
            }

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                UpdateDriverList.ItemsSource = null;
                UpdateDriverList.ItemsSource = listupdatedriver;
            }));
        }

        /// <summary>
        /// Same lookup as chkItem_Checked, clearing the flag so bulk installs skip this driver.
        /// </summary>
        private void chkItem_Unchecked(object sender, RoutedEventArgs e)
        {
            string hwid = Tools.GetStringBetweenTwoStrings(e.Source.ToString(), "Content:", "IsChecked").Trim();

            if (hwid != null)
            {
                listupdatedriver.Where(w => w.HardwareId == hwid).FirstOrDefault().IsChkd = false;
            }

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                chkOutdate.Content = string.Format("Outdated (Total: {0}, Selected: {1})", listupdatedriver.Count, listupdatedriver.Where(w => w.IsChkd).Count());
                UpdateDriverList.ItemsSource = null;
                UpdateDriverList.ItemsSource = listupdatedriver;
            }));
        }
        /// <summary>
        /// Only starts a single install when the clicked text is "Update" and the tag holds the
        /// hardware id. It marks the text as busy and leaves the download and install to the next
        /// timer tick.
        /// </summary>
        private void btnUpdates_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (GlobalModels.IsValid)
            {
                TextBlock tb = (TextBlock)sender;
                if (tb.Text != null && tb.Text == "Update")
                {
                    string hwid = tb.Tag.ToString();
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        tb.Text = "Updating";
                        tb.IsEnabled = false;
                    }));
                    DriverScan dSingle = listupdatedriver.Where(w => w.HardwareId == hwid).FirstOrDefault();

                    string driverDirectory = Directory.GetCurrentDirectory() + "\\Drivers";
                    IsInstalling = true;
                    // The tick matches this driver through CurrentDriver and writes the result
                    // back to tbc.
                    CurrentDriver = dSingle;
                    tbc = new TextBlock();
                    tbc = tb;

                }
            }
            else
            {
                string ret = Message.ShowBox("Please Scan First!");
                if (ret == "1")
                {
                    MainWindow st = (MainWindow)Window.GetWindow(this);
                    st.GoToHome();
                }
            }

        }

        /// <summary>
        /// The image Uid holds the hardware id, and only outdated drivers are searched. The details
        /// dialog is modal.
        /// </summary>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DriverInfoModel dModal = new DriverInfoModel();

            Image img1 = sender as Image;
            string hwid = img1.Uid;
            if (hwid != null)
            {

                DriverScan ds = listupdatedriver.Where(w => w.HardwareId == hwid).FirstOrDefault();
                dModal.Heading = ds.DeviceName;
                dModal.SubHeading = ds.Manufacturer;
                dModal.Description = "Description: ";
                dModal.OldVersion = ds.CurrentVersion;
                dModal.OldDate = "";
                dModal.OldPublisher = ds.Manufacturer;
                dModal.NewVersion = ds.NewVersion;
                dModal.NewDate = ds.UpdateDate;
                dModal.NewPublisher = ds.Manufacturer;

                DriverInfo dInf = new DriverInfo(dModal);
                dInf.ShowDialog();
            }
        }

        /// <summary>
        /// The button's text selects the action. "Update Now" starts a bulk run on the next tick,
        /// "Reboot System" restarts Windows, and any other text does nothing.
        /// </summary>
        private void Rightupdates_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalModels.IsValid)
            {
                if (Rightupdates.Content.ToString() == "Update Now")
                {
                    if (!Directory.Exists(GlobalModels.DriverFolder))
                        Directory.CreateDirectory(GlobalModels.DriverFolder);
                    IsInstalling = true;
                    btn = Rightupdates;
                }
                else
                {
                    if (Rightupdates.Content.ToString() == "Reboot System")
                    {
                        // shutdown with /r /f /t 0 restarts at once and forces running programs to
                        // close.
                        Process.Start("shutdown", "/r /f /t 0");
                    }

                }

            }
            else
            {
                MessageBox.Show("Please Activate To Install Drivers");
            }

        }

        /// <summary>
        /// Stops a bulk run before its next driver. A driver already being installed in the current
        /// tick still finishes.
        /// </summary>
        private void btnstops_Click(object sender, RoutedEventArgs e)
        {
            btnstops.Visibility = Visibility.Hidden;
            IsInstalling = false;
            Rightupdates.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Row model for both driver lists. HardwareId is the key that every lookup and Status update
    /// uses.
    /// </summary>
    public class DriverScan
    {
        public bool IsChkd { get; set; }
        public bool status { get; set; } = false;
        public string DeviceName { get; set; }
        public string CurrentVersion { get; set; }
        public string UpdateURL { get; set; }
        public string NewVersion { get; set; }
        public string ImageUrl { get; set; }
        public string UpdateStatus { get; set; }
        public string FileName { get; set; }
        public string HardwareId { get; set; }
        public string Manufacturer { get; set; }
        public string UpdateDate { get; set; }
    }

}

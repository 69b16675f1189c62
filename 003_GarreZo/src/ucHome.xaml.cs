/*
 * Lists the signed device drivers on this machine through WMI and looks each one up by hardware
 * ID, running a webb.exe process and reading its output as HTML to find a download link, a new
 * version and an INF name. Clicking Analyze starts the sequence: the WMI scan runs on a worker
 * thread, then a lookup loop fills a second list, writes it to driver.json in
 * GlobalModels.DriverFolder, restores the button and progress bar, and opens the updater in
 * MainWindow. The two driver lists and the single HtmlDocument are fields shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using GarreZo.AppCode;
using static GarreZo.AppCode.Models;
using System.Management;
using Newtonsoft.Json;
using System.Media;
using System.Windows.Threading;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for ucHome.xaml
    /// </summary>
    public partial class ucHome : UserControl
    {
        /// <summary>
        /// Holds the WMI scan results and is replaced by a filtered copy when the scan ends.
        /// </summary>
        List<UpdateDriversModel> listOfUpdateDrivers = new List<UpdateDriversModel>();
        /// <summary>
        /// Drivers that have a download link, rebuilt on each lookup pass and serialized to
        /// driver.json.
        /// </summary>
        List<UpdateDriversModel> listOfUpdateDrivers2 = new List<UpdateDriversModel>();
        /// <summary>
        /// One parser is reused for every lookup, and each LoadHtml replaces the previous page, so
        /// lookups must run one at a time as the loop does.
        /// </summary>
        HtmlDocument doc = new HtmlDocument();

        public ucHome()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtPCName.Text = "Welcome(" + Environment.MachineName + ")";
        }

        private void btnAnalyze_Click(object sender, RoutedEventArgs e)
        {
            CallMethodsAsync();
        }

        /// <summary>
        /// The UI is locked here and unlocked only at the end of GetUpdatedDriversNormal; that call
        /// is not awaited, so this method returns as soon as the lookup loop first yields.
        /// </summary>
        async void CallMethodsAsync()
        {
            PBar.Visibility = Visibility.Visible;
            btnAnalyze.IsEnabled = false;
            btnAnalyze.Content = "Scanning...";
            // The scan appends to this list, so without clearing, a second scan would keep the
            // first scan's rows as well.
            listOfUpdateDrivers.Clear();
            await GetAllDeviceDrivers();
            GetUpdatedDriversNormal();
        }

        private async Task GetAllDeviceDrivers()
        {
            await Task.Run(() =>
            {
                // Win32_PnPSignedDriver yields one row per signed device driver.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PnPSignedDriver");

                ManagementObjectCollection collection = searcher.Get();
                int i = 0;

                foreach (ManagementBaseObject device in collection)
                {
                    try
                    {
                        // Missing properties become null through ?.ToString(), and a row that
                        // throws while being read is skipped by the empty catch.
                        listOfUpdateDrivers.Add(
                        new UpdateDriversModel() { Device = device["DeviceName"]?.ToString(), Manufacturer = device["Manufacturer"]?.ToString(), CurrentVersion = device["DriverVersion"]?.ToString(), HardwareId = device["HardwareID"]?.ToString(), InfName = device["InfName"]?.ToString(), Location = device["Location"]?.ToString(), Description = device["Description"]?.ToString() });
                    }
                    catch { }
                    i++;
                }
                // Keeps only rows with both a driver version and a hardware ID; for example, a
                // device with a version but no HardwareID is dropped here.
                listOfUpdateDrivers = listOfUpdateDrivers.Where(w => !string.IsNullOrEmpty(w.CurrentVersion) && !string.IsNullOrEmpty(w.HardwareId)).ToList();
            });
        }

        private async void GetUpdatedDriversNormal()
        {
            listOfUpdateDrivers2 = new List<UpdateDriversModel>();
            foreach (UpdateDriversModel item in listOfUpdateDrivers)
            {
                try
                {
                    if (!string.IsNullOrEmpty(item.HardwareId))
                    {
                        // Status text is posted to the UI thread, and the count it shows is the
                        // number of matches found before this item.
                        await this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            txtDriverSearched.Text = $"Drivers Found ({listOfUpdateDrivers2.Count()})";
                            txtSearchStatus.Text = "Searching for......" + item.Device;
                        }));
                        // If the process cannot start, the exception message comes back instead of
                        // a page; it has no download div, so that driver is skipped.
                        string htmlString = await RunProcess(item.HardwareId);
                        doc.LoadHtml(htmlString);
                        HtmlNode DownloadLink = doc.DocumentNode.SelectSingleNode("//div[@class='SeoFooter__download-link']/a");
                        if (DownloadLink != null)
                        {
                            UpdateDriversModel uModel = new UpdateDriversModel();
                            uModel.Device = item.Device;
                            uModel.Manufacturer = item.Manufacturer;
                            uModel.CurrentVersion = item.CurrentVersion;
                            uModel.HardwareId = item.HardwareId;
                            uModel.UpdateDate = item.UpdateDate;
                            uModel.Description = item.Description;
                            uModel.Location = item.Location;
                            uModel.DownloadId = DownloadLink.Attributes["href"].Value;
                            HtmlNode Version = doc.DocumentNode.SelectSingleNode("//div[@class='DriverCard__caption']/div/div/div");
                            if (Version != null)
                            {
                                HtmlNodeCollection ver = Version.SelectNodes("span");
                                // The new version is the third span under the card caption; if
                                // there are fewer spans, the index throws and the catch drops this
                                // driver even though a link was found.
                                uModel.NewVersion = ver[2].InnerText;
                            }
                            HtmlNode InfFileName = doc.DocumentNode.SelectSingleNode("//div[@class='DriverCard__caption']/div");
                            if (InfFileName != null)
                            {
                                // The INF name is the text between the marker "12.2\">" and
                                // ".inf</span>", so it has no extension, and FileName stays unset
                                // when the markers are absent.
                                string InfFileName2 = Tools.GetStringBetweenTwoStrings(InfFileName.InnerHtml, "12.2\">", ".inf</span>");
                                if (InfFileName2 != null) { uModel.FileName = InfFileName2; }
                            }
                            listOfUpdateDrivers2.Add(uModel);
                        }
                    }
                }
                catch { }
            }
            // The file is written only after the whole loop has run, and an empty list is still
            // written, so driver.json always reflects the latest scan.
            string jsonData = JsonConvert.SerializeObject(listOfUpdateDrivers2);
            if (!Directory.Exists(GlobalModels.DriverFolder)) Directory.CreateDirectory(GlobalModels.DriverFolder);
            if (File.Exists($"{GlobalModels.DriverFolder}\\driver.json")) File.Delete($"{GlobalModels.DriverFolder}\\driver.json");
            Tools.WriteFile($"{GlobalModels.DriverFolder}\\driver.json", jsonData);
            PBar.Visibility = Visibility.Collapsed;
            btnAnalyze.IsEnabled = true;
            btnAnalyze.Content = "Scan";
            txtSearchStatus.Text = "Lets do your PC's health check...";
            // The cast requires this control to be hosted in a MainWindow.
            var win = (MainWindow)Window.GetWindow(this);
            win.GoToUpdater();
        }

        async Task<string> RunProcess(string hwid)
        {
            try
            {
                // The hardware ID is the only argument, and only standard output is captured and
                // read as the result page.
                ProcessStartInfo procStartInfo = new ProcessStartInfo("webb.exe");
                procStartInfo.Arguments = hwid;
                procStartInfo.RedirectStandardOutput = true;
                procStartInfo.UseShellExecute = false;
                procStartInfo.Verb = "runas";
                procStartInfo.CreateNoWindow = true;
                using (Process exec = Process.Start(procStartInfo))
                {
                    // Reads until the process closes its output stream, then disposes the Process
                    // object without waiting for it to exit.
                    return await exec.StandardOutput.ReadToEndAsync();
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        private void home_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           
        }

        private void btnRunCleaner_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens another non-modal pcinfo window.
            var win = new pcinfo();            
            win.Show();
        }
    }
}

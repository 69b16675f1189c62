/*
 * Runs a self-updater: a timer fills a progress bar from 0 to 100 percent, then replaces the
 * installed program with a downloaded package and starts it. When the bar reaches 100, upgradefile
 * first calls updateversion if a network is reported, and that method copies the highest version
 * number found in a SQL Server table into Activation.xml. upgradefile then clears the Updates
 * folder and downloads the zip into it. It resets the Isupdate flags in Activation.xml, unpacks
 * the zip and deletes installed files that are not on a keep list. Finally it moves the unpacked
 * top-level files into the base directory, launches GarreZo.exe and exits.
 */
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Input;
using Path = System.IO.Path;
using Thickness = System.Windows.Thickness;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data;
using System.Diagnostics;
using Color = System.Windows.Media.Color;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using TextBox = System.Windows.Controls.TextBox;

namespace updatepanels
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created in Window_Loaded and stopped at the hundredth tick, so upgradefile runs once.
        /// </summary>
        DispatcherTimer dpTimer;
        /// <summary>
        /// Tick counter, used directly as the progress bar value and the percentage; at 100 ms per
        /// tick it reaches 100 after about ten seconds.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Set by updateversion from the first row of Activation.xml; the shown code never reads
        /// them back.
        /// </summary>
        string keys;
        string offlineversion;
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the user move the window by dragging any part that raises this event.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            dpTimer = new DispatcherTimer();
            dpTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dpTimer.Interval = TimeSpan.FromMilliseconds(100);
            dpTimer.Start();
        }

        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Any exception, including one thrown by upgradefile, is shown as text in a message
            // box; the timer is already stopped by then, so the update is not retried.
            try
            {
                count++;
                PBar.Value = count;
                percent.Text = Convert.ToString(count) + "%";
                if (count == 100)
                {
                    dpTimer.Stop();
                    upgradefile();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(Convert.ToString(ex));
            }
        }

        protected void upgradefile()
        {
            // The version sync needs the database, so it is skipped without a reported network,
            // but the download below is still attempted.
            bool isAvailable = NetworkInterface.GetIsNetworkAvailable();
            if (isAvailable)
            {
                updateversion();
            }
            string url = "https://downloads.example/garrezo.zip";
            // GET A FILE
            string fileName = "garrezo.zip";
            //RUN .EXE AFTER DOWNLOAD
            string exePath = "GarreZo.exe";
            //GIVE CURRENT DIRECTORY PATH
            var currentpath = AppDomain.CurrentDomain.BaseDirectory;

            // The Updates subfolder must already exist, since Directory.GetFiles throws if it is
            // missing.
            var p = currentpath + "Updates\\" + fileName;
            // Leftover files here, and the subfolders removed after the download, would make
            // ExtractToDirectory fail, because it throws when a target file already exists.
            string[] filePaths = Directory.GetFiles(currentpath + "Updates\\");
            foreach (string updateFile in filePaths)
            {
                File.Delete(updateFile);
            }
            using (WebClient webClient = new WebClient())
            {
                // Blocks the UI thread until finished; if it throws, the tick handler reports the
                // error before any installed file is touched.
                webClient.DownloadFile(url, p);
            }
            DirectoryInfo dinfo = new DirectoryInfo(currentpath);
            string[] updateFolders = Directory.GetDirectories(currentpath + "Updates\\");
            //for Delete Folder
            foreach (string strDr in updateFolders)
            {
                Directory.Delete(strDr, true);
            }
            String filePath = AppDomain.CurrentDomain.BaseDirectory + "Activation.xml";
            var doc = new XmlDocument();
            // With no resolver, no external resources referenced by the document are fetched.
            doc.XmlResolver = null;
            doc.Load(filePath);
            // Every Record/Code element needs an Isupdate child, otherwise SelectSingleNode
            // returns null and the assignment throws.
            var nodes = doc.SelectNodes("Record/Code");
            foreach (XmlElement node in nodes)
            {
                XmlNode name1 = node.SelectSingleNode("Isupdate");
                name1.InnerText = "0";
            }
            doc.Save(filePath);

            var zipToUnpack = AppDomain.CurrentDomain.BaseDirectory + "Updates\\";
            System.IO.Compression.ZipFile.ExtractToDirectory(p, zipToUnpack);
            // The installed files are deleted only once the package is unpacked, so a package
            // that can't be unpacked leaves the installation as it was.
            //forDelete Files
            FileInfo[] installedFiles = dinfo.GetFiles();
            // Names are trimmed and compared case-sensitively against the keep list; everything
            // else in the base directory has its attributes reset to Normal so that File.Delete
            // does not fail on read-only files.
            foreach (FileInfo file in installedFiles)
            {
                if(file.Name.Trim() != "updatepanels.exe" && file.Name.Trim() != "updatepanels.exe.config" && file.Name.Trim() != "updatepanels.pdb" && file.Name.Trim() != "Activation.xml" && file.Name.Trim() != "System.IO.Compression.ZipFile.dll" && file.Name.Trim() != "OSVersionInfo.dll" && file.Name.Trim() != "AWSSDK.Core.dll" && file.Name.Trim() != "Crc32C.NET.dll" && file.Name.Trim() != "Crc32C.NET.xml" && file.Name.Trim() != "Scheduling.xml" && file.Name.Trim() != "System.IO.Compression.FileSystem.dll" && file.Name.Trim() != "System.Drawing.OCR.dll" && file.Name.Trim() != "AWSSDK.Core.xml" && file.Name.Trim() != "AWSSDK.Core.dll" && file.Name.Trim() != "System.Drawing.OCR.dll" && file.Name.Trim() != "System.Drawing.Primitives.dll" && file.Name.Trim() != "System.IO.Compression.dll" && file.Name.Trim() != "System.Shim.dll" && file.Name.Trim() != "System.Extended.xml")
                {
                file.Attributes = FileAttributes.Normal;
                File.Delete(Path.Combine(currentpath, file.Name));
                }
            }
            string outputPath =  currentpath; 
            string[] filePaths1 = Directory.GetFiles(zipToUnpack);

            // Only top-level files are moved, so subfolders from the zip stay in Updates. A file
            // whose name already exists in the base directory is skipped, so kept files such as
            // Activation.xml win over the packaged copies.
            foreach (string updateFile in filePaths1)
            {
                // shortName is the text after the last backslash, so source rebuilds the same path
                // as updateFile.
                string[] pathParts = updateFile.Split(new char[] { '\\' });
                string shortName = pathParts[pathParts.Length - 1];
                string source = zipToUnpack + shortName;
                string dest = outputPath + shortName;
                if (File.Exists(dest))
                {
                    continue;
                }
                File.Move(source, dest);

            }


            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The working directory is the installation folder, so GarreZo.exe resolves relative
            // paths from there.
            startInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + exePath;
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Process.Start(startInfo);

            // Ends this process right after starting the new program, so the files it holds are
            // released.
            Environment.Exit(0);
            var register = new Messagebox();
            register.Owner = this.Owner;
            register.Show();
            Environment.Exit(0);
        }


        /// <summary>
        /// Writes the highest Version_Series stored for software GarreZo into every
        /// Record/Code/version node of Activation.xml. Any exception, such as a missing CRM
        /// connection string or an unreachable server, ends the method silently, and upgradefile
        /// goes on with the download.
        /// </summary>
        protected void updateversion()
        {
            try
            {
                var currentpath = AppDomain.CurrentDomain.BaseDirectory;
                string filePath = currentpath + "Activation.xml";
                DataSet ds = new DataSet();
                ds.ReadXml(filePath);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    keys = ds.Tables[0].Rows[0]["ActivationCode"].ToString();
                    offlineversion = ds.Tables[0].Rows[0]["version"].ToString();
                }
                string strConnstring2 = ConfigurationManager.ConnectionStrings["CRM"].ConnectionString;
                using (SqlConnection con1 = new SqlConnection(strConnstring2))
                {
                    DataSet ds1 = new DataSet();
                    con1.Open();
                    string nameofthesoftware = "GarreZo";
                    // MAX without GROUP BY always yields exactly one row, so the loop below runs
                    // once; if no row matches, the value is DBNull and an empty string is written.
                    using (SqlCommand cmd = new SqlCommand("select max(Version_Series)as Version_Series from VersionList where software_name=@software_name", con1))
                    {
                        cmd.Parameters.AddWithValue("@software_name", nameofthesoftware);
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds1);
                        // The connection is closed as soon as the adapter has filled the DataSet;
                        // the using block disposes it again afterwards.
                        con1.Close();
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            for (int k = 0; k <= ds1.Tables[0].Rows.Count - 1; k++)
                            {
                                var doc1 = new XmlDocument();
                                doc1.XmlResolver = null;
                                doc1.Load(filePath);
                                var nodes = doc1.SelectNodes("Record/Code");
                                foreach (XmlElement node in nodes)
                                {
                                    // Each Code element needs a version child, otherwise name is
                                    // null and the exception is swallowed by the outer catch.
                                    XmlNode name = node.SelectSingleNode("version");
                                    name.InnerText = ds1.Tables[0].Rows[k]["Version_Series"].ToString();
                                }
                                doc1.Save(filePath);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ends the whole process at once, even if the timer has not yet reached 100.
            Environment.Exit(0);
        }

        private void btnupgrade_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}

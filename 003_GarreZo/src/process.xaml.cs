/*
 * Runs a timed progress bar and then an update check. A 100 ms dispatcher timer advances the bar
 * one step per tick while a network is available. On reaching 100 it stops itself, loads active
 * key rows from the CRM database, reads the locally stored activation key and version from
 * Activation.xml, and switches the window to either an upgrade offer or a current-version message.
 * Exceptions from the check and from the upgrade button are appended to ErrorDiscription.xml by
 * ErrorDesc, and the upgrade button starts updatepanels.exe from the application folder and ends
 * this process.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Management;
using System.Data;
using System.Windows.Markup;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for process.xaml
    /// </summary>
    public partial class process : Window
    {
        private DispatcherTimer dpTimer;
        /// <summary>
        /// Filled from the last Code element of Activation.xml during the check and compared
        /// against the Keys column of each active row.
        /// </summary>
        private string xmlkeys;
        private string xmlversion;
        /// <summary>
        /// Highest Version_Series for the software name, as text; empty when no row matches, since
        /// MAX yields a single NULL row and DBNull converts to an empty string.
        /// </summary>
        private string maxver;
        private DateTime xmlDate;
        /// <summary>
        /// Tick counter that doubles as the percentage shown; it advances only on ticks where a
        /// network is reported available, so 100 connected ticks at 100 ms give roughly ten seconds
        /// before the database check.
        /// </summary>
        int count = 0;
        public process()
        {
            
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }


        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

           
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
            dpTimer = new DispatcherTimer();
            dpTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // The timer runs on the UI thread, so the tick handler can touch controls directly; it
            // starts when the window loads, not when it is constructed.
            dpTimer.Interval = TimeSpan.FromMilliseconds(100);
            dpTimer.Start();


        }
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // This only reports that some network interface is up, not that the database is
                // reachable; while it is false the counter freezes and the timer keeps ticking,
                // rewriting the no-access message each time.
                bool isConnected = NetworkInterface.GetIsNetworkAvailable();
                if (isConnected)
                {
                    count = count + 1;
                    this.PBar.Value = count;
                    this.percent.Text = Convert.ToString(count) + "%";
                    // Exact equality is enough because the timer is stopped right away, so count
                    // never passes 100 and the check runs once.
                    if (count == 100)
                    {
                        //stop the dispatcher
                        dpTimer.Stop();
                        

                        using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["CRM"].ConnectionString))
                        {
                            DataSet ds = new DataSet();
                            con.Open();
                            using (SqlCommand cmd = new SqlCommand("Select * from softwarekeytracking where IsStatus=1 order by Activate_on desc", con))
                            {
                                SqlDataAdapter ada = new SqlDataAdapter(cmd);
                                ada.Fill(ds);
                                // The connection is closed after the fill and reopened below for
                                // the version query.
                                con.Close();

                                string xmlpath = AppDomain.CurrentDomain.BaseDirectory + "Activation.xml";
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    XmlDocument doc = new XmlDocument();
                                    // A null resolver stops XmlDocument from fetching external
                                    // DTDs or entities while loading.
                                    doc.XmlResolver = null;
                                    doc.Load(xmlpath);
                                    XmlNodeList nodeList = doc.SelectNodes("Record/Code");
                                    // Each Code element overwrites the three fields, so only the
                                    // last one is used; a missing child node throws
                                    // NullReferenceException and an unparsable Date throws
                                    // FormatException, both ending in ErrorDesc.
                                    foreach (XmlElement el in nodeList)
                                    {
                                        xmlkeys = el.SelectSingleNode("ActivationCode").InnerText;
                                        xmlDate = Convert.ToDateTime(el.SelectSingleNode("Date").InnerText);
                                        xmlversion = el.SelectSingleNode("version").InnerText;

                                    }
                                    doc.Save(xmlpath);
                                    con.Open();
                                    string software_name = "Garrezo";
                                    using (SqlCommand cmd1 = new SqlCommand("select max(Version_Series)as Version_Series from VersionList where software_name=@software_name", con))
                                    {
                                        cmd1.Parameters.AddWithValue("@software_name", software_name);
                                        DataSet ds1 = new DataSet();
                                        SqlDataAdapter ada1 = new SqlDataAdapter(cmd1);
                                        ada1.Fill(ds1);
                                        maxver = ds1.Tables[0].Rows[0]["Version_Series"].ToString();
                                        con.Close();
                                    }
                                    // Every row rewrites the same controls, so what stays visible
                                    // is decided by the last row in Activate_on descending order.
                                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                    {
                                        // The stored key is among the active rows: offer the
                                        // upgrade with the highest version number.
                                        if (xmlkeys == ds.Tables[0].Rows[i]["Keys"].ToString())
                                        {
                                            this.PBar.Visibility = System.Windows.Visibility.Hidden;
                                            this.percent.Visibility = System.Windows.Visibility.Hidden;
                                            this.txtupdate.Visibility = System.Windows.Visibility.Hidden;
                                            this.Message.Visibility = System.Windows.Visibility.Visible;
                                            this.btnupgrade.Visibility = System.Windows.Visibility.Visible;
                                            this.txtversion.Text = "Version " + maxver + " is available for update now.";
                                            this.txtversion.Visibility = System.Windows.Visibility.Visible;
                                        }
                                        else
                                        {
                                            this.PBar.Visibility = System.Windows.Visibility.Hidden;
                                            this.percent.Visibility = System.Windows.Visibility.Hidden;
                                            this.txtupdate.Visibility = System.Windows.Visibility.Hidden;
                                            this.btnupgrade.Visibility = System.Windows.Visibility.Hidden;
                                            this.Message.Visibility = System.Windows.Visibility.Visible;
                                            this.Message.Text = "You are using version " + xmlversion + ".";
                                            this.txtversion.Visibility = System.Windows.Visibility.Visible;
                                            this.txtversion.Text = "Congratulations, this is the very latest  version! ";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.PBar.Visibility = System.Windows.Visibility.Hidden;
                    this.percent.Visibility = System.Windows.Visibility.Hidden;
                    this.txtupdate.Visibility = System.Windows.Visibility.Hidden;
                    this.btnupgrade.Visibility = System.Windows.Visibility.Hidden;
                    this.Message.Visibility = System.Windows.Visibility.Visible;
                    this.Message.Text = "No Internet Access.";
                }
            }
            catch (Exception an)
            {
                // If the failure came after count reached 100, the timer is already stopped, so
                // the check is not retried.
                ErrorDesc(an);
            }
        }
        #region ErrorDesc
        /// <summary>
        /// Appends a Code/Error pair holding the exception's full ToString text (type, message and
        /// stack trace) under the root of ErrorDiscription.xml and saves it; if the file is missing
        /// or not valid XML, the load throws and that exception leaves the calling catch block.
        /// </summary>
        private void ErrorDesc(Exception msg)
        {
            String Path = AppDomain.CurrentDomain.BaseDirectory + "ErrorDiscription.xml";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Path);
            XmlNode code = doc.CreateElement("Code");
            XmlNode error = doc.CreateElement("Error");

            error.InnerText = Convert.ToString(msg);
            code.AppendChild(error);
            doc.DocumentElement.AppendChild(code);
            doc.Save(Path);
        }
        #endregion
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void close_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            // Hides rather than closes, so the window and its timer stay alive and the window can
            // be shown again.
            this.Hide();
        }

        private void btnupgrade_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string Path = AppDomain.CurrentDomain.BaseDirectory;
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = Path + "updatepanels.exe";
                info.WorkingDirectory = Path;
                Process.Start(info);


                // Ends this process right after launching the updater; if Process.Start throws,
                // the exit is skipped and the error is logged.
                System.Environment.Exit(0);
            }
            catch (Exception g)
            {
                ErrorDesc(g);
            }
        }

       
    }
}

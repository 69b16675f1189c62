/*
 * Manages the main window's license state, version notice, error logging and menu navigation.
 * checkregistery reads Activation.xml in the application folder to set IsReg and the PRO or Free
 * widgets. getversion then compares the file's stored version with the highest version series in
 * the CRM database to decide whether the update notice shows. Because it reads IsReg, the top menu
 * and activation handlers call checkregistery first. Failures in these methods go to ErrorDesc,
 * which appends them to a local XML file and, when a ping succeeds, inserts them into an exception
 * table through the shared connection con. The menu handlers swap which panel is visible and which
 * icon is highlighted, and toggle the top and about menus by their sizes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;


namespace GarreZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region registry pro or free
        /// <summary>
        /// Looks only at the first row of the first table in Activation.xml and sets IsReg, the
        /// trial button, the notice, the activation item and the labels from it. A missing file or
        /// column makes ReadXml or the indexer throw, and the exception is handed to ErrorDesc. An
        /// empty table leaves every field and widget as it was.
        /// </summary>
        protected void checkregistery()
        {
             try
             {
                 string pString = AppDomain.CurrentDomain.BaseDirectory + @"Activation.xml";
                 DataSet ds = new DataSet();
                 ds.ReadXml(pString);
                
                 if (ds.Tables[0].Rows.Count > 0)
                 {
                     string strtime = ds.Tables[0].Rows[0]["Date"].ToString();
                     // A row counts as an activation only when Date is non-empty and IsUsed is
                     // exactly "1"; any other IsUsed text falls to the unregistered branch below.
                     if (strtime != "" && ds.Tables[0].Rows[0]["IsUsed"].ToString() == "1")
                     {
                         tDate = ds.Tables[0].Rows[0]["Date"].ToString();
                         offlineversion = ds.Tables[0].Rows[0]["version"].ToString();
                         valid = ds.Tables[0].Rows[0]["validdate"].ToString();   // time pariod 

                         // "OTP" is treated as an activation with no expiry, so Date is never
                         // parsed for it. The trial button is hidden here but shown for the
                         // time-limited kinds. A validdate other than OTP, YYYY or MM matches no
                         // branch and changes nothing.
                         if (valid == "OTP")
                         {
                             IsReg = 1;
                             btnyourtrial.Visibility = Visibility.Hidden;
                             notify.Visibility = Visibility.Hidden;
                             mactive.IsEnabled = false;
                             txtfree.Text = "PRO";
                             txtactive.Text = "Activated";
                         }
                         else
                         {
                             if (valid == "YYYY")
                             {
                                 // Convert.ToDateTime parses Date with the current culture, so a
                                 // value it cannot parse throws into the catch. For example, a
                                 // Date ten months old gives an expiry two months ahead and stays
                                 // PRO under "YYYY", while the same Date under "MM" expired long
                                 // ago.
                                 Dates = Convert.ToDateTime(tDate).AddYears(1);

                                 // The >= comparison keeps the license active up to and including
                                 // the exact expiry moment.
                                 if (Dates >= DateTime.Now)
                                 {
                                     IsReg = 1;
                                     btnyourtrial.Visibility = Visibility.Visible;
                                     mactive.IsEnabled = false;
                                     txtfree.Text = "PRO";
                                     txtactive.Text = "Activated";
                                 }
                                 else
                                 {
                                     IsReg = 0;
                                     btnyourtrial.Visibility = Visibility.Hidden;
                                     notify.Visibility = Visibility.Hidden;
                                     mactive.IsEnabled = true;
                                     txtfree.Text = "Free";
                                     txtactive.Text = "Activate";
                                 }
                             }
                             else if (valid == "MM")
                             {
                                 Dates = Convert.ToDateTime(tDate).AddMonths(1);
                                 if (Dates >= DateTime.Now)
                                 {
                                     IsReg = 1;
                                     btnyourtrial.Visibility = Visibility.Visible;
                                     mactive.IsEnabled = false;
                                     txtfree.Text = "PRO";
                                     txtactive.Text = "Activated";
                                 }
                                 else
                                 {
                                     IsReg = 0;
                                     btnyourtrial.Visibility = Visibility.Hidden;
                                     notify.Visibility = Visibility.Hidden;
                                     mactive.IsEnabled = true;
                                     txtfree.Text = "Free";
                                     txtactive.Text = "Activate";
                                 }
                             }
                         }

                     }
                     else
                     {
                         // Unlike the expired branches, this one does not reset txtfree and
                         // txtactive, so those labels keep whatever text they had before.
                         IsReg = 0;
                         btnyourtrial.Visibility = Visibility.Hidden;
                         notify.Visibility = Visibility.Hidden;
                         mactive.IsEnabled = true;
                     }
                 }

             }
             catch (Exception msg)
             {
                 ErrorDesc(msg);
             }
        }
        
        #endregion
        // This method used get the version
        #region Version History
        protected void getversion()
        {
            // Reads ActivationCode and version from Activation.xml into keys and offlineversion,
            // and queries softwarekeytracking for active rows with that key. It then calls
            // getmaxversion to set onlineversion. The notice shows only when the two versions
            // differ, onlineversion is non-empty and IsReg is 1.
            try
            {
                string pString = AppDomain.CurrentDomain.BaseDirectory + @"Activation.xml";
                DataSet ds = new DataSet();
                 
                ds.ReadXml(pString);


                // With no rows in the file, keys and offlineversion keep the values set by an
                // earlier call.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    keys = ds.Tables[0].Rows[0]["ActivationCode"].ToString();
                    offlineversion = ds.Tables[0].Rows[0]["version"].ToString();
                }

                string connectionString = ConfigurationManager.ConnectionStrings["CRM"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    DataSet ds1 = new DataSet();
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("Select * from softwarekeytracking where IsStatus=1 and keys=@keys", conn))
                    {
                        // A null key is replaced by an empty string so the parameter always
                        // carries a value. An empty key simply matches no rows.
                        cmd.Parameters.AddWithValue("@keys", keys ?? string.Empty);
                        SqlDataAdapter dap = new SqlDataAdapter(cmd);
                        dap.Fill(ds1);
                        conn.Close();

                        // Called after this connection is closed because getmaxversion opens its
                        // own connection. It runs before the comparison below so that
                        // onlineversion is current. If it fails, onlineversion keeps its previous
                        // value.
                        getmaxversion();

                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            // When several rows match, onlinekey ends up holding the key from the
                            // last row read.
                            for (int j = 0; j < ds1.Tables[0].Rows.Count; j++)
                            {
                                onlinekey = ds1.Tables[0].Rows[j]["keys"].ToString();
                                onlineversion = onlineversion;
                            }
                        }
                    }

                    // This is plain string equality, so "1.10" and "1.1" count as different
                    // versions and would show the notice.
                    if (offlineversion == onlineversion)
                    {
                        notify.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        // An empty onlineversion means no version was found online. An
                        // unregistered copy never gets the notice.
                        if ((onlineversion != "") && (IsReg == 1))
                        {

                            notify.Visibility = Visibility.Visible;


                        }
                        else
                        {
                            notify.Visibility = Visibility.Hidden;
                        }
                    }
                }

            }
            catch (Exception msg)
            {
                ErrorDesc(msg);
            }
            
        }
        // This method used get the max version
        protected void getmaxversion()
        {
            // Sets onlineversion to the highest Version_Series listed for this software name. MAX
            // always returns exactly one row, so Rows[0] exists even when nothing matches. In that
            // case the value is DBNull, whose ToString is an empty string, and getversion then
            // keeps the notice hidden.
            try
            {
                string connectionString = ConfigurationManager.ConnectionStrings["CRM"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    DataSet ds1 = new DataSet();
                    conn.Open();

                    string softwarename = "GarreZo";
                    using (SqlCommand cmd = new SqlCommand("select max(Version_Series)as Version_Series from VersionList where software_name=@softwarename", conn))
                    {
                        cmd.Parameters.AddWithValue("@softwarename", softwarename);
                        SqlDataAdapter dap = new SqlDataAdapter(cmd);
                        dap.Fill(ds1);

                        onlineversion = ds1.Tables[0].Rows[0]["Version_Series"].ToString();
                        conn.Close();
                    }
                }
            }
            catch (Exception msg)
            {
                ErrorDesc(msg); 
            }
        }
        #endregion

        #region ErrorDescription
        /// <summary>
        /// Appends a Code element holding one Error element with the exception text under the root
        /// of ErrorDiscription.xml, then saves the file. If the file is missing or has no root
        /// element, Load or AppendChild throws, and that exception leaves ErrorDesc into the
        /// caller's catch block.
        /// </summary>
        private void ErrorDesc(Exception msg)
        {
            string pString = AppDomain.CurrentDomain.BaseDirectory + @"ErrorDiscription.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(pString);

            XmlNode root = doc.CreateElement("Code");


            XmlNode code = doc.CreateElement("Error");
            // Convert.ToString on an exception gives its full ToString output: the type, the
            // message and the stack trace.
            code.InnerText = Convert.ToString(msg);
            root.AppendChild(code);

            doc.DocumentElement.AppendChild(root);
            doc.Save(pString);

            // The database report is tried only after the ping check succeeds. The local XML
            // record is written either way.
            bool isOnline = IsConnectedToInternet();

            if (isOnline)
            {
                // The error is already saved above; a report that fails must not throw from the
                // caller's catch, and the shared connection is closed for the next report.
                try
                {
                    geterrorinfoonline(msg);
                }
                catch { }
                finally
                {
                    con.Close();
                }
            }
        }
        // This method used get the error info and insert into database
        private void geterrorinfoonline(Exception msg)
        {
            // Builds one Exception_Tracking row from the host name, the first resolved address and
            // the current time. It opens the shared field con, so con must be closed when this
            // starts; opening a connection that is already open throws. The finally in ErrorDesc
            // closes con again when the insert fails partway.
            string host = System.Net.Dns.GetHostName();
            // AddressList[0] is simply the first address DNS returns for the host, which may be
            // IPv4 or IPv6.
            string IP = System.Net.Dns.GetHostByName(host).AddressList[0].ToString();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            string macAddresses = string.Empty;

            // Keeps the first non-empty physical address. An interface whose address is empty,
            // such as loopback, leaves the string empty so the next interface is tried, and once
            // one is found every later interface is skipped.
            foreach (NetworkInterface nic in nics)
            {
                if (macAddresses == string.Empty)
                {
                    IPInterfaceProperties properties = nic.GetIPProperties();

                    macAddresses = nic.GetPhysicalAddress().ToString();
                }
            }


            string software = "GarreZo";
            DateTime dt = DateTime.Now;
            
            con.Open();
            string appendQuery = "INSERT INTO Exception_Tracking (Exception,ip,hostname,datetime,software) VALUES (@Exception,@ip,@hostname,@datetime,@software)";
            SqlCommand cmd = new SqlCommand(appendQuery, con);
            cmd.Parameters.Add("@Exception", SqlDbType.VarChar).Value = Convert.ToString(msg);
            cmd.Parameters.Add("@ip", SqlDbType.VarChar).Value = IP;
            cmd.Parameters.Add("@hostname", SqlDbType.VarChar).Value = host;
            // The DateTime is sent in a VarChar parameter, so the provider converts it to text.
            cmd.Parameters.Add("@datetime", SqlDbType.VarChar).Value = dt;
            cmd.Parameters.Add("@software", SqlDbType.VarChar).Value = software;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            con.Close();

        }

        #endregion

        #region Check Internet Connection
        /// <summary>
        /// Pings a fixed host name with a 3000 ms timeout and returns true only on
        /// IPStatus.Success. A timeout, an unreachable host or an exception, such as a failed name
        /// lookup, all give false.
        /// </summary>
        public bool IsConnectedToInternet()
        {
            // Ping takes a host name, not a URL.
            String host = "www.lanbevik.com";
            bool result = false;
            Ping p = new Ping();
            try
            {
                PingReply reply = p.Send(host, 3000);
                if (reply.Status == IPStatus.Success)
                    return true;
            }
            catch { }
            return result;
        }
        #endregion

        #region Menu Controls
        /// <summary>
        /// Shows the home panel, hides the update and settings panels, and switches the icons so
        /// only home looks selected. GoToHome calls this with a null e, and the body never reads
        /// sender or e.
        /// </summary>
        private void grdHome_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            home.Visibility = Visibility.Visible;
            Update.Visibility = Visibility.Hidden;
            Setting.Visibility = Visibility.Hidden;
            grdHome.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Home_35x35_select.png"));
            update.Source = new BitmapImage(new Uri("pack://application:,,,/Images/updatesoft.png"));
            Tools.Source = new BitmapImage(new Uri("pack://application:,,,/Images/setting_icon.png"));
            btnyourtrial.Source = new BitmapImage(new Uri("pack://application:,,,/Images/update.png"));

        }

        public void GoToHome()
        {
            grdHome_MouseLeftButtonDown(grdHome, null);
        }
        #endregion

        #region update menu click
        /// <summary>
        /// Calls scan first so outdatedDrivers is current, then counts Record/Code nodes in
        /// Drivers\Upgradexmlinfo.xml. The update panel opens when either source has entries.
        /// Otherwise a message box is shown, and the home panel is restored only when it returns
        /// "1". There is no try here, so a missing XML file throws to the caller.
        /// </summary>
        private void update_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            scan(); 
            string pString = AppDomain.CurrentDomain.BaseDirectory + @"Drivers\Upgradexmlinfo.xml";
            XmlDocument currentXML = new XmlDocument();
            currentXML.Load(pString);
            XmlNodeList nodeCount = currentXML.SelectNodes("Record/Code");
            if (outdatedDrivers.Rows.Count > 0 || nodeCount.Count > 0)
            {
                home.Visibility = Visibility.Hidden;
                Update.Visibility = Visibility.Visible;
                Setting.Visibility = Visibility.Hidden;
                grdHome.Source = new BitmapImage(new Uri("pack://application:,,,/Images/home_35x35.png"));
                update.Source = new BitmapImage(new Uri("pack://application:,,,/Images/updatesoft_hov_select.png"));
                Tools.Source = new BitmapImage(new Uri("pack://application:,,,/Images/setting_icon.png"));
                btnyourtrial.Source = new BitmapImage(new Uri("pack://application:,,,/Images/update.png"));
                // The second progress bar and its percent text start hidden each time the update
                // panel is opened.
                PBar1.Visibility = Visibility.Hidden;
                txtpercent1.Visibility = Visibility.Hidden;
            }
            else
            {
                string dpMessage = Message.ShowBox("_blank");
                if (dpMessage == "1")
                {
                    home.Visibility = Visibility.Visible;
                    Update.Visibility = Visibility.Hidden;
                    Setting.Visibility = Visibility.Hidden;

                }
            }
        }

        /// <summary>
        /// Lets other code open the update view by running the menu handler directly with a null e.
        /// </summary>
        public void GoToUpdater()
        {
            update_MouseLeftButtonDown(update, null);
        }
        #endregion
        #region Settings menu click
        private void backsettings_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GoToHome();
        }

        /// <summary>
        /// Shows the settings panel and highlights only the settings icon, hiding home and update.
        /// </summary>
        private void Tools_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            home.Visibility = Visibility.Hidden;
            Update.Visibility = Visibility.Hidden;
            Setting.Visibility = Visibility.Visible;
            grdHome.Source = new BitmapImage(new Uri("pack://application:,,,/Images/home_35x35.png"));
            update.Source = new BitmapImage(new Uri("pack://application:,,,/Images/updatesoft.png"));
            Tools.Source = new BitmapImage(new Uri("pack://application:,,,/Images/setting_icon_select.png"));
            btnyourtrial.Source = new BitmapImage(new Uri("pack://application:,,,/Images/update.png"));

        }
        #endregion

        #region Update Menu Click
        /// <summary>
        /// Highlights the trial/update icon and opens a process window owned by this window. Show
        /// is non-modal, so each click opens another instance.
        /// </summary>
        private void btnyourtrial_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            grdHome.Source = new BitmapImage(new Uri("pack://application:,,,/Images/home_35x35.png"));
            update.Source = new BitmapImage(new Uri("pack://application:,,,/Images/updatesoft.png"));
            Tools.Source = new BitmapImage(new Uri("pack://application:,,,/Images/setting_icon.png"));
            btnyourtrial.Source = new BitmapImage(new Uri("pack://application:,,,/Images/update-select.png"));
            process objupd = new process();
            objupd.Owner = this;
            objupd.Show();

        }
        #endregion
        #region Close Click
        /// <summary>
        /// Environment.Exit ends the whole process at once with exit code 0, including any other
        /// open windows.
        /// </summary>
        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Environment.Exit(0);
        }
        #endregion

        #region Window Drag
        /// <summary>
        /// DragMove needs the left button held down, which this MouseLeftButtonDown handler
        /// guarantees.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion

        #region Minimize Click
        private void mini_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        #endregion

        #region Top Menu Click
        /// <summary>
        /// Refreshes the license and version state each time the arrow is clicked, then toggles the
        /// top menu. A height below 1 counts as closed: opening sets the upper menu to 150 and the
        /// body to 588 and shows the arrow, while closing sets both to 0.
        /// </summary>
        private void Grid_MouseLeftButtonDown_3(object sender, MouseButtonEventArgs e)
        {
            checkregistery();
            getversion();
            if (topupermenu.Height < 1)
            {
                imgdownmenu.Source = new BitmapImage(new Uri("pack://application:,,,/Images/up_arrow.png"));
                topupermenu.Height = 150;
                topmenu.Height = 588;
                topmenu.Margin = new Thickness(0, 50, 0, 0);
                arr.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                imgdownmenu.Source = new BitmapImage(new Uri("pack://application:,,,/Images/down_arrow.png"));
                topupermenu.Height = 0;
                topmenu.Height = 0;
                topmenu.Margin = new Thickness(0, 50, 0, 0);
                arr.Visibility = System.Windows.Visibility.Hidden;
                
            }
        }
        #endregion
        #region Activation Click
        /// <summary>
        /// Refreshes the license and version state before opening the non-modal Registration window
        /// owned by this window.
        /// </summary>
        private void mactive_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            checkregistery();
            getversion();
            Registration objactivate = new Registration();
            objactivate.Owner = this;
            objactivate.Show();

        }
        #endregion
        #region User Guide Click

        /// <summary>
        /// Process.Start with an address opens the user guide in the system's default handler.
        /// </summary>
        private void muserguide_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("https://lanbevik.com/manuals/GarreZo-Guide.pdf");
        }
        #endregion
        #region About Click
        /// <summary>
        /// When the about panel is collapsed (width below 1), it is animated from 0 to 656 over
        /// half a second. With FillBehavior.Stop the property returns to its local value once the
        /// animation ends, so Width is also set to 656 directly to keep the panel open. The top
        /// menu's upper part is closed and the body grows to 638.
        /// </summary>
        private void mabout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (topuperaboutmenu.Width < 1)
            {
                Storyboard storyboard = new Storyboard();
                storyboard.FillBehavior = FillBehavior.Stop;
                DoubleAnimation da = new DoubleAnimation();
                da.From = 0;
                da.To = 656;
                da.Duration = TimeSpan.FromSeconds(.5);
                Storyboard.SetTarget(da, topuperaboutmenu);
                Storyboard.SetTargetProperty(da, new PropertyPath("Width"));
                storyboard.Children.Add(da);
                storyboard.Begin();

                topuperaboutmenu.Width = 656;
                topupermenu.Height = 0;
                topmenu.Margin = new Thickness(0, 0, 0, 0);
                topmenu.Height = 638;
            }
            else
            {
                topupermenu.Height = 638;
                topmenu.Margin = new Thickness(0, 50, 0, 0);
                topmenu.Height = 0;
                topuperaboutmenu.Width = 656;
            }
        }
        /// <summary>
        /// Clicking the menu body closes whichever menu is open, the top or the about panel, and
        /// resets the arrow. It does nothing when both are already closed.
        /// </summary>
        private void topmenu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (topupermenu.Height > 0 || topuperaboutmenu.Width > 0)
            {
                topupermenu.Height = 0;
                topuperaboutmenu.Width = 0;
                topmenu.Height = 0;
                arr.Visibility = System.Windows.Visibility.Hidden;
               imgdownmenu.Source = new BitmapImage(new Uri("pack://application:,,,/Images/down_arrow.png"));
            }
        }
        #endregion
        #region About Close
        /// <summary>
        /// Mirrors the opening animation from 656 down to 0. The local Width is set to 0 so the
        /// panel stays closed after FillBehavior.Stop releases the property, and the top menu is
        /// restored to its open sizes of 150 and 588.
        /// </summary>
        private void closeabout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (topuperaboutmenu.Width > 0)
            {
                Storyboard storyboard = new Storyboard();
                storyboard.FillBehavior = FillBehavior.Stop;
                DoubleAnimation da = new DoubleAnimation();
                da.From = 656;
                da.To = 0;
                da.Duration = TimeSpan.FromSeconds(.5);
                Storyboard.SetTarget(da, topuperaboutmenu);
                Storyboard.SetTargetProperty(da, new PropertyPath("Width"));
                storyboard.Children.Add(da);
                storyboard.Begin();
                topuperaboutmenu.Width = 0;
                topupermenu.Height = 150;
                topmenu.Margin = new Thickness(0, 50, 0, 0);
                topmenu.Height = 588;

            }
        }
        #endregion
        #region About lanbevik
        /// <summary>
        /// Opens the product website in the default browser.
        /// </summary>
        private void lanbevik_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.lanbevik.com/");
        }

        /// <summary>
        /// Reuses the website handler. MouseButtonEventArgs derives from RoutedEventArgs, so e can
        /// be passed straight through.
        /// </summary>
        private void buyonline_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lanbevik_Click(sender, e);
        }
        #endregion
        #region EndUser Agreement
        private void End_Click(object sender, RoutedEventArgs e)
        {

            Process.Start("https://www.lanbevik.com/eula/");
        }
        #endregion
        #region Privacy
        private void Privacy_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.lanbevik.com/privacy/");
        }
        #endregion
        #region Feedback
        /// <summary>
        /// Opens the customer support page, which serves as the feedback link.
        /// </summary>
        private void here_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.lanbevik.com/customer-support/");
        }
        #endregion


        #region Analyze
        private void btnAnalyze_Click_1(object sender, RoutedEventArgs e)
        {
            // Restarts the analysis progress: count goes back to 0 before a fresh 200 ms
            // DispatcherTimer is created, and its ticks run dispatcherTimer_Tick on the UI thread
            // about five times a second.
            count = 0;
            // A click while a timer runs replaces it, so the old one is stopped first.
            if (dpTimer != null)
            {
                dpTimer.Stop();
            }
            dpTimer = new DispatcherTimer();
            dpTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dpTimer.Interval = TimeSpan.FromMilliseconds(200);
            dpTimer.Start();
            // The percent text and progress bar are shown only after the timer has started.
            txtpercent.Visibility = Visibility.Visible;
            PBar.Visibility = Visibility.Visible;
            
        }

  #endregion
    }
}

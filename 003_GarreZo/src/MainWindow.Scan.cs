/*
 * Runs the driver scan and driver install screens of the main window from timer ticks that raise a
 * shared percentage counter, count. During a scan, the tick at 50 rewrites Dirfile\filelist.xml
 * from the signed-driver list that WMI reports. If Drivers\Upgradexmlinfo.xml holds no Code
 * records yet, that tick also looks up each device's compatible ID online and appends any
 * driver-pack link it finds. At 100, scan() compares the two files and fills outdatedDrivers and
 * the up-to-date list. During an install, the tick at 70 downloads and unpacks the pack for each
 * selected outdated driver, places one renamed inf in the Windows INF folder, marks the record
 * done and drops the row. The XML files, both DataTables, count and many string fields carry state
 * from one step to the next.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each tick adds one to count and shows it as the install percentage. All the install work
        /// happens inside the single tick that reaches 70. The tick that reaches 100 brings back
        /// the results view and calls scan() again. count is shared with dispatcherTimer_Tick. The
        /// checks use ==, so a run that starts with count already above 70 or 100 never does that
        /// work.
        /// </summary>
        private void installSelectedTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // One per tick, so the install step runs on the seventieth tick after count was
                // reset to 0.
                count++;
                txtpercent1.Text = "Installing:(" + Convert.ToString(count) + "%)";
                PBar1.Value = count;
                // dpTimer is stopped for the whole install and started again at the end, so the
                // bar only moves on toward 100 once the downloads and file moves are done.
                if (count == 70)
                {
                    dpTimer.Stop();
                    // Every selected row is compared with every outdated row. Both are matched
                    // only by the Device text.
                    for (int k = 0; k < selectedDrivers.Rows.Count; k++)
                    {
                        string downdriver = selectedDrivers.Rows[k]["Device"].ToString();
                        for (int j = 0; j < outdatedDrivers.Rows.Count; j++)
                        {
                            string outdriver = outdatedDrivers.Rows[j]["Device"].ToString();
                            string comp = outdatedDrivers.Rows[j]["CompatID"].ToString();
                            // IsVisited is a string column. scan() fills it with false, which is
                            // stored as "False", so a row is only installed after something sets
                            // it to "True".
                            String rem = outdatedDrivers.Rows[j]["IsVisited"].ToString();
                            // The id is read now so that, after the install, the row at index j
                            // can be checked to still be the same row before it is deleted.
                            string id = outdatedDrivers.Rows[j]["id"].ToString();

                            if (downdriver == outdriver && rem == "True")
                            {


                                // Upgradexmlinfo.xml is loaded again for every matching outdated
                                // row. Its records come from upgradexmldata.
                                string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";
                                XmlDocument doc = new XmlDocument();
                                doc.Load(path);
                                XmlNodeList xnList = doc.SelectNodes("Record/Code");
                                foreach (XmlElement xe in xnList)
                                {
                                    String device = xe.SelectSingleNode("device").InnerText;
                                    String CompatIDs = xe.SelectSingleNode("CompatID").InnerText;
                                    string Zipnames = xe.SelectSingleNode("Zipname").InnerText;
                                    string InfNames = xe.SelectSingleNode("InfName").InnerText;
                                    string links = xe.SelectSingleNode("link").InnerText;

                                    // The downloaded zip is saved under Drivers with the record's
                                    // Zipname, so a later download with the same name overwrites
                                    // it.
                                    string fileName = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\" + Zipnames;


                                    // A record only applies when both the device name and the full
                                    // CompatID match. scandriver stores the full CompatID, not the
                                    // shortened lookup key.
                                    if (downdriver == device && comp == CompatIDs)
                                    {


                                        // Activation.xml keeps a count of installs. If its first
                                        // table has no rows, kcount keeps whatever value the field
                                        // already held.
                                        string fileDownloadPath = AppDomain.CurrentDomain.BaseDirectory + "Activation.xml";
                                        System.Data.DataSet DS = new System.Data.DataSet();
                                        DS.ReadXml(fileDownloadPath);

                                        if (DS.Tables[0].Rows.Count > 0)
                                        {

                                            kcount = Convert.ToInt32(DS.Tables[0].Rows[0]["Count"].ToString());
                                        }

                                        // Below 3 recorded installs the install goes ahead at
                                        // once. Otherwise it needs checkregistery() to leave IsReg
                                        // at 1. For example, Count 2 allows this install and then
                                        // writes 3, so the next install takes the else branch.
                                        if (kcount < 3)
                                        {


                                            // Appending the empty string changes nothing. The path
                                            // ends in a backslash and is the extraction root for
                                            // every pack.
                                            string extractPath = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Download\\" + "";



                                            // Subfolders left by an earlier extraction are removed
                                            // first, because ExtractToDirectory throws when a file
                                            // it would write already exists. Only directories are
                                            // removed; loose files at the top level stay.
                                            string[] myDirec = System.IO.Directory.GetDirectories(extractPath);
                                            foreach (string myDir in myDirec)
                                            {
                                                if (System.IO.Directory.Exists(myDir))
                                                {


                                                    System.IO.Directory.Delete(myDir, true);
                                                }
                                            }

                                            using (WebClient wc = new WebClient())
                                            {
                                                // A failed download throws a WebException. The outer
                                                // catch then ends the whole tick, and dpTimer,
                                                // already stopped, is not started again.
                                                wc.DownloadFile(links, fileName);
                                            }

                                            ZipFile.ExtractToDirectory(fileName, extractPath);

                                            // Only files in directories exactly five levels below
                                            // extractPath are examined. For example, the files in
                                            // Download\A\B\C\D\E are seen, but files at shallower
                                            // or deeper levels are not.
                                            string[] direcArchtectures = System.IO.Directory.GetDirectories(extractPath);
                                            foreach (string direcArchtecture in direcArchtectures)
                                            {

                                                string[] direc1 = System.IO.Directory.GetDirectories(direcArchtecture);
                                                foreach (string direcs1 in direc1)
                                                {
                                                    string[] direc2 = System.IO.Directory.GetDirectories(direcs1);
                                                    foreach (string direcs2 in direc2)
                                                    {
                                                        string[] direc3 = System.IO.Directory.GetDirectories(direcs2);
                                                        foreach (string direcs3 in direc3)
                                                        {
                                                            string[] direc4 = System.IO.Directory.GetDirectories(direcs3);

                                                            foreach (string direcs4 in direc4)
                                                            {
                                                                string[] files = System.IO.Directory.GetFiles(direcs4, "*.*");
                                                                foreach (string file in files)
                                                                {

                                                                    // The short name is everything after the last
                                                                    // backslash. The comparison is exact and
                                                                    // case-sensitive.
                                                                    string fileShortName = file.Substring(file.LastIndexOf("\\") + 1);
                                                                    if (fileShortName == "rt640x86.inf")
                                                                    {



                                                                        // The matched inf is first renamed to oem50.inf
                                                                        // inside its own folder. That move throws if an
                                                                        // oem50.inf already exists there.
                                                                        string newname = "oem50.inf";
                                                                        string new_target = System.IO.Path.Combine(direcs4, newname);


                                                                        System.IO.FileInfo infFile = new System.IO.FileInfo(file);
                                                                        infFile.MoveTo(direcs4 + "\\" + newname);





                                                                        // The destination is in the Windows INF folder, and
                                                                        // writing there needs administrator rights.
                                                                        string deldestPath = "C:\\Windows\\INF\\" + newname;

                                                                        DirectoryInfo infFolder = new System.IO.DirectoryInfo("C:\\Windows\\INF\\");

                                                                        // If the INF folder already holds an oem50.inf, it
                                                                        // is deleted and the renamed file is moved in its
                                                                        // place.
                                                                        foreach (System.IO.FileInfo infInFolder in infFolder.GetFiles())
                                                                        {
                                                                            if (infInFolder.Name == "oem50.inf")
                                                                            {
                                                                                System.IO.FileInfo delfile = new System.IO.FileInfo(deldestPath);
                                                                                if (delfile.Exists)
                                                                                {
                                                                                    delfile.Delete();
                                                                                }

                                                                                System.IO.FileInfo renamedInf = new System.IO.FileInfo(new_target);
                                                                                renamedInf.MoveTo(deldestPath);

                                                                            }


                                                                        }
                                                                        // The inf is placed even when the folder holds no older one.
                                                                        if (!File.Exists(deldestPath))
                                                                        {
                                                                            // After the loop has already moved the file,
                                                                            // deldestPath exists, so this move is skipped and
                                                                            // never runs twice.
                                                                            new FileInfo(new_target).MoveTo(deldestPath);
                                                                        }







                                                                    }


                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Setting Isstatus to "1" makes scan() ignore this
                                            // record from now on, because scan() only considers
                                            // records whose Isstatus is "0".
                                            xe.SelectSingleNode("Isstatus").InnerText = "1";

                                            // Every Code record in Activation.xml gets Count set
                                            // to kcount + 1. For example, a kcount of 0 is written
                                            // as "1".
                                            string fileDownloadPath1 = AppDomain.CurrentDomain.BaseDirectory + "Activation.xml";
                                            XmlDocument doc1 = new XmlDocument();
                                            doc1.Load(fileDownloadPath1);
                                            XmlNodeList xnList1 = doc1.SelectNodes("Record/Code");
                                            foreach (XmlElement xe1 in xnList1)
                                            {

                                                xe1.SelectSingleNode("Count").InnerText = Convert.ToString((kcount + 1));

                                            }
                                            doc1.Save(fileDownloadPath1);






                                            // The upgrade record is saved only after the
                                            // Activation count has been written.
                                            xe.SelectSingleNode("Isstatus").InnerText = "1";
                                            doc.Save(path);
                                            // Deleting the row and calling AcceptChanges removes
                                            // it from the table at once, so the rows after it
                                            // shift down by one index.
                                            DataRow datarw = outdatedDrivers.Rows[j];
                                            if (datarw[0].ToString() == id)
                                            {
                                                datarw[0] = string.Empty;
                                                datarw.Delete();
                                                outdatedDrivers.AcceptChanges();
                                                // The next row now sits at j.
                                                j--;
                                                // Leaving the record loop means one upgrade record
                                                // is installed per outdated row. The j loop then
                                                // continues from the decremented index.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // The install count is not increased in this branch.
                                            // It depends only on IsReg after checkregistery() has
                                            // run.
                                            checkregistery();
                                            if (IsReg == 1)
                                            {


                                                // The same clean, download, extract and inf
                                                // placement as the branch above. The two copies must
                                                // be changed together.
                                                string extractPath1 = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Download\\" + "";



                                                string[] myDirec1 = System.IO.Directory.GetDirectories(extractPath1);
                                                foreach (string myDir in myDirec1)
                                                {
                                                    if (System.IO.Directory.Exists(myDir))
                                                    {


                                                        System.IO.Directory.Delete(myDir, true);
                                                    }
                                                }

                                                using (WebClient wc = new WebClient())
                                                {
                                                    wc.DownloadFile(links, fileName);
                                                }

                                                ZipFile.ExtractToDirectory(fileName, extractPath1);

                                                string[] direcArchtectures1 = System.IO.Directory.GetDirectories(extractPath1);
                                                foreach (string direcArchtecture in direcArchtectures1)
                                                {

                                                    string[] direc1 = System.IO.Directory.GetDirectories(direcArchtecture);
                                                    foreach (string direcs1 in direc1)
                                                    {
                                                        string[] direc2 = System.IO.Directory.GetDirectories(direcs1);
                                                        foreach (string direcs2 in direc2)
                                                        {
                                                            string[] direc3 = System.IO.Directory.GetDirectories(direcs2);
                                                            foreach (string direcs3 in direc3)
                                                            {
                                                                string[] direc4 = System.IO.Directory.GetDirectories(direcs3);

                                                                foreach (string direcs4 in direc4)
                                                                {
                                                                    string[] files = System.IO.Directory.GetFiles(direcs4, "*.*");
                                                                    foreach (string file in files)
                                                                    {

                                                                        string fileShortName = file.Substring(file.LastIndexOf("\\") + 1);
                                                                        if (fileShortName == "rt640x86.inf")
                                                                        {



                                                                            string newname = "oem50.inf";
                                                                            string new_target = System.IO.Path.Combine(direcs4, newname);


                                                                            System.IO.FileInfo infFile = new System.IO.FileInfo(file);
                                                                            infFile.MoveTo(direcs4 + "\\" + newname);





                                                                            string deldestPath = "C:\\Windows\\INF\\" + newname;

                                                                            DirectoryInfo infFolder = new System.IO.DirectoryInfo("C:\\Windows\\INF\\");

                                                                            foreach (System.IO.FileInfo infInFolder in infFolder.GetFiles())
                                                                            {
                                                                                if (infInFolder.Name == "oem50.inf")
                                                                                {
                                                                                    System.IO.FileInfo delfile = new System.IO.FileInfo(deldestPath);
                                                                                    if (delfile.Exists)
                                                                                    {
                                                                                        delfile.Delete();
                                                                                    }

                                                                                    System.IO.FileInfo renamedInf = new System.IO.FileInfo(new_target);
                                                                                    renamedInf.MoveTo(deldestPath);

                                                                                }


                                                                            }
                                                                            // The inf is placed even when the folder holds no older one.
                                                                            if (!File.Exists(deldestPath))
                                                                            {
                                                                                new FileInfo(new_target).MoveTo(deldestPath);
                                                                            }







                                                                        }


                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }








                                                // The record is marked done and saved.
                                                // Activation.xml is left unchanged here.
                                                xe.SelectSingleNode("Isstatus").InnerText = "1";

                                                doc.Save(path);



                                                // Removing the row works the same way as in the
                                                // branch above.
                                                DataRow datarw = outdatedDrivers.Rows[j];
                                                if (datarw[0].ToString() == id)
                                                {
                                                    datarw[0] = string.Empty;
                                                    datarw.Delete();
                                                    outdatedDrivers.AcceptChanges();
                                                    // The next row now sits at j.
                                                    j--;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // Registration opens as an owned window and the
                                                // whole install stops: rows not yet processed are
                                                // skipped, the progress controls are hidden, count
                                                // goes back to 0, and dpTimer stays stopped.
                                                Registration rg = new Registration();
                                                rg.Owner = this;
                                                rg.Show();

                                                MainWindow pm = new MainWindow();
                                                txtpercent1.Visibility = Visibility.Hidden;
                                                PBar1.Visibility = Visibility.Hidden;
                                                chk11.Visibility = Visibility.Hidden;
                                                h1.Visibility = Visibility.Visible;
                                                h2.Visibility = Visibility.Visible;
                                                subh1.Visibility = Visibility.Visible;
                                                count = 0;
                                                return;
                                            }

                                        }
                                    }

                                }














                            }



                        }







                    }



                    // Runs only after all rows have been processed. "/r" restarts the machine and
                    // "/t 0" means no delay.
                    if (chk11.IsChecked == true)
                    {
                        System.Diagnostics.Process.Start("shutdown", "/r /t 0");
                    }
                    // Starting the timer again lets count climb on to 100 for the results view.
                    dpTimer.Start();
                }
                // Switches from the home panel to the Update panel and rebuilds the results.
                if (count == 100)
                {
                    dpTimer.Stop();
                    txtpercent1.Visibility = Visibility.Hidden;
                    PBar1.Visibility = Visibility.Hidden;
                    chk11.Visibility = Visibility.Hidden;
                    h1.Visibility = Visibility.Visible;
                    h2.Visibility = Visibility.Visible;
                    subh1.Visibility = Visibility.Visible;
                    this.home.Visibility = Visibility.Hidden;
                    this.Update.Visibility = Visibility.Visible;



                    string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";


                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    XmlNodeList xnList = doc.SelectNodes("Record/Code");
                    // An upgrade file with no Code records shows the "_blank" message. A result of
                    // "1" keeps the Update panel in front.
                    if (xnList.Count < 1)
                    {
                        string result = Message.ShowBox("_blank");
                        if (result == "1")
                        {
                            this.Update.Visibility = Visibility.Visible;
                            this.home.Visibility = Visibility.Hidden;


                        }
                    }
                    else
                    {
                        // Installed records now have Isstatus "1", so scan() no longer lists their
                        // devices as outdated.
                        scan();
                        // total is the size of the up-to-date list and detect is the number of
                        // outdated rows. For example, 120 and 4 give "UpToDate (116)".
                        filename.Text = "UpToDate (" + Convert.ToString(Convert.ToInt32(total) - Convert.ToInt32(detect)) + ")";

                        int DS = outdatedDrivers.Rows.Count;

                        // Both detect and the current row count must be above zero before the
                        // outdated headline is shown.
                        if (Convert.ToInt32(detect) > 0 && DS > 0)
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

                }
            }

            catch (Exception ex)
            {
                ErrorDesc(ex);
            }

        }
        /// <summary>
        /// Drives the scan progress. At 50 it rebuilds filelist.xml and runs the online lookup if
        /// no upgrade records exist. At 70 it calls scandriverMore under the same check. At 100 it
        /// shows the results. The lookup only runs while Upgradexmlinfo.xml has no Code elements,
        /// so once any record exists, later scans reuse the stored links.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try

            {
                count++;
                // Shows the plain percentage, for example "50%".
                txtpercent.Text = Convert.ToString(count) + "%";
                PBar.Value = count;

                if (count == 50)
                {
                    dpTimer.Stop();
                    // The device list is rewritten first, so both the lookup below and scan() at
                    // 100 read this run's devices.
                    filelistdata();

                    string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";


                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    XmlNodeList xnList = doc.SelectNodes("Record/Code");
                    // scandriver only runs when the upgrade file has no Code records yet.
                    if (xnList.Count < 1)
                    {
                        scandriver();

                    }
                    // Starting the timer again lets count move on toward 70.
                    dpTimer.Start();
                }

                if (count == 70)
                {
                    dpTimer.Stop();

                    string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";


                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    XmlNodeList xnList = doc.SelectNodes("Record/Code");
                    // The file is read again, so scandriverMore runs only when the lookup at 50
                    // added no records.
                    if (xnList.Count < 1)
                    {

                        scandriverMore();
                    }
                    dpTimer.Start();
                }
                // At 100 the Update panel replaces the home and Setting panels.
                if (count == 100)
                {
                    dpTimer.Stop();
                    txtpercent.Visibility = Visibility.Hidden;
                    PBar.Visibility = Visibility.Hidden;
                    this.home.Visibility = Visibility.Hidden;
                    this.Update.Visibility = Visibility.Visible;
                    this.Setting.Visibility = Visibility.Hidden;
                    string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";


                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    XmlNodeList xnList = doc.SelectNodes("Record/Code");
                    // Still no upgrade records after both lookups means there is nothing to
                    // compare, so the "_blank" message is shown.
                    if (xnList.Count < 1)
                    {
                        string result = Message.ShowBox("_blank");
                        if (result == "1")
                        {
                            this.Update.Visibility = Visibility.Visible;
                            this.home.Visibility = Visibility.Hidden;
                            this.Setting.Visibility = Visibility.Hidden;

                        }
                    }
                    else
                    {
                        // scan() fills the lists and counters. Unlike the install tick, only
                        // detect decides which headline is shown here.
                        scan();
                        filename.Text = "UpToDate (" + Convert.ToString(Convert.ToInt32(total) - Convert.ToInt32(detect)) + ")";

                        if (Convert.ToInt32(detect) > 0)
                        {
                            h1.Text = "You have";
                            h2.Text = detect + " outdated drivers";
                            subh1.Text = "We scanned " + total + " drivers";
                            h1.Visibility = Visibility.Visible;
                            h2.Visibility = Visibility.Visible;

                            h3.Visibility = Visibility.Hidden;
                            chkOutdate.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            chkOutdate.Visibility = Visibility.Hidden;
                            h3.Text = "Your drivers are updated";
                            h3.Visibility = Visibility.Visible;
                            h1.Visibility = Visibility.Hidden;
                            h2.Visibility = Visibility.Hidden;
                            subh1.Text = "We scanned " + total + " drivers";
                        }


                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception ends this tick at ErrorDesc. If it happens after dpTimer.Stop, the
                // timer stays stopped.
                ErrorDesc(ex);
            }

        }
        /// <summary>
        /// Opens the pcinfo window, owned by this window, without waiting for it to close.
        /// </summary>
        private void btnRunCleaner_Click(object sender, RoutedEventArgs e)
        {
            pcinfo pc = new pcinfo();
            pc.Owner = this;
            pc.Show();
        }
        /// <summary>
        /// Rebuilds the outdated table and the up-to-date list from filelist.xml and
        /// Upgradexmlinfo.xml. Each device with a Device name is checked against every pending
        /// record that has the same CompatID. A newer version, judged by
        /// AppCode.Tools.CompareVersion, adds a row to outdatedDrivers. The method also sets the
        /// shared fields detect, total and selected that the tick handlers read.
        /// </summary>
        protected void scan()
        {

            try
            {
                // The 13 columns are added only on the first call. Rows.Add later passes its
                // values by position, so this order must match those calls.
                if (selectedDrivers.Columns.Count < 1)
                {
                    selectedDrivers.Columns.Add("id", typeof(string));
                    selectedDrivers.Columns.Add("name", typeof(string));
                    selectedDrivers.Columns.Add("Device", typeof(string));
                    selectedDrivers.Columns.Add("Deviceid", typeof(string));
                    selectedDrivers.Columns.Add("DriveDate", typeof(string));
                    selectedDrivers.Columns.Add("DriverVersions", typeof(string));
                    selectedDrivers.Columns.Add("Currentdate", typeof(string));
                    selectedDrivers.Columns.Add("image", typeof(string));
                    selectedDrivers.Columns.Add("status", typeof(string));
                    selectedDrivers.Columns.Add("IsVisited", typeof(string));
                    selectedDrivers.Columns.Add("CompatID", typeof(string));
                    selectedDrivers.Columns.Add("Zipname", typeof(string));
                    selectedDrivers.Columns.Add("DriverProviderName", typeof(string));
                }
                // Clear removes the rows but keeps the columns, so the next scan starts empty.
                selectedDrivers.Clear();

                if (outdatedDrivers.Columns.Count < 1)
                {
                    outdatedDrivers.Columns.Add("id", typeof(string));
                    outdatedDrivers.Columns.Add("name", typeof(string));
                    outdatedDrivers.Columns.Add("Device", typeof(string));
                    outdatedDrivers.Columns.Add("Deviceid", typeof(string));
                    outdatedDrivers.Columns.Add("DriveDate", typeof(string));
                    outdatedDrivers.Columns.Add("DriverVersions", typeof(string));
                    outdatedDrivers.Columns.Add("Currentdate", typeof(string));
                    outdatedDrivers.Columns.Add("image", typeof(string));
                    outdatedDrivers.Columns.Add("status", typeof(string));
                    outdatedDrivers.Columns.Add("IsVisited", typeof(string));
                    outdatedDrivers.Columns.Add("CompatID", typeof(string));
                    outdatedDrivers.Columns.Add("Zipname", typeof(string));
                    outdatedDrivers.Columns.Add("DriverProviderName", typeof(string));
                }
                outdatedDrivers.Clear();
                List<Notupdatedlist> list = new List<Notupdatedlist>();
                List<fileList> upToDateDrivers = new List<fileList>();
                upToDateDrivers.Clear();



                // Reads the device list written by filelistdata.
                string path = AppDomain.CurrentDomain.BaseDirectory + "Dirfile\\filelist.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNodeList xnList = doc.SelectNodes("Record/Code");
                foreach (XmlElement xe in xnList)
                {
                    string name = xe.SelectSingleNode("name").InnerText;
                    string Device = xe.SelectSingleNode("Device").InnerText;
                    string Deviceid = xe.SelectSingleNode("Deviceid").InnerText;
                    string DriveDate = xe.SelectSingleNode("DriveDate").InnerText;
                    // DriverVersions, CompatID and providerName are shared fields. Each record
                    // overwrites them, so after the loop they hold the last record's values.
                    DriverVersions = xe.SelectSingleNode("DriverVersions").InnerText;
                    string Currentdate = xe.SelectSingleNode("Currentdate").InnerText;
                    string image = "";
                    // Status text that is not numeric throws here, and the scan ends at ErrorDesc
                    // before the counters and list bindings are updated.
                    int status = Convert.ToInt32(xe.SelectSingleNode("status").InnerText);
                    CompatID = xe.SelectSingleNode("CompatID").InnerText;
                    providerName = xe.SelectSingleNode("DriverProvidername").InnerText;

                    // Maps the device class name to an icon path. Some classes share an icon, and
                    // any name not in the chain gets blank.png.
                    if (name == "Audio inputs and outputs")
                    {
                        image = @"images/Audio inputs and outputs.PNG";

                    }
                    else if (name == "Computer")
                    {
                        image = @"images/Computer.PNG";

                    }

                    else if (name == "Disk drives")
                    {
                        image = @"images/Disk drives.png";

                    }
                    else if (name == "Display adapters")
                    {
                        image = @"images/Display adapters.PNG";

                    }
                    else if (name == "Human Interface Devices")
                    {
                        image = @"images/Human Interface Devices.PNG";

                    }
                    else if (name == "Keyboards")
                    {
                        image = @"images/Keyboards.PNG";

                    }
                    else if (name == "Mice and other pointing devices")
                    {
                        image = @"images/Mice and other pointing devices.PNG";

                    }
                    else if (name == "Network adapters")
                    {
                        image = @"images/Network adaptors.PNG";

                    }
                    else if (name == "Ports (COM & LPT)")
                    {
                        image = @"images/Ports (COM & LPT).PNG";

                    }
                    else if (name == "Print queues")
                    {
                        image = @"images/Print queues.PNG";

                    }
                    else if (name == "Processors")
                    {
                        image = @"images/Processors.PNG";

                    }
                    else if (name == "Security devices")
                    {
                        image = @"images/Security devices.PNG";

                    }
                    else if (name == "Software components")
                    {
                        image = @"images/Software components.PNG";

                    }
                    else if (name == "Software devices")
                    {
                        image = @"images/Software devices.PNG";

                    }
                    else if (name == "Sound, video and game controllers")
                    {
                        image = @"images/Audio inputs and outputs.PNG";

                    }
                    else if (name == "Storage controllers")
                    {
                        image = @"images/Storage controllers.PNG";

                    }
                    else if (name == "System devices")
                    {
                        image = @"images/System devices.PNG";

                    }
                    else if (name == "Universal Serial Bus controllers")
                    {
                        image = @"images/Universal Serial Bus controllers.PNG";

                    }
                    else if (name == "Monitors")
                    {
                        image = @"images/Monitors.PNG";

                    }
                    else if (name == "IDE ATA/ATAPI controllers")
                    {
                        image = @"images/IDE ATAATAPI controllers.PNG";

                    }
                    else if (name == "Bluetooth")
                    {
                        image = @"images/Bluetooth.PNG";

                    }
                    else if (name == "Storage volumes")
                    {
                        image = @"images/Storage controllers.PNG";

                    }
                    else if (name == "Storage volume shadow copies")
                    {
                        image = @"images/Storage controllers.PNG";

                    }
                    else if (name == "DVD/CD-ROM drives")
                    {
                        image = @"images/DVDCD-ROM devices.png";

                    }
                    else if (name == "Smart card readers")
                    {
                        image = @"images/Smart card readers.png";

                    }
                    else if (name == "Smart card filters")
                    {
                        image = @"images/Smart card readers.png";

                    }
                    else
                    {
                        image = @"images/blank.png";

                    }


                    // A record with an empty Device skips the upgrade check and goes straight to
                    // the up-to-date list.
                    if (Device != "")
                    {




                        // Reset for each device. Any matching newer record sets it to 1.
                        updateFound = 0;
                        // The upgrade file is loaded again for every device.
                        string path3 = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";
                        XmlDocument doc1 = new XmlDocument();
                        doc1.Load(path3);
                        XmlNodeList xnList1 = doc1.SelectNodes("Record/Code");
                        foreach (XmlElement xe1 in xnList1)
                        {
                            string link = xe1.SelectSingleNode("link").InnerText;
                            string CompatIDs = xe1.SelectSingleNode("CompatID").InnerText;
                            string version = xe1.SelectSingleNode("version").InnerText;
                            // uppgradeZip is a shared field overwritten by every record read, not
                            // only by matches. An up-to-date entry therefore carries the Zipname
                            // of the last record read.
                            uppgradeZip = xe1.SelectSingleNode("Zipname").InnerText;
                            string Isstatus = xe1.SelectSingleNode("Isstatus").InnerText;

                            // Isstatus "0" means the record has not been installed. Records that
                            // the install tick set to "1" are ignored.
                            if (CompatID == CompatIDs && Isstatus == "0")
                            {

                                // Compared part by part as numbers, so 1.10 is below 2.0; a version with letters is not newer.
                                if (AppCode.Tools.CompareVersion(DriverVersions, version) && Isstatus == "0")
                                {
                                    // Each matching newer record adds its own row, so a device
                                    // with two such records appears twice.
                                    updateFound = 1;
                                    Notupdatedlist pc = new Notupdatedlist() { name = name, Device = Device, Deviceid = Deviceid, DriveDate = DriveDate, DriverVersions = DriverVersions, Currentdate = Currentdate, image = image };
                                    list.Add(pc);

                                    // The first row gets id "1". Later rows get the highest
                                    // existing id plus one, so ids 1, 2 and 5 lead to 6.
                                    if (outdatedDrivers.Rows.Count == 0)
                                    {
                                        bool userSelected = false;

                                        // userSelected is stored in the string column IsVisited,
                                        // so the row starts out as "False".
                                        outdatedDrivers.Rows.Add("1", name, Device, Deviceid, DriveDate, DriverVersions, Currentdate, image, status, userSelected, CompatID, uppgradeZip, providerName);
                                    }
                                    else
                                    {
                                        bool userSelected = false;
                                        // The id strings are parsed as integers to find the
                                        // current maximum.
                                        int maxDocId = outdatedDrivers.AsEnumerable().Max(row => Convert.ToInt32(row["id"]));
                                        int newDocId = maxDocId + 1;
                                        outdatedDrivers.Rows.Add(Convert.ToString(newDocId), name, Device, Deviceid, DriveDate, DriverVersions, Currentdate, image, status, userSelected, CompatID, uppgradeZip, providerName);
                                    }

                                }
                            }
                        }
                        if (updateFound == 0)
                        {

                            // Storage volumes and volume shadow copies are left out of the
                            // up-to-date list, but they can still appear as outdated rows.
                            if (name != "Storage volumes" && name != "Storage volume shadow copies")
                            {
                                fileList pc = new fileList() { name = name, Device = Device, Deviceid = Deviceid, DriveDate = DriveDate, DriverVersions = DriverVersions, Currentdate = Currentdate, image = image, IsVisited = false, uCompatID = CompatID, upgradeZips = uppgradeZip, providerName = providerName };
                                upToDateDrivers.Add(pc);
                            }
                        }




                    }
                    else
                    {
                        if (name != "Storage volumes" && name != "Storage volume shadow copies")
                        {

                            fileList pc = new fileList() { name = name, Device = Device, Deviceid = Deviceid, DriveDate = DriveDate, DriverVersions = DriverVersions, Currentdate = Currentdate, image = image, IsVisited = false, uCompatID = CompatID, upgradeZips = uppgradeZip, providerName = providerName };
                            upToDateDrivers.Add(pc);
                        }
                    }





                }




                // The rows are new, so the selection count and the Outdated checkbox are reset.
                selected = "0";
                // detect counts the outdated rows. total counts only the up-to-date list, not
                // every device.
                detect = Convert.ToString(outdatedDrivers.Rows.Count);
                total = Convert.ToString(upToDateDrivers.Count);
                chkOutdate.IsChecked = false;
                // For example, total 50 and detect 3 give "UpToDate (47)".
                filename.Text = "UpToDate (" + Convert.ToString(Convert.ToInt32(total) - Convert.ToInt32(detect)) + ")";
                chkOutdate.Content = "Outdated (Total: " + detect + ", Selected: " + selected + ")";



                // Binding the DefaultView lets the rows deleted during an install drop out of the
                // list view.
                ListviewFileList.ItemsSource = outdatedDrivers.DefaultView;

                ListviewFileList2.ItemsSource = upToDateDrivers;











                // Shows the outdated headline when at least one row was found, otherwise the
                // "updated" headline.
                if (Convert.ToInt32(detect) > 0)
                {
                    h1.Text = "You have";
                    h2.Text = detect + " outdated drivers";
                    subh1.Text = "We scanned " + total + " drivers";
                    h1.Visibility = Visibility.Visible;
                    h2.Visibility = Visibility.Visible;
                    h3.Visibility = Visibility.Hidden;
                    chkOutdate.Visibility = Visibility.Visible;
                }
                else
                {

                    h3.Text = "Your drivers are updated";
                    subh1.Text = "We scanned " + total + " drivers";
                    h1.Visibility = Visibility.Hidden;
                    h2.Visibility = Visibility.Hidden;
                    h3.Visibility = Visibility.Visible;
                    chkOutdate.Visibility = Visibility.Hidden;
                }
            }

            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }
        /// <summary>
        /// Replaces the contents of filelist.xml with one Code record for each
        /// Win32_PnPSignedDriver instance. RemoveAll clears the root's children and attributes but
        /// keeps the root element. The file is saved only after all devices are read, so a failure
        /// partway through leaves the file as it was.
        /// </summary>
        protected void filelistdata()
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "Dirfile\\filelist.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                doc.DocumentElement.RemoveAll();
                // Every record gets the same current date, written as MM/dd/yyyy with the
                // invariant culture.
                string Currentdate = "Current Date: " + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPSignedDriver");
                foreach (ManagementObject item in searcher.Get())
                {
                    string name = "";
                    // A null ClassGuid becomes an empty string, and such a device is left with an
                    // empty class name.
                    string ClassGuid = Convert.ToString(item["ClassGuid"]);
                    if (ClassGuid != "")
                    {
                        // The class display name is the default value of the class key. A missing
                        // key leaves the name empty.
                        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Class\\" + ClassGuid))
                        {
                            if (key != null)
                            {
                                name = Convert.ToString(key.GetValue(""));
                            }
                        }
                    }
                    // WMI datetime: yyyyMMddHHmmss.ffffff+UUU
                    string DriverDate = Convert.ToString(item["DriverDate"]);
                    if (DriverDate != "")
                    {
                        // Only the first eight characters, yyyyMMdd, are used, and they are
                        // written as MM/dd/yyyy.
                        DriverDate = DateTime.ParseExact(DriverDate.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // scan() and scandriver read these element names. "DriverProvidername" is read
                    // with the same spelling, and status always starts at "0".
                    string[,] children = {
                        { "name", name },
                        { "Device", Convert.ToString(item["DeviceName"]) },
                        { "Deviceid", Convert.ToString(item["DeviceID"]) },
                        { "DriveDate", "Driver Date: " + DriverDate },
                        { "DriverVersions", Convert.ToString(item["DriverVersion"]) },
                        { "Currentdate", Currentdate },
                        { "status", "0" },
                        { "CompatID", Convert.ToString(item["CompatID"]) },
                        { "DriverProvidername", Convert.ToString(item["DriverProviderName"]) },
                        { "InfName", Convert.ToString(item["InfName"]) }
                    };
                    XmlNode code = doc.CreateElement("Code");
                    // Adds one child element for each of the 10 name/value pairs, in array order.
                    for (int j = 0; j < children.GetLength(0); j++)
                    {
                        XmlNode child = doc.CreateElement(children[j, 0]);
                        child.InnerText = children[j, 1];
                        code.AppendChild(child);
                    }
                    doc.DocumentElement.AppendChild(code);
                }
                doc.Save(path);
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }
        /// <summary>
        /// For each device in filelist.xml with a CompatID, it builds a lookup key and downloads a
        /// hardware-ID page. It takes the first driver-pack zip link on that page and appends an
        /// upgrade record through upgradexmldata. The OS caption and the 64-bit flag form the query
        /// string sent with every request.
        /// </summary>
        protected void scandriver()
        {

            try
            {

                windows = string.Empty;
                System.Management.ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");

                foreach (System.Management.ManagementObject item in searcher.Get())
                {
                    // Only the first operating-system instance's caption is used.
                    windows = item["Caption"].ToString();
                    break;
                }
                bool is64 = Environment.Is64BitOperatingSystem;

                if (is64)
                {

                    os = "x64";
                }
                else
                {
                    os = "x32";
                }
                // The third space-separated word of the caption is used, so a caption whose third
                // word is 10 gives "windows-10-x64". A caption with fewer than three words throws,
                // and the outer catch ends the whole lookup.
                string[] a = windows.Split(' ');

                string url1 = "windows-" + a[2] + "-" + os;


                string path = AppDomain.CurrentDomain.BaseDirectory + "Dirfile\\filelist.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNodeList xnList = doc.SelectNodes("Record/Code");
                foreach (XmlElement xe in xnList)
                {


                    string Device = xe.SelectSingleNode("Device").InnerText;
                    string CompatID = xe.SelectSingleNode("CompatID").InnerText;

                    // InfName is a shared field holding the current record's inf name.
                    InfName = xe.SelectSingleNode("InfName").InnerText;
                    if (CompatID != "")
                    {
                        breakcompatID = "";
                        // Drops the last &-separated part. For example, "A&B&C" becomes "A&B". An
                        // ID with no '&' leaves the key empty, and the device is skipped.
                        string[] newdevice = CompatID.Split('&');
                        for (int j = 0; j < newdevice.Length - 1; j++)
                        {
                            if (breakcompatID == "")
                            {
                                breakcompatID = newdevice[j];
                            }
                            else
                            {
                                breakcompatID = breakcompatID + "&" + newdevice[j];
                            }
                        }





                        if (breakcompatID != "")
                        {
                            // Backslash becomes %5C and & becomes %26 so the ID can sit in the URL
                            // path. For example, "A\B&C" becomes "A%5CB%26C". Double spaces are
                            // replaced once each.
                            escapedCompatID = breakcompatID.Replace(@"\", "%5C").Replace("  ", " ");
                            compatIDval = escapedCompatID.Replace("&", "%26").Replace("  ", " ");

                            using (WebClient client = new WebClient())
                            {
                                // A failed lookup skips this device only.
                                try
                                {
                                    // The query string carries the OS key built above.
                                    htmlCode = client.DownloadString("https://drp.su/en/hwids/" + compatIDval + "?" + url1);
                                }
                                catch (WebException ex)
                                {
                                    ErrorDesc(ex);
                                    continue;
                                }

                                pageHtml = htmlCode;
                                Linkstart = @"https://dl.drp.su/driverpacks/repack/";
                                Linkend = @"drp.zip";
                                // If the prefix is missing, IndexOf returns -1 and start becomes
                                // Length - 1. That fails the check below, so the device is
                                // skipped. end is -1 when no suffix follows start.
                                start = pageHtml.IndexOf(Linkstart) + Linkstart.Length;
                                end = pageHtml.IndexOf(Linkend, start);
                                if (start >= Linkstart.Length && end >= 0)
                                {
                                    // The link is rebuilt from the prefix, the text between, and
                                    // the suffix.
                                    linkPath = pageHtml.Substring(start, end - start);
                                    driverLink = Linkstart + linkPath + Linkend;
                                    // version is everything from the last '/' onward. Splitting
                                    // "/name" on '/' gives an empty first part, so b[1] is the
                                    // file name.
                                    version = driverLink.Substring(driverLink.LastIndexOf('/'));

                                    string[] b = version.Split('/');

                                    Zipname = b[1];

                                    // Names with characters that are invalid in file names are
                                    // skipped, because the name is later used as a local file
                                    // path.
                                    if (Zipname.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0)
                                    {
                                        paths = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\" + Zipname;

                                        // Removing "/name" leaves the folder URL, and its last
                                        // segment, after RemoveSpecialChars, becomes the record's
                                        // version. For example, ".../P/Q/name" gives "Q". scan()
                                        // compares that version with the installed DriverVersions.
                                        linkFolder = driverLink.Replace(version, "").Replace("  ", " ");
                                        versionFolder = linkFolder.Substring(linkFolder.LastIndexOf('/') + 1);
                                        Mversion = RemoveSpecialChars(versionFolder);
                                        // Records are appended without checking for duplicates, so
                                        // running the lookup again adds another record for the
                                        // same device.
                                        upgradexmldata(Device, CompatID, driverLink, Zipname, Mversion, InfName);
                                    }
                                }

                            }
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
        /// Appends one pending Code record to Upgradexmlinfo.xml, loading and saving the file on
        /// every call. The element names match what scan() and the install tick read. Isstatus
        /// starts at "0", and the install tick changes it to "1". If the load or save fails,
        /// ErrorDesc is called and no record is written for that device.
        /// </summary>
        protected void upgradexmldata(string devices, string CompatIDs, string links, string Zipnames, string Mversion, string InfNames)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "Drivers\\Upgradexmlinfo.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNode code = doc.CreateElement("Code");
                XmlNode device = doc.CreateElement("device");
                device.InnerText = devices;
                code.AppendChild(device);
                XmlNode CompatID = doc.CreateElement("CompatID");
                CompatID.InnerText = CompatIDs;
                code.AppendChild(CompatID);
                XmlNode link = doc.CreateElement("link");
                link.InnerText = links;
                code.AppendChild(link);
                XmlNode Zipname = doc.CreateElement("Zipname");
                Zipname.InnerText = Zipnames;
                code.AppendChild(Zipname);
                XmlNode Mversions = doc.CreateElement("version");
                Mversions.InnerText = Mversion;
                code.AppendChild(Mversions);
                XmlNode InfName = doc.CreateElement("InfName");
                InfName.InnerText = InfNames;
                code.AppendChild(InfName);
                XmlNode Isstatus = doc.CreateElement("Isstatus");
                Isstatus.InnerText = "0";
                code.AppendChild(Isstatus);

                // The record is added under the existing root element. A file without a root fails
                // at Load, so Upgradexmlinfo.xml must already exist with a root element.
                doc.DocumentElement.AppendChild(code);
                doc.Save(path);
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }
    }
}

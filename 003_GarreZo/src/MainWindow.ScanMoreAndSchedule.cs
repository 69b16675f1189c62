/*
 * Looks up newer driver packages for locally recorded devices, and drives the day and month
 * pickers of the schedule screen. scandriverMore reads the OS caption through WMI and turns it
 * into a query suffix such as "windows-10-x64". It then walks the device records in
 * Dirfile\filelist.xml and fetches the drp.su hardware-ID page for each compatible ID. From that
 * page it cuts the first driverpack zip link and hands the link, zip name and cleaned version to
 * upgradexmldata. Intermediate values live in fields of the window (windows, os, htmlCode, start,
 * end and others), so each device overwrites the previous one's values.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Xml.Xsl;
using System.Xml;
using System.Diagnostics.Eventing.Reader;
using System.Security.Permissions;
using System.Management;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Windows.Controls;
using System.Windows.Media;
using System.Net;
using System.IO.Compression;

namespace GarreZo
{
    public partial class MainWindow : Window
    {
        public string RemoveSpecialChars(String input)
        {
            // The character class removes the listed punctuation and all ASCII letters, while
            // digits, dots, underscores, hyphens and spaces survive, and the result is trimmed;
            // "v1.2(beta)" becomes "1.2".
            return System.Text.RegularExpressions.Regex.Replace(input, "[:!@#$%^&*()}{|\":?><\\[\\]\\;'/,~abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ]", "").Trim();
        }
            protected void scandriverMore()
        {
            try
            {
                windows = string.Empty;
                // Only the first returned caption is used; the loop breaks after one object.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
                foreach (ManagementObject os in searcher.Get())
                {
                    windows = os["Caption"].ToString();
                    break;
                }

                bool Is64Bit = Environment.Is64BitOperatingSystem;
                if (Is64Bit)
                {
                    os = "x64";
                }
                else
                {
                    os = "x32";
                }
                // The third space-separated word of the caption is taken as the version, so
                // "Microsoft Windows 10 Pro" with a 64-bit OS gives "windows-10-x64"; a caption of
                // fewer than three words throws and the outer catch ends the whole scan.
                string[] v = windows.Split(' ');

                string url = @"windows-"+ v[2] +"-"+os+"";

                string path = System.AppDomain.CurrentDomain.BaseDirectory + "Dirfile\\filelist.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // Every Code element under the root Record must have Device, CompatID and InfName
                // children; a missing one throws in the outer try and stops the remaining records
                // too.
                var xmlNodeList = doc.SelectNodes("Record/Code");
                foreach (XmlElement node in xmlNodeList)
                {
                    string nameDevice = node.SelectSingleNode("Device").InnerText;
                    string Compat = node.SelectSingleNode("CompatID").InnerText;
                    InfName = node.SelectSingleNode("InfName").InnerText;
                    // Records with an empty CompatID are skipped without any request.
                    if (Compat != "")
                    {
                     // Backslash and ampersand are percent-encoded for the URL path, so
                     // "PCI\VEN_8086&DEV_1234" becomes "PCI%5CVEN_8086%26DEV_1234"; each pair of
                     // spaces is turned into one in a single pass.
                     string ID_replace = Compat.Replace("\\", "%5C").Replace("  ", " ");
                       
                        string string_replace = ID_replace.Replace("&", "%26").Replace("  ", " ");

                        // A new client is created and disposed for each device; the continue in
                        // the catch below also leaves this using block.
                        using (WebClient clients = new WebClient())
                        {
                            // A failed lookup skips this device only.
                            try
                            {
                                // Only a WebException is handled locally; any other failure here
                                // goes to the outer catch and ends the scan.
                                htmlCode = clients.DownloadString("https://drp.su/en/hwids/" + string_replace + "?" + url + "");
                            }
                            catch (WebException ex)
                            {
                                ErrorDesc(ex);
                                continue;
                            }
                            pageHtml = htmlCode;

                            Linkstart = "https://dl.drp.su/driverpacks/repack/";

                            Linkend = "drp.zip";
                            // When the prefix is absent IndexOf returns -1, so start becomes the
                            // prefix length minus one (36 for this 37-character prefix), which the
                            // check below rejects; only the first occurrence on the page is used.
                            start = pageHtml.IndexOf(Linkstart) + Linkstart.Length;
                            end = pageHtml.IndexOf(Linkend, start);
                            if (start >= Linkstart.Length && end >= 0)
                            {
                                // Worked example with a link of ".../repack/Net/1.2/Net-drp.zip":
                                // version is "/Net-drp.zip", Zipname "Net-drp.zip", linkFolder
                                // ".../repack/Net/1.2", versionFolder "1.2" and Mversion "1.2".
                                linkPath = pageHtml.Substring(start, end - start);
                                driverLink = Linkstart + linkPath + Linkend;
                                version = driverLink.Substring(driverLink.LastIndexOf('/'));
                                string[] words = version.Split('/');
                                Zipname = System.IO.Path.GetFileName(words[1]);
                                // paths points into the Drivers folder beside the executable; it
                                // is stored in the field and is not passed to upgradexmldata.
                                paths = System.AppDomain.CurrentDomain.BaseDirectory + "Drivers\\" + Zipname + "";


                                // Removing version strips the trailing "/filename" so that the
                                // last path segment left is the version folder.
                                linkFolder = driverLink.Replace(version, "").Replace("  ", " ");
                                versionFolder = linkFolder.Substring(linkFolder.LastIndexOf('/') + 1);
                                Mversion = RemoveSpecialChars(versionFolder);
                                upgradexmldata(nameDevice, Compat, driverLink, Zipname, Mversion, InfName);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Any failure outside the per-download catch stops the loop; devices already
                // handed to upgradexmldata keep their updates.
                ErrorDesc(e);
            }
        }

        /// <summary>
        /// Choosing a specific day resets the day combo to "00", locks the week combo and greys all
        /// 31 day tiles; otherwise the week combo is re-enabled and the day combo locked.
        /// </summary>
        private void rdbDayspecific_Checked(object sender, RoutedEventArgs e)
        {
            if (rdbDayspecific.IsChecked == true)
            {
                cmbDayspecific.Text = "00";
                cmbDayspecific.IsEnabled = true;
                cmbweekspecific.IsEnabled = false;
                clearcalender();
            }
            else
            {
                cmbweekspecific.IsEnabled = true;
                cmbDayspecific.IsEnabled = false;
            }
        }

        /// <summary>
        /// Choosing a specific month resets the week combo to "00" and greys all twelve month
        /// tiles, since 0 matches none; there is no branch for the unchecked state.
        /// </summary>
        private void rdbspecificmonth_Checked(object sender, RoutedEventArgs e)
        {
            if (rdbspecificmonth.IsChecked == true)
            {
                cmbweekspecific.Text = "00";
                cmbweekspecific.IsEnabled = true;
                cmbDayspecific.IsEnabled = false;
                paintmonths(0);
            }
        }

        /// <summary>
        /// Paints the tile of the given month (1 - 12) apart and every other month tile grey-blue;
        /// 0 paints them all grey-blue.
        /// </summary>
        protected void paintmonths(int month)
        {
            System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
            TextBlock[] months = { txtmon1, txtmon2, txtmon3, txtmon4, txtmon5, txtmon6, txtmon7, txtmon8, txtmon9, txtmon10, txtmon11, txtmon12 };
            for (int i = 0; i < months.Length; i++)
            {
                // The array is zero-based, so tile i is compared with i + 1; month 3 highlights
                // txtmon3, and any value outside 1 - 12 highlights nothing.
                months[i].Background = (System.Windows.Media.Brush)bc.ConvertFrom(i + 1 == month ? "#4495f2" : "#7d90aa");
            }
        }
        #region ClearCalender
        /// <summary>
        /// Method to clear all background colours in calender
        /// </summary>
        protected void clearcalender()
        {
            // Uses the same grey-blue that paintmonths gives unselected months, so day and month
            // tiles share one reset colour.
            System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
            this.txt1.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt2.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt3.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt4.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt5.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt6.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt7.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt8.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt9.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt10.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt11.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt12.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt13.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt14.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt15.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt16.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt17.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt18.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt19.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt20.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt21.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt22.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt23.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt24.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt25.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt26.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt27.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt28.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt29.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt30.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
            this.txt31.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#7d90aa");
        } 
        #endregion
    }
}

/*
 * Collects Windows and hardware facts through WMI and shows them in a small draggable window. On
 * load, five collectors run one after another. Each fills a string field and sends its own
 * failures to ErrorDesc, which adds them to an XML file beside the executable. The fields are
 * copied into the text boxes only after all five have run. The disk total builds up in the size
 * field and is scaled up through KB, MB, GB and TB.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Management;
using System.Windows.Input;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Xml;


namespace GarreZo
{
    public partial class pcinfo : Window
    {
        string CPU;
        string Ram;
        string Graphics;
        string Wininfo;
        private String HDD;
        /// <summary>
        /// A field, not a local, so each call to hdd adds to what earlier calls left instead of
        /// starting from zero.
        /// </summary>
        private double size;
        double sizekb;
        double sizemb;
        double sizeGB;
        double sizetb;
        /// <summary>
        /// Holds the latest value hdd rounded to two decimals, in whatever unit it reached last.
        /// </summary>
        double dc;

        public pcinfo()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Hide();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every collector catches its own exceptions, so one WMI failure leaves only its field
            // null and the others still display. A null Ram shows as just "GB".
            try
            {
                Getwindowinfo();
                GetProcessor();
                GetRam();
                GetGraphics();
                hdd();
                txtpcname.Text = Environment.MachineName;
                txtwindow.Text = Wininfo;
                txtProcessor.Text = CPU;
                txtram.Text = Ram + "GB";
                txthdd.Text = HDD;
            }
            catch (Exception error)
            {
                ErrorDesc(error);
            }
        }


        private void ErrorDesc(Exception msg)
        {
            try
            {
                // The log is ErrorDiscription.xml in the application base directory. It must
                // already exist with a root element, since Load reads it and new entries are added
                // under DocumentElement.
                string path = System.AppDomain.CurrentDomain.BaseDirectory + "ErrorDiscription.xml";
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops Load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode node = doc.CreateElement("Code");
                XmlNode node1 = doc.CreateElement("Error");
                // Convert.ToString on an exception returns its ToString text: type, message and
                // stack trace.
                node1.InnerText = Convert.ToString(msg);
                node.AppendChild(node1);
                doc.DocumentElement.AppendChild(node);
                // Save rewrites the whole file. The empty catch drops any failure in loading or
                // saving, including a missing file, so logging never throws back into a collector.
                doc.Save(path);
            }
            catch (Exception)
            {
            }
        }

        public void Getwindowinfo()
        {
            try
            {
                // Get the Windows version.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
                foreach (ManagementObject managementObject in searcher.Get())
                {
                    // The break keeps only the Caption of the first operating-system instance.
                    Wininfo = managementObject["Caption"].ToString();
                    break;
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }


        public void GetProcessor()
        {
            try
            {
                SelectQuery query = new SelectQuery("Win32_Processor");
                ManagementObjectSearcher search = new ManagementObjectSearcher(query);
                ManagementObjectCollection info = search.Get();


                StringBuilder names = new StringBuilder();


                foreach (ManagementObject obj in info)
                {
                    // AppendLine puts each processor name on its own line, so two processors give
                    // two lines, and CPU ends with a line break.
                    names.AppendLine(string.Format((string)obj["Name"]));
                }

                CPU = names.ToString();
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        private void GetRam()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Bytes are turned into whole megabytes. For example, 8,451,756,032 bytes /
                    // 1,048,576 = 8,060.15, which rounds to 8,060.
                    double raMval = Math.Round(Convert.ToDouble(mo.Properties["TotalPhysicalMemory"].Value) / 1048576, 0);

                    // Whole gigabytes: 8,060 / 1024 = 7.87, which rounds to 8.
                    double total = Math.Round(raMval / 1024);
                    // Totals under 10 get ".0", so 8 becomes "8.0" while 16 stays "16". If there
                    // are several instances, the last one sets Ram.
                    if (total < 10)
                    {
                        Ram = Convert.ToString(total) + ".0";
                    }
                    else
                    {
                        Ram = Convert.ToString(total);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        private void GetGraphics()
        {
            try
            {
                SelectQuery query = new SelectQuery("Win32_VideoController");
                ManagementObjectSearcher search = new ManagementObjectSearcher(query);
                ManagementObjectCollection info = search.Get();

                StringBuilder names = new StringBuilder();

                foreach (ManagementObject obj in info)
                {
                    names.AppendLine(string.Format((string)obj["Name"]));
                }
                Graphics = names.ToString();
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }
        }

        private void hdd()
        {
            try
            {
                ManagementObjectSearcher moSearch = new ManagementObjectSearcher("select * from Win32_DiskDrive");

                // The sizes of all the disks are added up. A missing Size converts to 0.
                foreach (ManagementObject wmi_HD in moSearch.Get())
                {
                    Console.WriteLine("Name:{0}",
                        wmi_HD["Name"]);

                    size += Convert.ToDouble(wmi_HD["Size"]);
                }

                // HDD stays "0" when the total is 1 MB or less, and that includes the case of no
                // disks at all.
                HDD = "0";
                // For example, 500,107,862,016 bytes is 488,386,584 KB, then 476,940.02 MB, then
                // 465.76 GB, which stays "465.76GB" because 466 is not above 1024.
                sizekb = size / 1024;
                if (sizekb > 1024)
                {
                    sizemb = sizekb / 1024;
                    dc = Math.Round(sizemb, 2);
                 
                    HDD = Convert.ToString(dc) + "MB";
                    // Convert.ToInt32 rounds to the nearest whole number, so the test uses that
                    // rounded value: 1024.4 MB rounds to 1024 and stays "1024.4MB".
                    if (Convert.ToInt32(sizemb) > 1024)
                    {
                        sizeGB = sizemb / 1024;
                        dc = Math.Round(sizeGB, 2);
                        
                        HDD = Convert.ToString(dc) + "GB";
                        if (Convert.ToInt32(sizeGB) > 1024)
                        {

                            // 1,863.02 GB gives "1.82TB".
                            sizetb = sizeGB / 1024;
                            dc = Math.Round(sizetb,2);
                            HDD = Convert.ToString(dc) + "TB";
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDesc(ex);
            }

        }

        private void btnAnalyze_Click(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing, so the instance keeps its gathered values and can be shown
            // again.
            this.Hide();
        }

    }
}

/*
 * Window that activates the product with a key: it is dragged by its body and closed by a close
 * element, and the activate button checks the key against a SQL Server table and then records it
 * in an XML file next to the executable. Server or configuration errors end the attempt before the
 * file is touched.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Input;
using System.Xml;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for Registration.xaml
    /// </summary>
    public partial class Registration : Window
    {
        public Registration()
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
            this.Close();
        }

        /// <summary>
        /// Looks the key up among the active keys on the server; a key found there is written to
        /// Activation.xml with today's date and the key's period (OTP, YYYY or MM).
        /// </summary>
        private void btnactivate_Click(object sender, RoutedEventArgs e)
        {
            string key = txtkey.Text.Trim();
            // Trimming first means a key made only of spaces counts as empty.
            if (key == "")
            {
                Message.ShowBox("empty");
                return;
            }

            DataSet ds = new DataSet();
            try
            {
                // A missing CRM entry makes this throw inside the try, so it ends in the same
                // message as a failed query.
                string connectionString = ConfigurationManager.ConnectionStrings["CRM"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand("Select * from softwarekeytracking where IsStatus=1 and keys=@keys", conn))
                {
                    cmd.Parameters.AddWithValue("@keys", key);
                    // Fill opens and closes the connection itself, and a SELECT yields a table
                    // even with no rows, which the row count below relies on.
                    new SqlDataAdapter(cmd).Fill(ds);
                }
            }
            catch (Exception)
            {
                Message.ShowBox("supportteam");
                return;
            }

            if (ds.Tables[0].Rows.Count < 1)
            {
                Message.ShowBox("invalidkey");
                return;
            }

            string pString = AppDomain.CurrentDomain.BaseDirectory + "Activation.xml";
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities or DTDs named in the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(pString);
            foreach (XmlElement element in doc.SelectNodes("Record/Code"))
            {
                element.SelectSingleNode("ActivationCode").InnerText = key;
                element.SelectSingleNode("Date").InnerText = DateTime.Now.ToShortDateString();
                element.SelectSingleNode("IsUsed").InnerText = "1";
                // The period comes from the first matching row, and the same values go into every
                // Record/Code element.
                element.SelectSingleNode("validdate").InnerText = ds.Tables[0].Rows[0]["validdate"].ToString();
            }
            doc.Save(pString);

            Message.ShowBox("keyupdatesuccess");
            this.Close();
        }
    }
}

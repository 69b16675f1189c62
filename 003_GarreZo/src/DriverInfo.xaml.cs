/*
 * Shows one driver's details in a draggable window centred on its owner. The model constructor
 * copies a DriverInfoModel into public string fields, and Window_Loaded later copies those fields
 * into the text boxes, so any field changed before the window loads still shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Management;

using System.Media;
using System.Security.Principal;



namespace GarreZo
{
    /// <summary>
    /// Interaction logic for DriverInfo.xaml
    /// </summary>
    public partial class DriverInfo : Window
    {
        
        public string hname;
        public string Device;
        public string Deviceid;
        public string Devicedate;
        public string driverversion;
        public string Currentversion;
        public string Currentdates;
        public string publisher;
        public DriverInfo()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the XAML is built before any field is
        /// set.
        /// </summary>
        public DriverInfo(GarreZo.AppCode.Models.DriverInfoModel model) : this()
        {
            hname = model.Heading;
            Device = model.SubHeading;
            driverversion = model.OldVersion;
            Devicedate = model.OldDate;
            publisher = model.OldPublisher;
            Currentversion = model.NewVersion;
            Currentdates = model.NewDate;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txthname.Text = hname;
            txtsubhead.Text = Device;
            txtold_versions.Text = driverversion;
            txtold_date.Text = Devicedate;
            txtold_publisher.Text = publisher;
            // Device fills both the subheading and the details box, and publisher fills both
            // publisher boxes.
            txtdetails.Text = Device;
            txtnew_Publisher.Text = publisher;
            txtNew_version.Text = Currentversion;
            txtNew_date.Text = Currentdates;
        }

        /// <summary>
        /// Hides instead of closing, so the same instance can be shown again.
        /// </summary>
        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Hide();
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
          
        }
    }
}

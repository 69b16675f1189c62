using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Windows.Threading;
using System.Management;
using System.Data.SqlClient;
using System.Resources;
using System.IO.Compression;
using System.Web;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Windows.Markup;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        public static List<files> File = new List<files>();
        public static List<fileList> Filelst = new List<fileList>();

        #region Delegate Method

        private delegate Boolean OurDelegate(Boolean newVersion);

        #endregion

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.main = ((GarreZo.MainWindow)(target));
            this.main.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.main_MouseLeftButtonDown);
            this.main.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            return;
            case 2:
            this.windowinfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.systeminfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.grdHome = ((System.Windows.Controls.Image)(target));
            this.grdHome.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.grdHome_MouseLeftButtonDown);
            return;
            case 5:
            this.update = ((System.Windows.Controls.Image)(target));
            this.update.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.update_MouseLeftButtonDown);
            return;
            case 6:
            this.Tools = ((System.Windows.Controls.Image)(target));
            this.Tools.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Tools_MouseLeftButtonDown);
            return;
            case 7:
            this.btnyourtrial = ((System.Windows.Controls.Image)(target));
            this.btnyourtrial.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.btnyourtrial_MouseLeftButtonDown);
            return;
            case 8:
            this.notify = ((System.Windows.Controls.TextBox)(target));
            return;
            case 9:
            this.txtfree = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.close = ((System.Windows.Controls.Image)(target));
            this.close.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.close_MouseLeftButtonDown);
            return;
            case 11:
            this.maxi = ((System.Windows.Controls.Image)(target));
            this.maxi.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.mini_MouseLeftButtonDown);
            return;
            case 12:
            this.buyonline = ((System.Windows.Controls.Image)(target));
            this.buyonline.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.buyonline_MouseLeftButtonDown);
            return;
            case 13:
            ((System.Windows.Controls.Grid)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Grid_MouseLeftButtonDown_3);
            return;
            case 14:
            this.imgdownmenu = ((System.Windows.Controls.Image)(target));
            return;
            case 15:
            this.arr = ((System.Windows.Controls.Image)(target));
            return;
            case 16:
            this.topupermenu = ((System.Windows.Controls.Grid)(target));
            return;
            case 17:
            this.mactive = ((System.Windows.Controls.Grid)(target));
            this.mactive.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.mactive_MouseLeftButtonDown);
            return;
            case 18:
            this.txtactive = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.muserguide = ((System.Windows.Controls.Grid)(target));
            this.muserguide.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.muserguide_MouseLeftButtonDown);
            return;
            case 20:
            this.mabout = ((System.Windows.Controls.Grid)(target));
            this.mabout.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.mabout_MouseLeftButtonDown);
            return;
            case 21:
            this.imginner_about = ((System.Windows.Controls.Image)(target));
            return;
            case 22:
            this.innerabout = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 23:
            this.topmenu = ((System.Windows.Controls.Grid)(target));
            this.topmenu.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.topmenu_MouseLeftButtonDown);
            return;
            case 24:
            this.topuperaboutmenu = ((System.Windows.Controls.Grid)(target));
            return;
            case 25:
            this.closeabout = ((System.Windows.Controls.Image)(target));
            this.closeabout.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.closeabout_MouseLeftButtonDown);
            return;
            case 26:
            this.lanbevik = ((System.Windows.Controls.Button)(target));
            this.lanbevik.Click += new System.Windows.RoutedEventHandler(this.lanbevik_Click);
            return;
            case 27:
            this.End = ((System.Windows.Controls.Button)(target));
            this.End.Click += new System.Windows.RoutedEventHandler(this.End_Click);
            return;
            case 28:
            this.Privacy = ((System.Windows.Controls.Button)(target));
            this.Privacy.Click += new System.Windows.RoutedEventHandler(this.Privacy_Click);
            return;
            case 29:
            this.here = ((System.Windows.Controls.Button)(target));
            this.here.Click += new System.Windows.RoutedEventHandler(this.here_Click);
            return;
            case 30:
            this.home = ((System.Windows.Controls.Grid)(target));
            return;
            case 31:
            this.txtpercent = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.PBar = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 33:
            this.txtname = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 34:
            this.btnAnalyze = ((System.Windows.Controls.Button)(target));
            this.btnAnalyze.Click += new System.Windows.RoutedEventHandler(this.btnAnalyze_Click_1);
            return;
            case 35:
            this.btnRunCleaner = ((System.Windows.Controls.Button)(target));
            this.btnRunCleaner.Click += new System.Windows.RoutedEventHandler(this.btnRunCleaner_Click);
            return;
            case 36:
            this.Update = ((System.Windows.Controls.Grid)(target));
            return;
            case 37:
            this.h1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 38:
            this.h2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 39:
            this.h3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 40:
            this.subh1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 41:
            this.txtpercent1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 42:
            this.PBar1 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 43:
            this.txturl1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 44:
            this.chk11 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 45:
            this.btnstops = ((System.Windows.Controls.Button)(target));
            return;
            case 46:
            this.Rightupdates = ((System.Windows.Controls.Button)(target));
            this.Rightupdates.Click += new System.Windows.RoutedEventHandler(this.Rightupdates_Click);
            return;
            case 47:
            this.chkOutdate = ((System.Windows.Controls.CheckBox)(target));
            this.chkOutdate.Click += new System.Windows.RoutedEventHandler(this.chkOutdate_Click);
            return;
            case 48:
            this.Gridlist = ((System.Windows.Controls.Grid)(target));
            return;
            case 49:
            this.ListviewFileList = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 53:
            this.filename = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 54:
            this.ListviewFileList2 = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 55:
            this.Setting = ((System.Windows.Controls.Grid)(target));
            return;
            case 56:
            this.backsettings = ((System.Windows.Controls.Image)(target));
            this.backsettings.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.backsettings_MouseLeftButtonDown);
            return;
            case 57:
            this.cmblanguage = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 58:
            this.rdbcustomclean = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 59:
            this.rdbtools = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 60:
            this.chkstartapp = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 61:
            this.rdbDayspecific = ((System.Windows.Controls.RadioButton)(target));
            this.rdbDayspecific.Checked += new System.Windows.RoutedEventHandler(this.rdbDayspecific_Checked);
            return;
            case 62:
            this.cmbDayspecific = ((System.Windows.Controls.ComboBox)(target));
            this.cmbDayspecific.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cmbDayspecific_SelectionChanged);
            return;
            case 63:
            this.rdbspecificmonth = ((System.Windows.Controls.RadioButton)(target));
            this.rdbspecificmonth.Checked += new System.Windows.RoutedEventHandler(this.rdbspecificmonth_Checked);
            return;
            case 64:
            this.cmbweekspecific = ((System.Windows.Controls.ComboBox)(target));
            this.cmbweekspecific.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cmbweekspecific_SelectionChanged);
            return;
            case 65:
            this.txt1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 66:
            this.txt2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 67:
            this.txt3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 68:
            this.txt4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 69:
            this.txt5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 70:
            this.txt6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 71:
            this.txt7 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 72:
            this.txt8 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 73:
            this.txt9 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 74:
            this.txt10 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 75:
            this.txt11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 76:
            this.txt12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 77:
            this.txt13 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 78:
            this.txt14 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 79:
            this.txt15 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 80:
            this.txt16 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 81:
            this.txt17 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 82:
            this.txt18 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 83:
            this.txt19 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 84:
            this.txt20 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 85:
            this.txt21 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 86:
            this.txt22 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 87:
            this.txt23 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 88:
            this.txt24 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 89:
            this.txt25 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 90:
            this.txt26 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 91:
            this.txt27 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 92:
            this.txt28 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 93:
            this.txt29 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 94:
            this.txt30 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 95:
            this.txt31 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 96:
            this.txtmon1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 97:
            this.txtmon2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 98:
            this.txtmon3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 99:
            this.txtmon4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 100:
            this.txtmon5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 101:
            this.txtmon6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 102:
            this.txtmon7 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 103:
            this.txtmon8 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 104:
            this.txtmon9 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 105:
            this.txtmon10 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 106:
            this.txtmon11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 107:
            this.txtmon12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 108:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click);
            return;
            }
            this._contentLoaded = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 50:
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.chk1_Checked);
            ((System.Windows.Controls.CheckBox)(target)).Unchecked += new System.Windows.RoutedEventHandler(this.chk1_Unchecked);
            break;
            case 51:
            ((System.Windows.Controls.TextBlock)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.btnUpdates_MouseLeftButtonDown);
            break;
            case 52:
            ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Image_MouseLeftButtonDown);
            break;
            }
        }
    }
    public class Notupdatedlist : Notupdatedselection
    {
        public Notupdatedlist()
        {
            this.Children = new ObservableCollection<Notupdatedlist>();
        }

        public String name { get; set; }
        public Boolean IsVisited { get; set; }
        public String Device { get; set; }
        public String Deviceid { get; set; }
        public String DriveDate { get; set; }
        public string DriverVersions { get; set; }
        public string Currentdate { get; set; }
        public string image { get; set; }
        public ObservableCollection<Notupdatedlist> Children { get; set; }

    }
    public class fileList : selection
    {
        public fileList()
        {
            this.Children = new ObservableCollection<fileList>();
        }

        public String name { get; set; }
        public Boolean IsVisited { get; set; }
        public String Device { get; set; }
        public String Deviceid { get; set; }
        public String DriveDate { get; set; }
        public string DriverVersions { get; set; }
        public string Currentdate { get; set; }
        public string image { get; set; }

        public string uCompatID { get; set; }
        public string upgradeZips { get; set; }
        public string providerName { get; set; }
        public ObservableCollection<fileList> Children { get; set; }
      
        

    }
    public class files : TreeViewItemBase
    {
        public files()
        {
            this.Children = new ObservableCollection<files>();
        }

        public Boolean IsVisited { get; set; }
        public String Name { get; set; }
        public string id { get; set; }
        public String image { get; set; }
        public ObservableCollection<files> Children { get; set; }

    }
}

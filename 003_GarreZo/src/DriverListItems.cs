/*
 * Plain data classes for nested list items: each of the three classes holds display strings for
 * one node plus an ObservableCollection of child nodes of its own type, so items can nest to any
 * depth. Each constructor creates an empty child collection, and the classes differ only in which
 * fields they carry and which base class they extend.
 */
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
    public class Notupdatedlist : Notupdatedselection
    {
        public Notupdatedlist()
        {
            // Children starts as an empty collection so callers can add nested items without a
            // null check; replacing it through the public setter can undo that.
            this.Children = new ObservableCollection<Notupdatedlist>();
        }

        public String name { get; set; }
        /// <summary>
        /// A plain auto-property: setting it raises no change notification from this class.
        /// </summary>
        public Boolean IsVisited { get; set; }
        public String Device { get; set; }
        public String Deviceid { get; set; }
        public String DriveDate { get; set; }
        public string DriverVersions { get; set; }
        public string Currentdate { get; set; }
        public string image { get; set; }
        public ObservableCollection<Notupdatedlist> Children { get; set; }

    }
    /// <summary>
    /// Carries the same fields as Notupdatedlist plus uCompatID, upgradeZips and providerName.
    /// </summary>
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
    /// <summary>
    /// A smaller node with a name, id, image and visited flag.
    /// </summary>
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

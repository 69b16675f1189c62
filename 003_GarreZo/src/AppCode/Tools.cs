/*
 * Static helpers for a WPF app that slice text, compare version strings, label the running Windows
 * edition, run shell commands, choose device-category icons and write files. The methods share no
 * state and none calls another, so they can be used in any order. Several of them turn failures
 * into return values instead of throwing: null, false, or an exception message in place of output.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Controls;

namespace GarreZo.AppCode
{
    public static class Tools
    {
        public static string GetStringBetweenTwoStrings(string Text, string FirstString, string LastString)
        {
            try
            {
                // If FirstString is absent, IndexOf gives -1, so slicing starts near the text's
                // beginning instead of failing. For example, FirstString "[x" (length 2) gives
                // Pos1 = 1. A null argument throws here and is caught, returning null.
                int Pos1 = Text.IndexOf(FirstString) + FirstString.Length;
                // LastString is searched from Pos1 on, so one that also occurs earlier, or the
                // same string as FirstString, still ends the right slice. If it isn't found
                // after Pos1, the length is negative and Substring throws, which yields null.
                int Pos2 = Text.IndexOf(LastString, Pos1);
                return Text.Substring(Pos1, Pos2 - Pos1);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Returns true only when v1 is strictly older than v2. For example, "1.2" vs "1.10"
        /// compares minor 2 &lt; 10, giving true. Equal or newer versions give false. Unparsable
        /// input such as "1.a", or a single component like "1", also gives false. Missing
        /// components count as -1, so "1.2" vs "1.2.0" gives true.
        /// </summary>
        public static bool CompareVersion(string v1, string v2)
        {
            try
            {
                Version version1 = new Version(v1);
                Version version2 = new Version(v2);

                var result = version1.CompareTo(version2);
                if (result > 0)
                {
                    return false;
                }
                else if (result < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
           
        }

        /// <summary>
        /// Takes the first WMI Caption and its third space-separated word. For example, "Microsoft
        /// Windows 10 Pro" becomes "windows-10-x64". The bitness comes from the operating system,
        /// not from this process. A caption with fewer than three words, or no result at all, makes
        /// name[2] throw, and that is not caught here.
        /// </summary>
        public static string GetWindowsNameWithArchitecture()
        {
            string ProductName = string.Empty;
            string arch = string.Empty;

            ManagementObjectSearcher OS = new ManagementObjectSearcher
            ("SELECT Caption FROM Win32_OperatingSystem");
            foreach (ManagementObject managementObj in OS.Get())
            {
                ProductName = managementObj["Caption"].ToString();
                break;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                arch = "x64";
            }
            else
            {
                arch = "x32";
            }
            string[] name = ProductName.Split(' ');
            string result = "windows-" + name[2] + "-" + arch;
            return result;
        }

        /// <summary>
        /// Returns the text after the last occurrence of myChar. For example, "C:\a\b.txt" with
        /// '\\' gives "b.txt". If myChar is the final character, the result is an empty string. If
        /// it doesn't occur, the input comes back unchanged.
        /// </summary>
        public static  string GetStringAfterLastChar(string Mystring,char myChar)
        {
            if (Mystring.Contains(myChar))
            {
              return  Mystring.Substring(Mystring.LastIndexOf(myChar) + 1);
            }
            else
            {
                return Mystring;
            }

        }

        public static string RunCommand(string command)
        {

            try
            {
                // Running through cmd /c lets the command use shell syntax such as pipes and
                // built-ins.
                ProcessStartInfo startInfo = new ProcessStartInfo("cmd", "/c "+ command);
                startInfo.RedirectStandardOutput = true;
                startInfo.UseShellExecute = false;
                startInfo.Verb = "runas";
                
                startInfo.CreateNoWindow = true;
                Process proc = new Process();
             
                proc.StartInfo = startInfo;
                proc.Start();

                // Output is read to the end before WaitForExit, so a child that fills the pipe
                // buffer cannot leave both processes waiting on each other. Standard error is not
                // redirected, so it is not captured.
                string output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Dispose();
                return output;
            }

            catch (Exception exp)
            {
                // When the process can't be started, the exception message is returned in the same
                // place a caller expects command output.
                return exp.Message;
            }

        }



        /// <summary>
        /// Checks run in order and the first match wins. "Software components" hits "components"
        /// before "software", so it gets its own icon. Any name containing "microsoft" gets the
        /// computer icon whatever else it contains. The match is case-insensitive because the name
        /// is lowercased and every key is lowercase.
        /// </summary>
        public static string GetIconByDriverName(string name)
        {
            if (name.ToLower().Contains("audio"))
            {
                return "images/Audio inputs and outputs.PNG";
            }
            else if (name.ToLower().Contains("microsoft"))
            {
                return "images/Computer.PNG";
            }
            else if (name.ToLower().Contains("disk"))
            {
                return "images/Disk drives.png";
            }
            else if (name.ToLower().Contains("display"))
            {
                return "images/Display adapters.PNG";
            }
            else if (name.ToLower().Contains("interface"))
            {
                return "images/Human Interface Devices.PNG";
            }
            else if (name.ToLower().Contains("keyboard"))
            {
                return "images/Keyboards.PNG";
            }
            else if (name.ToLower().Contains("mice"))
            {
                return "images/Mice and other pointing devices.PNG";
            }
            else if (name.ToLower().Contains("network"))
            {
                return "images/Network adaptors.PNG";
            }
            else if (name.ToLower().Contains("com & lpt"))
            {
                return "images/Ports (COM & LPT).PNG";
            }
            else if (name.ToLower().Contains("print"))
            {
                return "images/Print queues.PNG";
            }
            else if (name.ToLower().Contains("processor"))
            {
                return "images/Processors.PNG";
            }
            else if (name.ToLower().Contains("security"))
            {
                return "images/Security devices.PNG";
            }
            else if (name.ToLower().Contains("components"))
            {
                return "images/Software components.PNG";
            }
            else if (name.ToLower().Contains("software"))
            {
                return "images/Software devices.PNG";
            }
            else if (name.ToLower().Contains("system"))
            {
                return "images/System devices.PNG";
            }
            else if (name.ToLower().Contains("universal serial"))
            {
                return "images/Universal Serial Bus controllers.PNG";
            }
            else if (name.ToLower().Contains("monitor"))
            {
                return "images/Monitors.PNG";
            }
            else if (name.ToLower().Contains("ata/atapi"))
            {
                return "images/IDE ATAATAPI controllers.PNG";
            }
            else if (name.ToLower().Contains("bluetooth"))
            {
                return "images/Bluetooth.PNG";
            }
            else if (name.ToLower().Contains("storage"))
            {
                return "images/Storage controllers.PNG";
            }
            else if (name.ToLower().Contains("cd-rom"))
            {
                return "images/DVDCD-ROM devices.png";
            }
           

            else if (name.ToLower().Contains("card"))
            {
                return "images/Smart card readers.png";
            }
          
            else
            {
                // Names matching no keyword fall back to a blank image.
                return "images/blank.png";
            }
        }


        /// <summary>
        /// Creates the file or overwrites it entirely. Any I/O or permission failure becomes false,
        /// and the exception details are discarded.
        /// </summary>
        public static bool WriteFile(string filepath, string someText)
        {
            try
            {
                File.WriteAllText(filepath, someText);
                return true;
            }
            catch
            {
                return false;
            }
           
        }


    }



}

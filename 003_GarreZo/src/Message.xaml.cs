/*
 * Shows a modal message dialog picked by a string key and reports which button the user pressed.
 * The constructor walks an if-else chain on the key and sets the header, the message text, an icon
 * URI and which of OK and Cancel stay visible. Callers use the static ShowBox or alertShowBox,
 * which reset the shared result, keep the new window in the static field nt and wait on it
 * modally. The two button handlers write the result into Button_id and hide the window, which
 * returns control to the waiting static method.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for Message.xaml
    /// </summary>
    public partial class Message : Window
    {
        /// <summary>
        /// Static, so every Message shares it. It keeps the last button pressed; ShowBox and
        /// alertShowBox clear it before each dialog.
        /// </summary>
        static string Button_id;

        /// <summary>
        /// The key is compared with ==, so the match is exact and case-sensitive: "Update" or
        /// "regselect " matches no branch. A key that matches nothing, like "error", leaves the
        /// header, text and both buttons as the XAML sets them.
        /// </summary>
        public Message(string type)
        {

            // InitializeComponent has to run before the branches, because header, msg, ok and
            // cancel are the named XAML elements and are only assigned while the XAML loads.
            this.InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // One BitmapImage is made per dialog; each branch sets its UriSource between BeginInit
            // and EndInit, because BitmapImage takes its source only inside that pair.
            BitmapImage bitimg = new BitmapImage();
            
            // Keys "exit", "register", "regfile", "recycle", "uninstall", "regselect", "stop" and
            // "restart" keep both buttons, so their callers can get "1" or "2". Every other key
            // with text shows OK alone, except "wait", which shows neither.
            if (type == "update") 
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Update";
                msg.Text = "No updates are available";
                // The Thickness is left 30, top 120, right 0, bottom 8. Every branch that hides
                // Cancel sets this same margin on OK, except "wait", which hides OK as well.
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "error")
            {
                // Returns right after the window setup above, so "error" gets no header, text or
                // icon, and both buttons keep their XAML visibility. ShowBox can then still return
                // "1", "2" or null.
                return;
            }
            else if (type == "product")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/error.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Product";
                // A one-button notice with the error icon, so the caller can only get "1" or null
                // back.
                msg.Text = "This is a invalid Key, Please try again or contact our support team !";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            } 
            else if (type == "exit") 
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Exit";
                // Here, and in every two-button key, OK keeps its XAML margin because only
                // one-button keys move it.
                msg.Text = "Are you sure you want to exit without cleaning?";
            }
            else if (type == "emtyemail")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "License Key";
                // This key is spelled "emtyemail", and callers must pass exactly that spelling to
                // get this text.
                msg.Text = "Please enter valid Email! ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "empty")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "License Key";
                // "empty" and "invalidkey" share the header and layout and differ only in their
                // message text.
                msg.Text = "Please enter license key! ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "keyupdatesuccess")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "License Key";
                msg.Text = " Your GarreZo software is activated! ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "invalidkey")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "License Key";
                msg.Text = "Please enter valid license key! ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }

            else if (type == "supportteam")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // Like every one-button key, this shows OK alone, so the caller gets "1" when OK
                // is pressed.
                msg.Text = "Please contact our Support Team, Your system doesn't allow us to do so ! ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "stop")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Stop";
                // Both buttons stay visible, so the caller can tell OK ("1") from Cancel ("2")
                // after the question.
                msg.Text = "It will take only few minutes, it is highly recommended to complete the scan ! Do you still want to stop the scan ? ";
            }
            else if (type == "wait")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Wait";
                // Environment.NewLine splits the text over two lines. With both buttons hidden,
                // neither handler can be clicked, so Button_id stays null as ShowBox left it. If
                // the window is hidden or closed another way, the caller gets null.
                msg.Text = "Please wait..." + Environment.NewLine + "Cleaning process is running now !";
                ok.Visibility = Visibility.Hidden;
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "success")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Success";
                msg.Text = "Successfully data upgrade !";
                // Cancel is hidden before the margin is set here, the reverse of the other
                // branches; the order has no effect because the two properties are independent.
                cancel.Visibility = Visibility.Hidden;
                ok.Margin = new Thickness(30, 120, 0, 8);
            }
            else if (type == "shortcut")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/error.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Error";
                msg.Text = "Shortcut/Value name cannot be empty !";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "register")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Register";
                // A two-button prompt that uses the success icon.
                msg.Text = "If you want to register please enter valid key?";
            }
            else if (type == "regfile")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/error.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Error";
                // A two-button prompt with the error icon. The caller gets "1" or "2" even though
                // the text reads like a notice.
                msg.Text = "some problem in selected registry file so please select another type of registry file to add program in startup !";
            }
            else if (type == "expired")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/error.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Expired";
                msg.Text = "This Product key has expired !";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "recycle")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Recycle Bin";
                // A two-button confirmation. "recyclefailed" below is a separate one-button key
                // with the error icon.
                msg.Text = "Do you want to empty Recycle Bin?";


            }
            else if (type == "recyclefailed")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/error.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Recycle Bin";
                msg.Text = "Empty the RecycleBin failed ! Please try again.";

                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;


            }
            else if (type == "getsize")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please get size of files first & then prees total button !";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "uninstall")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Uninstall";
                // A two-button confirmation. "uniselect" is the one-button notice for when nothing
                // is selected.
                msg.Text = "Do u want to unistall this program ?";


            }

            else if (type == "rstartup")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Success";
                msg.Text = "Startup Item has been removed successfully.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "startupsetup")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select a item to remove from startup.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "regselect")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // A two-button key. "regselect1" is a different key, because == does not treat it
                // as a prefix match; it gives a one-button notice.
                msg.Text = "Do you want to remove program from registry?";

            }
            else if (type == "regselect1")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select a program to remove registry from system.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }


            else if (type == "uniselect")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select a program to uninstall from system.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "stopprog")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // "stopprog" and "startprog" show the same message, so the two keys give the same
                // dialog.
                msg.Text = "Please select stopped programs to start services.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "stopprog1")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select running programs to stop services.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "stoppser")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select programs to stop services.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "startprog")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please select stopped programs to start services.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }

            else if (type == "restartprog")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // A one-button notice like "stopprog1" and "stoppser", each with its own wording.
                msg.Text = "Please select stopped programs to re-start services.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }

            else if (type == "already")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "This program is already exist.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "startupadd")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Success";
                msg.Text = "Start item has been added successfully.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "setting")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Success";
                msg.Text = "Setting changed successfully.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            else if (type == "restart")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Success";
                msg.Text = "Do you want to restart your PC ?";
                // This is the only branch that sets Cancel visible explicitly; the other
                // two-button keys rely on the XAML default.
                cancel.Visibility = Visibility.Visible;

            }
           
            else if (type == "Selection_blank")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "No rows selected. ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;

            }
            else if (type == "_blank")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                msg.Text = "Please scan your drivers list. ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;

            }
            else if (type == "notallow")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/warn.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // One-button notice; the text is all it carries, and no limit is enforced here.
                msg.Text = "You don't have permission to update driver more then three files in trial version. You need to register GarreZo. ";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;

            }
            else if (type == "Selectany")
            {
                bitimg.BeginInit();
                bitimg.UriSource = new Uri("/img/success.png", UriKind.Relative);
                bitimg.EndInit();
                header.Text = "Warning";
                // One-button notice that pairs the success icon with a "Warning" header.
                msg.Text = "Please select any field.";
                ok.Margin = new Thickness(30, 120, 0, 8);
                cancel.Visibility = Visibility.Hidden;
            }
            
            
        }
        
        /// <summary>
        /// Builds a fresh dialog and stores it in nt so the OK handler can hide it. It then blocks
        /// in ShowDialog until the window is hidden or closed, and closes it. Returns "1" for OK
        /// and "2" for Cancel, or null if no button was clicked.
        /// </summary>
        public static string ShowBox(string txtMessage)
        {
            // Button_id is static, so without this reset a dialog ended without a button press
            // would return the answer from the previous dialog.
            Button_id = null;
            // The new window is stored in nt before it is shown, because ok_Click_1 hides it
            // through that field.
            nt = new Message(txtMessage);
            nt.ShowDialog();
            // Runs once ShowDialog has returned after a button hid the window. Close ends that
            // hidden instance, so every call builds a new window and none is reused.
            nt.Close();
            return Button_id;
        }

        /// <summary>
        /// Does the same steps as ShowBox and gives the same results: "1", "2" or null.
        /// </summary>
        public static string alertShowBox(string txtMessage)
        {
            Button_id = null;
            nt = new Message(txtMessage);
            nt.ShowDialog();
            nt.Close();
            return Button_id;
           
        }

        /// <summary>
        /// One slot shared by all Message windows. Each ShowBox or alertShowBox call overwrites it,
        /// and after the call returns it still refers to the closed window. If a dialog opens
        /// another through ShowBox while it is showing, nt points to the inner one from then on.
        /// </summary>
        static Message nt;

        private void ok_Click_1(object sender, RoutedEventArgs e)
        {
            // The result is written before the window hides, because hiding lets ShowDialog return
            // and the caller reads Button_id straight away.
            Button_id = "1";
            // Hides nt instead of this. For a dialog opened through ShowBox or alertShowBox these
            // are the same window; a Message shown any other way depends on nt holding it.
            nt.Hide();
        }

        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            Button_id = "2";
            // Cancel hides its own window directly, so it acts on whichever instance raised it.
            this.Hide();
        }

        private void win_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
    		// WPF's DragMove needs the left mouse button held down, and this handler only runs on
    		// a left-button press.
    		this.DragMove();
        }
    }
}

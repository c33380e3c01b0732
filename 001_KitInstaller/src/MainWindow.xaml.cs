/*
 * Runs a setup window whose behaviour depends on the running executable's own file name. On load
 * it sets the title from that name and fills the license box with RTF from a cab file. Agree maps
 * the same name to a list of MSI packages, which DoInstall runs as one hidden cmd.exe chain.
 * Decline, or an unknown name, shuts the app down. The name is recomputed in each handler rather
 * than stored, so the three switches must list the same names to stay consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Reflection;

namespace KitInstaller
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the cab by relative name, so it is looked up in the current working directory.
        /// Names outside the switch use the default cab. If the file is absent, the FileStream
        /// constructor throws before anything is shown.
        /// </summary>
        public void LoadEula()
        {           
            string exename = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().GetName().CodeBase).ToLower();
            string cabName = "ofrex.cab";
            switch (exename)
            {
                case "wdksetup.exe":
                case "wdkarmsetup.exe":
                case "wdktestsetup.exe":
                case "wdkarmtestsetup.exe":
                    cabName = "ofrex.cab";
                    break;
                case "sdksetup.exe":
                case "sdkarmsetup.exe":
                    cabName = "ofrey.cab";
                    break;
            }
            System.IO.FileStream stream = new System.IO.FileStream(cabName, System.IO.FileMode.Open);
            TextRange tr = new TextRange(eula_rtf.Document.ContentStart, eula_rtf.Document.ContentEnd);
            if (tr.CanLoad(System.Windows.DataFormats.Rtf))
            {
                tr.Load(stream, System.Windows.DataFormats.Rtf);
            }
            stream.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string exename = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().GetName().CodeBase).ToLower();
            // Names not listed keep whatever title the XAML sets.
            switch (exename)
            {
                case "wdksetup.exe":
                    this.Title = "WDK Setup";
                    break;
                case "sdksetup.exe":
                    this.Title = "SDK Setup";
                    break;
                case "sdkarmsetup.exe":
                    this.Title = "WOA SDK Setup";
                    break;
                case "wdkarmsetup.exe":
                    this.Title = "WOA WDK Setup";
                    break;
                case "wdktestsetup.exe":
                    this.Title = "WDK Tests Setup";
                    break;
                case "wdkarmtestsetup.exe":
                    this.Title = "WOA WDK Tests Setup";
                    break;
            }
            LoadEula();
        }

        private void btnDecline_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnAgree_Click(object sender, RoutedEventArgs e)
        {
            string exename = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().GetName().CodeBase).ToLower();
            switch (exename)
            {
                case "wdksetup.exe":
                    InstallWDK();
                    break;
                case "sdksetup.exe":
                    InstallSDK();
                    break;
                case "wdkarmsetup.exe":
                    InstallARMWDK();
                    break;
                case "sdkarmsetup.exe":
                    InstallARMSDK();
                    break;
                case "wdktestsetup.exe":
                    InstallWDKTests();
                    break;
                case "wdkarmtestsetup.exe":
                    InstallWDKARMTests();
                    break;
                // Any name not matched above installs nothing: the user is thanked and the app
                // exits.
                default:
                    MessageBox.Show("Thank you for attempting to install a kit!", "Thank you!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Application.Current.Shutdown();
                    break;
            }
        }

        /// <summary>
        /// Rewrites each entry of the caller's list in place into a full msiexec command, then runs
        /// them all as one cmd.exe line.
        /// </summary>
        private void DoInstall(List<string> msilist)
        {           
            // ProgramFiles(x86) is set only on 64-bit Windows; on 32-bit it is absent, so the
            // plain ProgramFiles folder becomes the install target.
            string ProgramFilesStr = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            if (ProgramFilesStr == null) ProgramFilesStr = Environment.GetEnvironmentVariable("ProgramFiles");
            for (int i = 0; i < msilist.Count; i++)
            {
                // Example: "SDK Redistributables-x86_en-us.msi" becomes msiexec /passive /i "SDK
                // Redistributables-x86_en-us.msi" TARGETDIR="C:\Program Files (x86)"; /passive
                // shows only a progress bar, with no prompts.
                msilist[i] = String.Format("msiexec /passive /i \"{0}\" TARGETDIR=\"" + ProgramFilesStr + "\"", msilist[i]);
            }
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.Arguments = "/c \"";
            // With &&, cmd runs each package only if the previous msiexec succeeded, so list order
            // is install order and a failure stops the rest. The outer quotes let /c take the
            // whole chain as one command line.
            proc.StartInfo.Arguments += string.Join(" && ", msilist);
            proc.StartInfo.Arguments += "\"";
            // The process is not waited on: the app exits right after starting it, and the
            // installs continue in the hidden console.
            proc.Start();
            Application.Current.Shutdown();
        }

        private void InstallWDK()
        {
            List<string> msilist = new List<string>();
            msilist.Add("Windows Driver Kit Partial-x86_en-us.msi");

            DoInstall(msilist);
        }

        /// <summary>
        /// These three packages install in this order, and a failure of an earlier one skips the
        /// later ones.
        /// </summary>
        private void InstallSDK()
        {
            List<string> msilist = new List<string>();
            msilist.Add("Windows Desktop Software Development Kit-x86_en-us.msi");
            msilist.Add("Windows Modern Software Development Kit-x86_en-us.msi");
            msilist.Add("SDK Redistributables-x86_en-us.msi");

            DoInstall(msilist);
        }

        private void InstallARMWDK()
        {
            List<string> msilist = new List<string>();
            msilist.Add("Windows Driver Kit ARM Additions-x86_en-us.msi");

            DoInstall(msilist);
        }

        private void InstallARMSDK()
        {
            List<string> msilist = new List<string>();
            msilist.Add("SDK ARM Additions-x86_en-us.msi");
            msilist.Add("SDK ARM Redistributables-x86_en-us.msi");

            DoInstall(msilist);
        }

        private void InstallWDKTests()
        {
            List<string> msilist = new List<string>();
            msilist.Add("Windows Driver Kit Tests-x86_en-us.msi");

            DoInstall(msilist);
        }

        private void InstallWDKARMTests()
        {
            List<string> msilist = new List<string>();
            msilist.Add("Windows Driver Kit Tests ARM Additions-x86_en-us.msi");

            DoInstall(msilist);
        }
    }
}

/*
 * Runs a system-tray disk activity light for up to eight drives, pairing NotifyIconN with
 * PerformanceCounterN for slots 1 to 8, each counter reading LogicalDisk "Disk Bytes/sec".
 * RefreshDrives fills the slots in DriveInfo order with ready fixed drives, and also removable
 * ones when the version text is not "NT 5.1". For each slot it records the root path, the fixed or
 * removable code and readiness in three parallel arrays. Timer1Tick points the shared pCounter and
 * nfyIcon fields at each filled slot before checkCounter swaps its on or off icon, and every 21
 * ticks it hides stale lights and rescans. Left-clicking a light opens the drive in Explorer;
 * right-clicking makes it the target of the shared menu's Eject Media item.
 */
namespace HDDLed7___CSharp
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Icon paths are relative, so they resolve against the current working directory. Names
    /// combine colour, state and drive letter: green-on-C.ico is a busy fixed drive C, and
    /// blue-off-E.ico is an idle removable drive E.
    /// </summary>
    public class Form1 : Form
    {
        internal PerformanceCounter PerformanceCounter1;
        internal NotifyIcon NotifyIcon4;
        internal ContextMenuStrip ContextMenuStrip1;
        internal ToolStripMenuItem AboutToolStripMenuItem;
        internal ToolStripSeparator ToolStripSeparator1;
        internal ToolStripMenuItem ExitToolStripMenuItem;
        internal NotifyIcon NotifyIcon3;
        internal PerformanceCounter PerformanceCounter8;
        internal PerformanceCounter PerformanceCounter7;
        internal PerformanceCounter PerformanceCounter2;
        internal NotifyIcon NotifyIcon5;
        internal PerformanceCounter PerformanceCounter4;
        /// <summary>
        /// Parallel per-slot arrays indexed 1 to 8 to match NotifyIconN and PerformanceCounterN.
        /// Index 0 is never filled and serves as the blank value (false, "X:\\", 0) that
        /// RefreshDrives copies into every slot before a scan.
        /// </summary>
        private bool[] driveReady = new bool[9];
        /// <summary>
        /// Scratch path rebuilt just before every icon load, by both RefreshDrives and
        /// checkCounter.
        /// </summary>
        private string drvIconName = "";
        /// <summary>
        /// Holds FIXED_DRIVE or REMOVABLE_DRIVE for a filled slot, which selects green or blue
        /// icons and whether Eject Media is enabled; a blank slot holds 0, which matches neither.
        /// </summary>
        private int[] driveRF = new int[9];
        private string[] driveLtr = new string[] { "X:\\", "X:\\", "X:\\", "X:\\", "X:\\", "X:\\", "X:\\", "X:\\", "X:\\" };
        /// <summary>
        /// Written by a right click on a light, then read and cleared by the Eject Media handler.
        /// </summary>
        private string DriveToBeEjected = "";
        private const int FIXED_DRIVE = 3;
        private const int REMOVABLE_DRIVE = 2;
        /// <summary>
        /// Number of qualifying drives found by the latest scan; it keeps counting past 8 even
        /// though only eight slots get a light.
        /// </summary>
        private short numDrives;
        /// <summary>
        /// Tick counter that spaces out the full rescans in Timer1Tick.
        /// </summary>
        private short refreshCount;

        /// <summary>
        /// Working references that Timer1Tick aims at one slot before each checkCounter call. The
        /// objects created here are used only until the first tick finds slot 1 ready. The eject
        /// balloon appears on whichever light nfyIcon last referred to.
        /// </summary>
        private NotifyIcon nfyIcon = new NotifyIcon();
        private PerformanceCounter pCounter = new PerformanceCounter();

        internal NotifyIcon NotifyIcon6;
        internal Button HideButton;
        internal Button CloseButton;
        internal NotifyIcon NotifyIcon8;
        internal NotifyIcon NotifyIcon7;
        internal PerformanceCounter PerformanceCounter6;
        internal PerformanceCounter PerformanceCounter5;
        internal NotifyIcon NotifyIcon1;
        internal Timer Timer1;
        internal PerformanceCounter PerformanceCounter3;
        internal NotifyIcon NotifyIcon2;
        internal Label Label1;
        private IContainer components;
        private ToolStripMenuItem ejectMediaToolStripMenuItem;
        /// <summary>
        /// Holds the full version text at first; the constructor cuts it down to the short form
        /// that RefreshDrives compares.
        /// </summary>
        private string osVersion = Environment.OSVersion.ToString();

        public Form1()
        {
            this.InitializeComponent();
            // Keeps six characters starting at index 18 for the "NT 5.1" test; a version string
            // shorter than 24 characters makes Substring throw here.
            this.osVersion = this.osVersion.Substring(18, 6);
        }

        /// <summary>
        /// Hides and releases the icon of every slot that the previous scan left blank. Timer1Tick
        /// calls it before RefreshDrives, so it acts on the old readiness flags. Only Visible and
        /// Icon change; the slot arrays are left alone.
        /// </summary>
        public void checkDrivesReady()
        {
            try
            {
                if (this.driveReady[1] == false)
                {
                    this.NotifyIcon1.Visible = false;
                    this.NotifyIcon1.Icon.Dispose();
                }
                if (this.driveReady[2] == false)
                {
                    this.NotifyIcon2.Visible = false;
                    this.NotifyIcon2.Icon.Dispose();
                }
                if (this.driveReady[3] == false)
                {
                    this.NotifyIcon3.Visible = false;
                    this.NotifyIcon3.Icon.Dispose();
                }
                if (this.driveReady[4] == false)
                {
                    this.NotifyIcon4.Visible = false;
                    this.NotifyIcon4.Icon.Dispose();
                }
                if (this.driveReady[5] == false)
                {
                    this.NotifyIcon5.Visible = false;
                    this.NotifyIcon5.Icon.Dispose();
                }
                if (this.driveReady[6] == false)
                {
                    this.NotifyIcon6.Visible = false;
                    this.NotifyIcon6.Icon.Dispose();
                }
                if (this.driveReady[7] == false)
                {
                    this.NotifyIcon7.Visible = false;
                    this.NotifyIcon7.Icon.Dispose();
                }
                if (this.driveReady[8] == false)
                {
                    this.NotifyIcon8.Visible = false;
                    this.NotifyIcon8.Icon.Dispose();
                }
            }
            catch (NullReferenceException)
            { }
        }

        /// <summary>
        /// Rebuilds every slot from scratch, so drives are re-packed from slot 1 on each scan.
        /// Example: C, D and E fill slots 1 to 3; after D is removed, C takes slot 1, E takes slot
        /// 2 and slot 3 is blank. NotifyIcon3 still shows the E icon until a later checkDrivesReady
        /// hides it.
        /// </summary>
        public void RefreshDrives()
        {
            string driveLetter = "";
            string instanceName = "";
            this.numDrives = 0;
            for (int i = 1; i <= 8; i++)
            {
                // Blanking all eight slots first makes a slot that is not refilled read as not
                // ready, with no letter and no fixed or removable code.
                this.driveReady[i] = this.driveReady[0];
                this.driveLtr[i] = this.driveLtr[0];
                this.driveRF[i] = this.driveRF[0];
            }
            // Slot order follows the order GetDrives returns, not a fixed mapping from drive
            // letter to light.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo info in drives)
            {
                // IsReady is tested first, so a drive with no media, such as an empty card reader,
                // gets no light. On "NT 5.1" only fixed drives qualify; otherwise fixed and
                // removable drives both do.
                if (((info.IsReady == true) && (
                         ((this.osVersion == "NT 5.1")
                          && (info.DriveType == DriveType.Fixed)) || ((this.osVersion != "NT 5.1") && ((info.DriveType == DriveType.Fixed) ||
                                                                                                        (info.DriveType == DriveType.Removable))))))
                {
                    // Incremented before the switch, so the ninth and later qualifying drives fall
                    // to the default case and get no light.
                    this.numDrives++;
                    // For "C:\", driveLetter is "C", used in the icon file name, and instanceName is
                    // "C:", the LogicalDisk counter instance name.
                    driveLetter = info.Name.Substring(0, 1);
                    instanceName = info.Name.Substring(0, 2);
                    // The eight cases are the same apart from which counter and NotifyIcon they
                    // use; any change to one case must be repeated in the others.
                    switch (this.numDrives)
                    {
                        case 1:
                            // Retargets this counter from "_Total" to the single disk, for example
                            // "C:", so its NextValue reflects only that drive.
                            this.PerformanceCounter1.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            // ExtractAssociatedIcon throws FileNotFoundException if the icon file
                            // is missing. The icon the last scan gave the light is released first;
                            // a light's first scan finds none.
                            this.NotifyIcon1.Icon?.Dispose();
                            this.NotifyIcon1.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            // The tooltip shows the root path, such as "C:\\ - DLT", followed by
                            // two lines of click help.
                            this.NotifyIcon1.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon1.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 2:
                            this.PerformanceCounter2.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon2.Icon?.Dispose();
                            this.NotifyIcon2.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon2.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon2.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 3:
                            this.PerformanceCounter3.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon3.Icon?.Dispose();
                            this.NotifyIcon3.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon3.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon3.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 4:
                            this.PerformanceCounter4.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon4.Icon?.Dispose();
                            this.NotifyIcon4.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon4.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon4.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 5:
                            this.PerformanceCounter5.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon5.Icon?.Dispose();
                            this.NotifyIcon5.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon5.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon5.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 6:
                            this.PerformanceCounter6.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon6.Icon?.Dispose();
                            this.NotifyIcon6.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon6.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon6.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 7:
                            this.PerformanceCounter7.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon7.Icon?.Dispose();
                            this.NotifyIcon7.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon7.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon7.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        case 8:
                            this.PerformanceCounter8.InstanceName = instanceName;
                            if (info.DriveType == DriveType.Fixed)
                            {
                                this.driveRF[this.numDrives] = FIXED_DRIVE;
                                this.drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                            }
                            else
                            {
                                this.driveRF[this.numDrives] = REMOVABLE_DRIVE;
                                this.drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                            }
                            this.NotifyIcon8.Icon?.Dispose();
                            this.NotifyIcon8.Icon = Icon.ExtractAssociatedIcon(this.drvIconName);
                            this.NotifyIcon8.Text = info.Name + " - DLT\r\nRight Click: Options\r\nLeft Click: Explore Disk";
                            this.NotifyIcon8.Visible = true;
                            this.driveLtr[this.numDrives] = info.Name;
                            this.driveReady[this.numDrives] = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only the form is hidden; the timer and the tray lights keep running.
        /// </summary>
        private void HideButtonClick(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Hides every light before exiting so no icon is left in the tray, then hides the form as
        /// well.
        /// </summary>
        private void CloseButtonClick(object sender, EventArgs e)
        {
            this.NotifyIcon1.Visible = false;
            this.NotifyIcon2.Visible = false;
            this.NotifyIcon3.Visible = false;
            this.NotifyIcon4.Visible = false;
            this.NotifyIcon5.Visible = false;
            this.NotifyIcon6.Visible = false;
            this.NotifyIcon7.Visible = false;
            this.NotifyIcon8.Visible = false;
            this.Visible = false;
            Application.Exit();
        }

        /// <summary>
        /// Runs one scan at load so the lights appear before the first rescan, which comes 21 ticks
        /// later.
        /// </summary>
        private void Form1Load(object sender, EventArgs e)
        {
            this.refreshCount = 0;
            this.RefreshDrives();
        }

        /// <summary>
        /// Ejects the drive picked by the last right click, then reports the result in a balloon on
        /// nfyIcon.
        /// </summary>
        private void ejectMediaToolStripMenuClick(object sender, EventArgs e)
        {
            // EjectVolume returns a character code; any code other than '1', '2', '3', '4' or '9'
            // shows no balloon.
            switch (Eject_Volume.EjectVolume(this.DriveToBeEjected))
            {
                case '1':
                    this.nfyIcon.ShowBalloonTip(1000, "DLT", "Media in Drive " + this.DriveToBeEjected + " has been ejected safely.", ToolTipIcon.Info);
                    break;

                case '2':
                    this.nfyIcon.ShowBalloonTip(1000, "DLT", "Media in Drive " + this.DriveToBeEjected + " can be safely removed.", ToolTipIcon.Info);
                    break;

                case '3':
                    this.nfyIcon.ShowBalloonTip(1000, "DLT", "Try again, media in Drive " + this.DriveToBeEjected + " is in use by another process.", ToolTipIcon.Warning);
                    break;

                case '4':
                    this.nfyIcon.ShowBalloonTip(1000, "DLT", "Drive " + this.DriveToBeEjected + " is not Removable. Cannot be Ejected.", ToolTipIcon.Info);
                    break;

                case '9':
                    this.nfyIcon.ShowBalloonTip(1000, "DLT", "Unknown error on Drive " + this.DriveToBeEjected, ToolTipIcon.Error);
                    break;
            }
            // Cleared after every attempt, so a second click without another right click passes an
            // empty drive name.
            this.DriveToBeEjected = "";
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            new AboutBoxDLT().Show();
        }

        /// <summary>
        /// Same teardown as CloseButtonClick except that the form's own visibility is not changed.
        /// </summary>
        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.NotifyIcon1.Visible = false;
            this.NotifyIcon2.Visible = false;
            this.NotifyIcon3.Visible = false;
            this.NotifyIcon4.Visible = false;
            this.NotifyIcon5.Visible = false;
            this.NotifyIcon6.Visible = false;
            this.NotifyIcon7.Visible = false;
            this.NotifyIcon8.Visible = false;
            Application.Exit();
        }

        /// <summary>
        /// The timer is enabled without setting Interval, so it fires at the WinForms default of
        /// 100 ms and rescans about every 2.1 seconds.
        /// </summary>
        private void Timer1Tick(object sender, EventArgs e)
        {
            // Slots are filled from 1 upward with no gaps, so the first slot that is not ready
            // ends the chain.
            if (driveReady[1])
            {
                // pCounter and nfyIcon must be set before checkCounter runs, because that method
                // reads only these shared fields.
                pCounter = PerformanceCounter1;
                nfyIcon = NotifyIcon1;
                checkCounter(1);
                if (driveReady[2])
                {
                    pCounter = PerformanceCounter2;
                    nfyIcon = NotifyIcon2;
                    checkCounter(2);
                    if (driveReady[3])
                    {
                        pCounter = PerformanceCounter3;
                        nfyIcon = NotifyIcon3;
                        checkCounter(3);
                        if (driveReady[4])
                        {
                            pCounter = PerformanceCounter4;
                            nfyIcon = NotifyIcon4;
                            checkCounter(4);
                            if (driveReady[5])
                            {
                                pCounter = PerformanceCounter5;
                                nfyIcon = NotifyIcon5;
                                checkCounter(5);
                                if (driveReady[6])
                                {
                                    pCounter = PerformanceCounter6;
                                    nfyIcon = NotifyIcon6;
                                    checkCounter(6);
                                    if (driveReady[7])
                                    {
                                        pCounter = PerformanceCounter7;
                                        nfyIcon = NotifyIcon7;
                                        checkCounter(7);
                                        if (driveReady[8])
                                        {
                                            pCounter = PerformanceCounter8;
                                            nfyIcon = NotifyIcon8;
                                            checkCounter(8);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Trace: refreshCount starts at 0, and ticks 1 to 20 raise it to 20 and return. Tick
            // 21 finds 20, resets it to 0 and rescans, so a rescan happens once every 21 ticks.
            if (refreshCount < 20)
            {
                refreshCount++;
                return;
            }
            refreshCount = 0;
            // Hiding runs before the rescan, so lights left blank by the previous scan disappear
            // now. Slots blanked by this scan wait for the next cycle.
            checkDrivesReady();
            RefreshDrives();
        }

        /// <summary>
        /// Shows the "on" icon when the counter reports any bytes since the last sample and "off"
        /// otherwise. driveNumber selects the slot whose driveRF picks green or blue.
        /// </summary>
        private void checkCounter(int driveNumber)
        {
            // driveNumber indexes only driveRF; the letter comes from the counter's instance name,
            // for example "C:" gives "C".
            string driveLetter = "";
            float limit = 0;
            try
            {
                driveLetter = pCounter.InstanceName.Substring(0, 1);

                // A limit of 0 turns the light on for any nonzero byte rate. The first NextValue
                // after a counter is created or retargeted returns 0, so a newly scanned drive
                // shows off on its first check.
                if (pCounter.NextValue() > limit)
                {
                    if (driveRF[driveNumber] == FIXED_DRIVE)
                    {
                        drvIconName = ".\\Icons\\green-on-" + driveLetter + ".ico";
                    }
                    else
                    {
                        drvIconName = ".\\Icons\\blue-on-" + driveLetter + ".ico";
                    }
                }
                else
                    if (driveRF[driveNumber] == FIXED_DRIVE)
                    {
                        drvIconName = ".\\Icons\\green-off-" + driveLetter + ".ico";
                    }
                    else
                    {
                        drvIconName = ".\\Icons\\blue-off-" + driveLetter + ".ico";
                    }

                // Each call loads a fresh Icon from disk and releases the one it replaces.
                nfyIcon.Icon.Dispose();
                nfyIcon.Icon = Icon.ExtractAssociatedIcon(drvIconName);
            }
            catch (InvalidOperationException)
            {
                // The counter throws InvalidOperationException when its instance or category
                // cannot be read, as when a drive goes away. This path hides the current light and
                // blanks slot numDrives, the highest slot of the last scan, which need not be
                // driveNumber. It then rescans.
                nfyIcon.Visible = false;
                nfyIcon.Icon.Dispose();
                driveReady[numDrives] = driveReady[0];
                driveLtr[numDrives] = driveLtr[0];
                driveRF[numDrives] = driveRF[0];
                RefreshDrives();
            }
        }

        /// <summary>
        /// Opens the slot's root path in Explorer, for example "explorer.exe D:\\" opens drive D.
        /// </summary>
        private void genNotifyMouseClick(int nfyNumber)
        {
            string fileName = Environment.GetEnvironmentVariable("windir") + @"\explorer.exe";
            string driveName = driveLtr[nfyNumber];
            // Only the returned Process handle is released; Explorer keeps running.
            Process.Start(fileName, driveName)?.Dispose();
        }

        /// <summary>
        /// Left click opens the drive, and right click prepares the shared context menu for slot 1.
        /// Notify2MouseClick through Notify8MouseClick repeat this with their own slot number.
        /// </summary>
        private void Notify1MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 1;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    // All eight lights share ContextMenuStrip1, so this field tells the Eject
                    // Media handler which light was right-clicked.
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        // Fixed drives cannot be picked for ejection from the menu; every other
                        // slot value, including a blank slot's 0, enables the item.
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify2MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 2;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify3MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 3;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify4MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 4;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify5MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 5;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify6MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 6;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify7MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 7;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        private void Notify8MouseClick(object sender, MouseEventArgs e)
        {
            int nfyNumber = 8;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    genNotifyMouseClick(nfyNumber);
                    break;

                case MouseButtons.Right:
                    DriveToBeEjected = driveLtr[nfyNumber];
                    if (driveRF[nfyNumber] == FIXED_DRIVE)
                    {
                        ejectMediaToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        ejectMediaToolStripMenuItem.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// The components container holds the NotifyIcons, the context menu and the timer, so those
        /// are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets every counter to LogicalDisk "Disk Bytes/sec" on "_Total" until RefreshDrives
        /// retargets it, gives each NotifyIcon the shared menu and its own MouseClick handler,
        /// enables the timer, and starts the form minimized and hidden from the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.PerformanceCounter1 = new System.Diagnostics.PerformanceCounter();
            this.NotifyIcon4 = new System.Windows.Forms.NotifyIcon(this.components);
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ejectMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyIcon3 = new System.Windows.Forms.NotifyIcon(this.components);
            this.PerformanceCounter8 = new System.Diagnostics.PerformanceCounter();
            this.PerformanceCounter7 = new System.Diagnostics.PerformanceCounter();
            this.NotifyIcon5 = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIcon6 = new System.Windows.Forms.NotifyIcon(this.components);
            this.HideButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.NotifyIcon8 = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIcon7 = new System.Windows.Forms.NotifyIcon(this.components);
            this.PerformanceCounter6 = new System.Diagnostics.PerformanceCounter();
            this.PerformanceCounter5 = new System.Diagnostics.PerformanceCounter();
            this.NotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.PerformanceCounter4 = new System.Diagnostics.PerformanceCounter();
            this.PerformanceCounter3 = new System.Diagnostics.PerformanceCounter();
            this.NotifyIcon2 = new System.Windows.Forms.NotifyIcon(this.components);
            this.PerformanceCounter2 = new System.Diagnostics.PerformanceCounter();
            this.Label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter1)).BeginInit();
            this.ContextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter2)).BeginInit();
            this.SuspendLayout();
            this.PerformanceCounter1.CategoryName = "LogicalDisk";
            this.PerformanceCounter1.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter1.InstanceName = "_Total";
            this.NotifyIcon4.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon4.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon4.Visible = true;
            this.NotifyIcon4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify4MouseClick);
            this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ejectMediaToolStripMenuItem, this.AboutToolStripMenuItem, this.ToolStripSeparator1, this.ExitToolStripMenuItem });
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new System.Drawing.Size(136, 76);
            this.ejectMediaToolStripMenuItem.Name = "ejectMediaToolStripMenuItem";
            this.ejectMediaToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.ejectMediaToolStripMenuItem.Text = "Eject Media";
            this.ejectMediaToolStripMenuItem.Click += new System.EventHandler(this.ejectMediaToolStripMenuClick);
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.AboutToolStripMenuItem.Text = "About";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.ExitToolStripMenuItem.Text = "E&xit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
            this.NotifyIcon3.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon3.Text = "HDDLed7 - Right Click to Exit\r\n";
            this.NotifyIcon3.Visible = true;
            this.NotifyIcon3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify3MouseClick);
            this.PerformanceCounter8.CategoryName = "LogicalDisk";
            this.PerformanceCounter8.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter8.InstanceName = "_Total";
            this.PerformanceCounter7.CategoryName = "LogicalDisk";
            this.PerformanceCounter7.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter7.InstanceName = "_Total";
            this.NotifyIcon5.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon5.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon5.Visible = true;
            this.NotifyIcon5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify5MouseClick);
            this.NotifyIcon6.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon6.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon6.Visible = true;
            this.NotifyIcon6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify6MouseClick);
            this.HideButton.Location = new System.Drawing.Point(213, 137);
            this.HideButton.Name = "HideButton";
            this.HideButton.Size = new System.Drawing.Size(75, 23);
            this.HideButton.TabIndex = 4;
            this.HideButton.Text = "&Hide";
            this.HideButton.UseVisualStyleBackColor = true;
            this.HideButton.Click += new System.EventHandler(this.HideButtonClick);
            this.CloseButton.Location = new System.Drawing.Point(122, 137);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButtonClick);
            this.NotifyIcon8.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon8.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon8.Visible = true;
            this.NotifyIcon8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify8MouseClick);
            this.NotifyIcon7.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon7.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon7.Visible = true;
            this.NotifyIcon7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify7MouseClick);
            this.PerformanceCounter6.CategoryName = "LogicalDisk";
            this.PerformanceCounter6.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter6.InstanceName = "_Total";
            this.PerformanceCounter5.CategoryName = "LogicalDisk";
            this.PerformanceCounter5.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter5.InstanceName = "_Total";
            this.NotifyIcon1.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon1.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon1.Visible = true;
            this.NotifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify1MouseClick);
            this.Timer1.Enabled = true;
            this.Timer1.Tick += new System.EventHandler(this.Timer1Tick);
            this.PerformanceCounter4.CategoryName = "LogicalDisk";
            this.PerformanceCounter4.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter4.InstanceName = "_Total";
            this.PerformanceCounter3.CategoryName = "LogicalDisk";
            this.PerformanceCounter3.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter3.InstanceName = "_Total";
            this.NotifyIcon2.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon2.Text = "HDDLed7 - Right Click to Exit";
            this.NotifyIcon2.Visible = true;
            this.NotifyIcon2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify2MouseClick);
            this.PerformanceCounter2.CategoryName = "LogicalDisk";
            this.PerformanceCounter2.CounterName = "Disk Bytes/sec";
            this.PerformanceCounter2.InstanceName = "_Total";
            this.Label1.Location = new System.Drawing.Point(12, 21);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(273, 99);
            this.Label1.TabIndex = 6;
            this.Label1.Text = resources.GetString("Label1.Text");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 180);
            this.Controls.Add(this.HideButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.Text = "Drive Led Tool";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Form1Load);
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter1)).EndInit();
            this.ContextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceCounter2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

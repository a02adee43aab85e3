/*
 * Maps a drive letter to the SetupAPI disk interface that backs it. RemoveDrvByLetter first opens
 * the volume as a device path and asks it for its storage device number. It then enumerates every
 * present disk-interface device, opens each device path, asks the same question, and stops at the
 * first disk whose DeviceNumber equals the volume's. The nested structs and constants mirror the
 * native layouts that these kernel32 and setupapi imports expect. Early exits return 1; once
 * enumeration has run, the device-info list is destroyed and 0 is returned whether or not a disk
 * matched.
 */
using LocalUtilities;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace HDDLed7___CSharp
{
    public class RemoveDriveByLetter
    {
        #region Class for calls to API and Structures
        /// <summary>
        /// Sequential layout holds just the one 16-byte Guid, and because this is a class the
        /// marshaller passes it to SetupDiGetClassDevs and SetupDiEnumDeviceInterfaces as a pointer
        /// to that Guid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GUID
        {
            #region Definitions for support the class GUID
            private Guid guid;
            /// <summary>
            /// The 32-hex-digit constants below parse here without braces or hyphens; a malformed
            /// string makes the Guid constructor throw FormatException.
            /// </summary>
            public GUID(string guid)
            {
                this.guid = new Guid(guid);
            }
            #endregion
        }
        #endregion

        #region Structures for support the code
        /// <summary>
        /// In/out record for SetupDiEnumDeviceInterfaces; cbSize must be set before the first call,
        /// and each call refills the struct for the requested member index.
        /// </summary>
        public struct SP_DEVICE_INTERFACE_DATA
        {
            public int cbSize;
            public GUID InterfaceClassGuid;
            public int Flags;
            public int Reserved;
        }
        
        /// <summary>
        /// DevicePath is marshalled inline as a fixed block of 256 characters, of the same width
        /// as the SetupDiGetDeviceInterfaceDetail that CharSet.Auto picks.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PSP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public int cbSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }
        
        /// <summary>
        /// Declared as a class so it is passed by reference, and marked [In, Out] in the detail
        /// import, so the native call can write devInst back into this same instance.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class SP_DEVINFO_DATA
        {
            internal int cbSize;
            internal Guid classGuid;
            internal int devInst;
            internal int reserved; 
            public SP_DEVINFO_DATA() { }
        }

        /// <summary>
        /// Starts at 0, and each following member is one greater than the one before it.
        /// </summary>
        internal enum PNP_VETO_TYPE
        {
            PNP_VetoTypeUnknown = 0,
            PNP_VetoLegacyDevice,
            PNP_VetoPendingClose,
            PNP_VetoWindowsApp,
            PNP_VetoWindowsService,
            PNP_VetoOutstandingOpen,
            PNP_VetoDevice,
            PNP_VetoDriver,
            PNP_VetoIllegalDeviceRequest,
            PNP_VetoInsufficientPower,
            PNP_VetoNonDisableable,
            PNP_VetoLegacyDriver,
            PNP_VetoInsufficientRights
        }
        /// <summary>
        /// Output buffer of IOCTL_STORAGE_GET_DEVICE_NUMBER; only DeviceNumber is compared, so a
        /// volume handle and a whole-disk handle can be matched to each other.
        /// </summary>
        internal struct STORAGE_DEVICE_NUMBER
        {
            internal int DeviceType;
            internal int DeviceNumber;
            internal int PartitionNumber;
        }
        #endregion

        #region Constants
        internal const int
            FILE_SHARE_NONE = 0x00,
            FILE_SHARE_READ = 0x01,
            FILE_SHARE_WRITE = 0x02,
            FILE_SHARE_DELETE = 0x04,
            OPEN_EXISTING = 3,
            INVALID_HANDLE_VALUE = -1;

        internal const int IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x002D1080;

        internal const uint
             DRIVE_UNKNOWN = 0,
             DRIVE_NO_ROOT_DIR = 1,
             DRIVE_REMOVABLE = 2,
             DRIVE_FIXED = 3,
             DRIVE_REMOTE = 4,
             DRIVE_CDROM = 5,
             DRIVE_RAMDISK = 6;

        internal const string
            GUID_DEVINTERFACE_DISK = "53f56307b6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_CDROM = "53f56308b6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_PARTITION = "53f5630ab6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_TAPE = "53f5630bb6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_WRITEONCEDISK = "53f5630cb6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_VOLUME = "53f5630db6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_MEDIUMCHANGER = "53f56310b6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_FLOPPY = "53f56311b6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_CDCHANGER = "53f56312b6bf11d094f200a0c91efb8b",
            GUID_DEVINTERFACE_STORAGEPORT = "2accfe60c13011d2b08200a0c91efb8b",
            GUID_DEVINTERFACE_COMPORT = "86e0d1e0808911d09ce408003e301f73",
            GUID_DEVINTERFACE_SERENUM_BUS_ENUMERATOR = "4D36E978E32511CEBFC108002BE10318";

        internal const int
            DIGCF_DEFAULT = 0x00000001,
            DIGCF_PRESENT = 0x00000002,
            DIGCF_ALLCLASSES = 0x00000004,
            DIGCF_PROFILE = 0x00000008,
            DIGCF_DEVICEINTERFACE = 0x00000010;

        /// <summary>
        /// Active is the value step 2 writes into SP_DEVICE_INTERFACE_DATA.Flags before
        /// enumeration.
        /// </summary>
        internal const int
            Active = 1,
            Default = 2,
            Removed = 4;
        #endregion

        #region Disk API DLL functions
        /// <summary>
        /// ExactSpelling binds straight to the wide CreateFileW export, so path strings go out as
        /// UTF-16.
        /// </summary>
        [ DllImport("KERNEL32",  EntryPoint="CreateFileW" , SetLastError=true , CharSet=CharSet.Auto, ExactSpelling=true )]
        internal static extern IntPtr CreateFile(
            string lpFileName, 
            int dwDesiredAccess, 
            int dwShareMode,
            IntPtr lpSecurityAttributes, 
            int dwCreationDisposition,
            int dwFlagsAndAttributes, 
            IntPtr hTemplateFile
            );

        [ DllImport("KERNEL32",  EntryPoint="DeviceIoControl" , SetLastError=true , CharSet=CharSet.Auto, ExactSpelling=true )]
        internal static extern bool DeviceIoControl(
            IntPtr hDevice, 
            int dwIoControlCode, 
            IntPtr lpInBuffer, 
            int nInBufferSize, 
            IntPtr lpOutBuffer, 
            int nOutBufferSize, 
            out int lpBytesReturned, 
            IntPtr lpOverlapped
            );

        [ DllImport("KERNEL32")]
        internal static extern UInt32 GetDriveType(string lpRootPathName);

        /// <summary>
        /// No CharSet is given, so the default Ansi marshalling applies and the runtime resolves
        /// the A-suffixed export.
        /// </summary>
        [ DllImport("KERNEL32")]
        internal static extern UInt32 QueryDosDevice(string lpDeviceName, System.Text.StringBuilder lpTargetPath, UInt32 ucchMax);

        [ DllImport("KERNEL32", SetLastError=true )]
        internal static extern bool CloseHandle(IntPtr hObject);
        #endregion

        #region PnP API DLL functions
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        internal static extern int CM_Request_Device_EjectW(IntPtr devinst, 
            PNP_VETO_TYPE pVetoType, 
            System.Text.StringBuilder pszVetoName, 
            int ulNameLength, 
            int ulFlags);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        internal static extern int CM_Get_Parent(
            out uint pdnDevInst, 
            uint dnDevInst, int ulFlags);


        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern bool SetupDiDestroyDeviceInfoList(IntPtr hDevInfo);

        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr SetupDiGetClassDevs(GUID ClassGuid, IntPtr Enumerator, IntPtr hwndParent, int Flags);

        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern bool SetupDiEnumDeviceInterfaces(
            IntPtr deviceInfoSet, 
            IntPtr deviceInfoData, 
            GUID interfaceClassGuid, 
            int memberIndex, 
            ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData
            );

        /// <summary>
        /// Called twice per interface: first with size 0 so that only RequiredSize is filled, then
        /// with the full marshalled size of the detail struct.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr deviceInfoSet,
            ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData,
            ref PSP_DEVICE_INTERFACE_DETAIL_DATA deviceInterfaceDetailData,
            uint deviceInterfaceDetailDataSize,
            ref uint requiredSize,
            [In, Out] SP_DEVINFO_DATA deviceInfoData
            );
        #endregion

        #region Functions
        /// <summary>
        /// Returns 1 when the volume cannot be opened, its device number cannot be read, it maps to
        /// a floppy, or the interface list cannot be built; otherwise it returns 0 after scanning.
        /// DriveName needs at least two characters, or left throws.
        /// </summary>
        public static int RemoveDrvByLetter(string DriveName)
        {
            #region variables
            string DeviceId = DriveName;
            string DevPath = LocalUtilities.strFunction.left(DriveName, 2);
            // The escaped literal yields \\.\, so "E:\" becomes \\.\E:, the device-namespace form
            // that CreateFile needs to open a volume.
            string StrToOpen = "\\\\.\\" + LocalUtilities.strFunction.left(DriveName, 2);
            long nDisk = -1;
            #endregion
            
            #region Step 1, get unit-number for passed DriveName
            // Access 0 opens the volume for queries only, without read or write rights, which is
            // enough for the device-number IOCTL; sharing read and write lets the open succeed
            // while others use the drive.
            IntPtr hDrive = CreateFile(StrToOpen,
                0,
                FILE_SHARE_READ | FILE_SHARE_WRITE,
                IntPtr.Zero, OPEN_EXISTING,
                0,
                IntPtr.Zero);

            if (hDrive.ToInt32() == INVALID_HANDLE_VALUE) // error in opening the device 
                return (1);

            int iSize = 0, iDNSize;
            STORAGE_DEVICE_NUMBER sdNumber = new STORAGE_DEVICE_NUMBER();
            iDNSize = 0;

            int sdNumberSize = Marshal.SizeOf(sdNumber);
            // Unmanaged buffer of 12 bytes (three ints) for the IOCTL output; it is freed below on
            // both success and failure.
            IntPtr ptrDevNumber = Marshal.AllocHGlobal(sdNumberSize);


            bool result1 = DeviceIoControl(hDrive,
                IOCTL_STORAGE_GET_DEVICE_NUMBER,
                IntPtr.Zero, 0,
                ptrDevNumber, sdNumberSize,
                out iDNSize,
                IntPtr.Zero);
            // The handle is closed before the result is checked, so neither branch below has to
            // close it.
            CloseHandle(hDrive);

            if (result1)
            {
                sdNumber = (STORAGE_DEVICE_NUMBER) Marshal.PtrToStructure(ptrDevNumber, typeof(STORAGE_DEVICE_NUMBER));
                nDisk = sdNumber.DeviceNumber;                
            }
            Marshal.FreeHGlobal(ptrDevNumber);
            
            // nDisk is still -1 here when the IOCTL failed, because only a successful read
            // replaces it.
            if (nDisk == -1)
                return (1);
            #endregion


            #region Step 2, get device instance handle (here pDeviceinstance), for target volume
            uint nDriveType = GetDriveType(DeviceId); // to proof for the volume type
            System.Text.StringBuilder sb = new System.Text.StringBuilder(260);
            // Fetches the NT device name behind the two-character drive name into a 260-character
            // buffer.
            QueryDosDevice(DevPath, sb, 260);

            string targetPath = Convert.ToString(sb);

            // Floppy drives are turned away before enumeration; left needs at least 14 characters
            // in targetPath, or Substring throws.
            if (LocalUtilities.strFunction.left(targetPath, 14) == "\\Device\\Floppy")
                return (1);


            GUID guid = new GUID(GUID_DEVINTERFACE_DISK);

            // Builds a list of only the devices that are currently present and expose the disk
            // interface class.
            IntPtr hInt = SetupDiGetClassDevs(guid, IntPtr.Zero, IntPtr.Zero, (DIGCF_PRESENT | DIGCF_DEVICEINTERFACE));

            if (hInt.ToInt32() == INVALID_HANDLE_VALUE)
                return (1);

            int loopCounter = 0;
            SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
            interfaceData.InterfaceClassGuid = guid;
            interfaceData.Flags = Active;
            // cbSize is taken after the other fields are set; SetupAPI checks it on each
            // enumeration call.
            interfaceData.cbSize = Marshal.SizeOf(interfaceData);
            bool fRes;

            while (true)
            {
                // memberIndex walks 0, 1, 2 and so on, and the call returns false once the index
                // passes the last interface, which ends the loop.
                fRes = SetupDiEnumDeviceInterfaces(hInt, IntPtr.Zero, guid, loopCounter, ref interfaceData);
                if (!fRes)
                    break;
                
                SP_DEVINFO_DATA structData = new SP_DEVINFO_DATA();
                PSP_DEVICE_INTERFACE_DETAIL_DATA detailData = new PSP_DEVICE_INTERFACE_DETAIL_DATA();
                // cbSize is the size of the native header with one character of DevicePath, not of
                // the whole buffer: 6 for the wide form in a 32-bit process, 8 in a 64-bit one.
                detailData.cbSize = IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize;
                structData.cbSize = Marshal.SizeOf(structData);
                uint RequiredSize = 0;

                // Probe call with a buffer size of 0: it fails but fills RequiredSize with the
                // byte count the full detail needs.
                SetupDiGetDeviceInterfaceDetail(hInt, ref interfaceData, ref detailData, 0, ref RequiredSize, structData);

                if (RequiredSize != 0)
                {
                    detailData.cbSize = IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize;
                    structData.cbSize = Marshal.SizeOf(structData);

                    // Passes the struct's marshalled size as the buffer size, 4 bytes plus 256
                    // characters (516 bytes with two-byte characters), so DevicePath is filled
                    // inline.
                    fRes = SetupDiGetDeviceInterfaceDetail(hInt, ref interfaceData, ref detailData, (uint)Marshal.SizeOf(detailData), ref RequiredSize, structData);
                    if (fRes) // proof for it is a disk
                    {
                        // DevicePath names the disk device itself, which is opened the same
                        // query-only way as the volume in step 1.
                        IntPtr hDevice = CreateFile(detailData.DevicePath,
                            0,
                            FILE_SHARE_READ | FILE_SHARE_WRITE,
                            IntPtr.Zero, OPEN_EXISTING,
                            0,
                            IntPtr.Zero);

                        if (hDevice.ToInt32() != INVALID_HANDLE_VALUE)
                        {
                            iSize = 0;
                            iDNSize = 0;

                            sdNumberSize = Marshal.SizeOf(sdNumber);
                            ptrDevNumber = Marshal.AllocHGlobal(sdNumberSize);
                            // Copies the struct into the new buffer before the IOCTL, which then
                            // overwrites it with this disk's numbers.
                            Marshal.StructureToPtr(sdNumber, ptrDevNumber, false);

                            bool result = DeviceIoControl(hDevice,
                                IOCTL_STORAGE_GET_DEVICE_NUMBER,
                                IntPtr.Zero, iSize,
                                ptrDevNumber, Marshal.SizeOf(sdNumber), // 12
                                out iDNSize,
                                IntPtr.Zero);
                            CloseHandle(hDevice);

                            if (result)
                            {
                                sdNumber = (STORAGE_DEVICE_NUMBER)Marshal.PtrToStructure(ptrDevNumber, typeof(STORAGE_DEVICE_NUMBER));
                            
                                // Equal device numbers mean this disk interface holds the volume
                                // from step 1, so the search stops.
                                if (nDisk == sdNumber.DeviceNumber)
                                {
                                    // Freed here because the break skips the free that follows
                                    // this block.
                                    Marshal.FreeHGlobal(ptrDevNumber);
                                    int ulInstID = structData.devInst;
                                    break;
                                }
                            }
                            Marshal.FreeHGlobal(ptrDevNumber);
                        }
                    }
                }
                // Increments even when a detail or open step failed, so a failing interface is
                // skipped rather than retried forever.
                loopCounter++;
            }
            // Releases the device-info list on every path that reaches the end of enumeration,
            // with or without a match.
            SetupDiDestroyDeviceInfoList(hInt);
            return 0;
            #endregion 
        }
        #endregion
    }
}

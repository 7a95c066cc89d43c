/*
 * Wraps the Windows Service Control Manager API to read and change one service's start type
 * through P/Invoke calls into advapi32. The constructor opens a manager handle and then a service
 * handle with query-config and change-config rights, and throws if either open fails. Both handles
 * live until Dispose closes them, service first. GetStartMode copies the service configuration
 * into a managed structure and casts its start type to ServiceStartMode, while ChangeStartMode
 * passes a new start type and leaves every other setting untouched. ServiceNotExistsException
 * carries the name of a service that could not be found.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace WinGuiV4.WebDAV
{
    public class NativeServiceManager : IDisposable
    {
        private class WinApi
        {
            /// <summary>
            /// Passed for each numeric ChangeServiceConfig setting that must keep its current
            /// value; null string and array arguments likewise leave those settings unchanged.
            /// </summary>
            public const uint ServiceNoChange = 0xffffffff;
            public const uint ServiceQueryConfig = 0x00000001;
            public const uint ServiceChangeConfig = 0x00000002;
            public const uint ScManagerAllAccess = 0xF003F;

            [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern bool ChangeServiceConfig(
                IntPtr hService,
                uint nServiceType,
                uint nStartType,
                uint nErrorControl,
                string lpBinaryPathName,
                string lpLoadOrderGroup,
                IntPtr lpdwTagId,
                [In] char[] lpDependencies,
                string lpServiceStartName,
                string lpPassword,
                string lpDisplayName);

            [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
            public static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

            [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

            [DllImport("advapi32.dll")]
            public static extern int CloseServiceHandle(IntPtr hSCObject);

            [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool QueryServiceConfig(
                IntPtr hService,
                IntPtr intPtrQueryConfig,
                uint cbBufSize,
                out uint pcbBytesNeeded);

            /// <summary>
            /// Field order and types mirror the native service configuration record so
            /// PtrToStructure can fill it from the query buffer; the LPWStr fields are copied into
            /// managed strings during marshalling, so they stay valid after the buffer is freed.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class QueryServiceConfigStruct
            {
                [MarshalAs(UnmanagedType.U4)]
                public uint ServiceType;
                [MarshalAs(UnmanagedType.U4)]
                public uint StartType;
                [MarshalAs(UnmanagedType.U4)]
                public uint ErrorControl;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string BinaryPathName;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string LoadOrderGroup;
                [MarshalAs(UnmanagedType.U4)]
                public uint TagID;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string Dependencies;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string ServiceStartName;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string DisplayName;
            }

        }

        private IntPtr scManagerHandle;
        public IntPtr ServiceHandle { get; private set; }

        public NativeServiceManager(string serviceName)
        {
            // Null machine and database names select the local computer's active service database;
            // all-access rights on the manager normally require an elevated process.
            scManagerHandle = WinApi.OpenSCManager(null, null, WinApi.ScManagerAllAccess);
            if (scManagerHandle == IntPtr.Zero)
                throw new ExternalException("Could not open Service Manager!");
            // Only query-config and change-config rights are requested, so this handle cannot
            // start or stop the service.
            ServiceHandle = WinApi.OpenService(scManagerHandle, serviceName, WinApi.ServiceChangeConfig | WinApi.ServiceQueryConfig);
            if (ServiceHandle == IntPtr.Zero)
                throw new ExternalException("Could not open Service!");
        }

        /// <summary>
        /// Must run directly after the failing call, because SetLastError keeps the error code only
        /// for the most recent P/Invoke.
        /// </summary>
        private void ThrowLastError()
        {
            var lastError = new Win32Exception(Marshal.GetLastWin32Error());
            throw new ExternalException("Could not change service start type: " + lastError.Message, lastError);
        }

        private WinApi.QueryServiceConfigStruct QueryServiceConfig()
        {
            // A fixed 4096-byte buffer is used; a configuration that needs more makes the query
            // fail and throw, and bytesNeeded is not used for a retry.
            IntPtr ptr = Marshal.AllocHGlobal(4096);
            try
            {
                uint bytesNeeded;
                if (!WinApi.QueryServiceConfig(ServiceHandle, ptr, 4096, out bytesNeeded))
                {
                    throw new Exception("Could not query service status!");
                }

                var conf = new WinApi.QueryServiceConfigStruct();
                Marshal.PtrToStructure(ptr, conf);
                return conf;
            }
            finally
            {
                // The buffer is freed on both the success and the throw path; by then the
                // structure already holds copies of its strings.
                if (ptr != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptr);
            }
        }

        public ServiceStartMode GetStartMode()
        {
            var conf = QueryServiceConfig();
            // The native start type values line up with the ServiceStartMode members, so a direct
            // cast is enough, e.g. a disabled service yields ServiceStartMode.Disabled.
            return (ServiceStartMode)conf.StartType;
        }

        public void ChangeStartMode(ServiceStartMode mode)
        {
            // The enum value is passed as the native start type; service type and error control
            // get ServiceNoChange and all string arguments are null, so only the start type
            // changes.
            if (!WinApi.ChangeServiceConfig(ServiceHandle, WinApi.ServiceNoChange, (uint)mode, WinApi.ServiceNoChange, null, null, IntPtr.Zero, null, null, null, null))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Each handle is zeroed after closing, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (ServiceHandle != IntPtr.Zero)
                WinApi.CloseServiceHandle(ServiceHandle);
            ServiceHandle = IntPtr.Zero;

            if (scManagerHandle != IntPtr.Zero)
                WinApi.CloseServiceHandle(scManagerHandle);
            scManagerHandle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Thrown by ServiceHelper when a service operation fails with the error it maps to a missing
    /// service; ServiceName keeps the name used in the message.
    /// </summary>
    public class ServiceNotExistsException : Exception 
    {
        public string ServiceName { get; protected set; }
        public ServiceNotExistsException(string serviceName) :
            base($"Service '{serviceName}' does not exist.")
        {
            ServiceName = serviceName;
        }
    }
}

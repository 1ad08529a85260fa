/*
 * Gathers network adapter MAC addresses from two Windows sources into one list held by the
 * instance, with duplicates removed regardless of case. GetAdapterMacAddresses walks the adapter
 * chain returned by iphlpapi, and GetTransportMacAddresses enumerates workstation transports
 * through netapi32. Both pass each address through AddAddress and also append it to a
 * CRLF-separated string the caller provides. GetSequentialGuidMacAddress reads six bytes out of a
 * sequential UUID but leaves the list untouched. GetAllAddresses clears the list and refills it,
 * adapter addresses first and transport addresses second. The nested structs mirror native layouts
 * for Marshal.PtrToStructure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AdvancedPDFEditor
{
    public class MACAddress
    {
        /// <summary>
        /// Backing field for AddressList; entries added through AddAddress are trimmed, non-empty
        /// and unique regardless of case.
        /// </summary>
        private List<string> addressList;

        public MACAddress()
        {
            AddressList = new List<string>();
        }

        /// <summary>
        /// Enumerates transports into a buffer that the API allocates; GetTransportMacAddresses
        /// releases that buffer with NetApiBufferFree.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "NetWkstaTransportEnum")]
        public static extern int NetWkstaTransportEnum(string serverName, int level, out IntPtr buffer,
            int preferredMaxLength, out int entriesRead, out int totalEntries, ref int resumeHandle);

        [DllImport("rpcrt4.dll", SetLastError = true)]
        public static extern int UuidCreateSequential(out System.Guid guid);

        /// <summary>
        /// Fills a buffer allocated by the caller and writes the size it needs back through size,
        /// which GetAdapterMacAddresses uses to grow its buffer.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern int GetAdaptersInfo(IntPtr adapterInfo, ref long size);

        [DllImport("netapi32.dll", SetLastError = true)]
        private static extern int NetApiBufferFree(IntPtr buffer);

        public List<string> AddressList
        {
            get => this.addressList;
            set => this.addressList = value;
        }

        /// <summary>
        /// Creates a sequential UUID, splits it with MyGuid and formats Data4[2..7] as twelve
        /// uppercase hex digits; for example, the bytes 0A 1B 2C 3D 4E 5F give "0A1B2C3D4E5F". The
        /// result is returned but is not added to AddressList.
        /// </summary>
        public string GetSequentialGuidMacAddress()
        {
            string text = string.Empty;
            byte[] array = new byte[6];
            try
            {
                System.Guid empty = System.Guid.Empty;
                UuidCreateSequential(out empty);
                MACAddress.MyGuid guid = new MACAddress.MyGuid(empty);
                // index runs from 2 to 7 and fills array[0..5]; Data4 holds GUID bytes 8 to 15, so
                // these are GUID bytes 10 to 15.
                for (int index = 2; index < 8; ++index)
                    array[index - 2] = guid.Data4[index];
                text = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", (object)array[0], (object)array[1],
                    (object)array[2], (object)array[3], (object)array[4], (object)array[5]);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|CGGetMACaddress()", ex, true);
            }

            return text;
        }

        /// <summary>
        /// Enumerates workstation transports at level 0. Each address other than "000000000000" is
        /// appended to addresses with a trailing CRLF and added to AddressList. The method returns
        /// the address of the last entry read, even if that entry was skipped. A non-success status
        /// or an exception returns an empty string, and the API buffer is freed in finally in every
        /// case.
        /// </summary>
        public string GetTransportMacAddresses(ref string addresses)
        {
            int entriesRead;
            int totalEntries;
            int resumeHandle = 0;
            IntPtr buffer = IntPtr.Zero;
            string transportAddress = string.Empty;
            Type structureType = typeof(MACAddress.WKSTA_TRANSPORT_INFO_0);
            // Marshal.SizeOf of the managed struct is the step between consecutive entries; it
            // must match the native entry size, or later entries are read from the wrong offsets.
            int structureSize = Marshal.SizeOf(structureType);
            try
            {
                MACAddress.NET_API_STATUS status =
                    (MACAddress.NET_API_STATUS)NetWkstaTransportEnum((string) null, 0, out buffer, -1, out entriesRead, out totalEntries, ref resumeHandle);
                if (status == MACAddress.NET_API_STATUS.NERR_Success)
                {
                    IntPtr current = buffer;
                    // Only the entriesRead entries present in the buffer are read, even when
                    // totalEntries is larger.
                    for (uint index = 0; (long)index < (long)entriesRead; ++index)
                    {
                        MACAddress.WKSTA_TRANSPORT_INFO_0 structure =
                            (MACAddress.WKSTA_TRANSPORT_INFO_0)Marshal.PtrToStructure(current, structureType);
                        transportAddress = structure.TransportAddress;
                        // An all-zero address is skipped; the comparison ignores case.
                        if (!string.Equals(transportAddress, "000000000000", StringComparison.OrdinalIgnoreCase))
                        {
                            addresses = addresses + transportAddress + "\r\n";
                            AddAddress(transportAddress);
                        }

                        current = IntPtr.Add(current, structureSize);
                    }

                    return transportAddress;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|CGGetMACaddress1()", ex, true);
            }
            finally
            {
                NetApiBufferFree(buffer);
            }

            return string.Empty;
        }

        /// <summary>
        /// Allocates room for one IP_ADAPTER_INFO and calls GetAdaptersInfo. If the call returns
        /// 111, the buffer is grown to the size written back into int64 and the call is repeated.
        /// When the call returns 0, the method walks the Next chain, formats each record's first
        /// six Address bytes as twelve uppercase hex digits, and appends each result to addresses
        /// with a CRLF and to AddressList. It returns the last address formatted, or an empty
        /// string, and frees the buffer in finally.
        /// </summary>
        public string GetAdapterMacAddresses(ref string addresses)
        {
            IntPtr ptr = IntPtr.Zero;
            string text1 = string.Empty;

            try
            {
                long int64 = (long)Marshal.SizeOf(typeof(MACAddress.IP_ADAPTER_INFO));
                ptr = Marshal.AllocHGlobal(new IntPtr(int64));
                int adaptersInfo = GetAdaptersInfo(ptr, ref int64);
                if (adaptersInfo == 111)
                {
                    // ReAllocHGlobal may return a new pointer, so ptr is replaced and the finally
                    // block frees the current block.
                    ptr = Marshal.ReAllocHGlobal(ptr, new IntPtr(int64));
                    adaptersInfo = GetAdaptersInfo(ptr, ref int64);
                }

                if (adaptersInfo == 0)
                {
                    IntPtr unmanagedObject = ptr;
                    MACAddress.IP_ADAPTER_INFO structure;
                    do
                    {
                        structure =
                            (MACAddress.IP_ADAPTER_INFO)Marshal.PtrToStructure(unmanagedObject,
                                typeof(MACAddress.IP_ADAPTER_INFO));
                        // Only Address[0..5] of the eight bytes are used, whatever AddressLength
                        // holds; bytes 00 1A 2B 3C 4D 5E give "001A2B3C4D5E".
                        text1 = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}",
                            (object)structure.Address[0], (object)structure.Address[1], (object)structure.Address[2],
                            (object)structure.Address[3], (object)structure.Address[4], (object)structure.Address[5]);
                        addresses = addresses + text1 + "\r\n";
                        AddAddress(text1);
                        // Next points into the same buffer, so the walk ends before the finally
                        // block frees ptr; a zero Next on the last record stops the loop.
                        unmanagedObject = structure.Next;
                    } while (unmanagedObject != IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|CGGetMACaddress2()", ex, true);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return text1;
        }

        /// <summary>
        /// Empties the list only when it has entries; on an empty list the call does nothing.
        /// </summary>
        public void ClearAddresses()
        {
            if (AddressList.Count <= 0)
                return;
            AddressList.Clear();
        }

        /// <summary>
        /// Trims the address and adds it only if it is non-empty and not already present, ignoring
        /// case. Any exception, for example from a null address, goes to cLogger_0 and leaves the
        /// list unchanged.
        /// </summary>
        public void AddAddress(string address)
        {
            try
            {
                address = address.Trim();
                if (!string.IsNullOrEmpty(address))
                {
                    if (!IsAddressInList(address))
                        AddressList.Add(address.Trim());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|MAC_AddToArr()", ex, true);
            }
        }

        /// <summary>
        /// Does a linear scan with OrdinalIgnoreCase, so "0a1b2c3d4e5f" matches "0A1B2C3D4E5F";
        /// returns false for an empty list or after an exception.
        /// </summary>
        public bool IsAddressInList(string address)
        {
            try
            {
                for (int index = 0; index < AddressList.Count; ++index)
                {
                    if (string.Equals(AddressList[index], address, StringComparison.OrdinalIgnoreCase))
                        return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|MAC_IsElementAlreadyInArr()", ex, true);
            }

            return false;
        }

        /// <summary>
        /// Resets the list, then fills it from GetAdapterMacAddresses followed by
        /// GetTransportMacAddresses, so adapter addresses come first and a transport address
        /// already in the list is not added again. Both calls append to the same local string
        /// text1.
        /// </summary>
        public void GetAllAddresses()
        {
            try
            {
                this.ClearAddresses();
                string text1 = string.Empty;
                string text2 = string.Empty;
                this.GetAdapterMacAddresses(ref text1);
                this.GetTransportMacAddresses(ref text1);
                this.GetSequentialGuidMacAddress();
                for (int index = 0; index < this.AddressList.Count; ++index)
                {
                    string text3 = this.AddressList[index].Trim();
                    bool flag = false;
                    for (int i = 0; i < 2; ++i)
                    {
                        if (string.Equals(cHardwareHash.string_7[i], text3, StringComparison.OrdinalIgnoreCase))
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        text2 = text3;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(text2) && this.AddressList.Count<string>() > 0)
                    text2 = this.AddressList[0].Trim();
                if (!string.IsNullOrEmpty(text2))
                    return;
                text2 = "111111111111";
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MACAddress.cs|MAC_GetAllAddresses()", ex, true);
            }
        }

        /// <summary>
        /// Splits a System.Guid into four fields taken from ToByteArray: Data1 from bytes 0–3,
        /// Data2 from 4–5, Data3 from 6–7, and an eight-byte copy of bytes 8–15 in Data4. ToGuid
        /// rebuilds a Guid from those four parts.
        /// </summary>
        public struct MyGuid
        {
            public int Data1;
            public short Data2;
            public short Data3;
            public byte[] Data4;

            public MyGuid(System.Guid guid)
            {
                byte[] byteArray = guid.ToByteArray();
                this.Data1 = BitConverter.ToInt32(byteArray, 0);
                this.Data2 = BitConverter.ToInt16(byteArray, 4);
                this.Data3 = BitConverter.ToInt16(byteArray, 6);
                this.Data4 = new byte[8];
                Buffer.BlockCopy((Array)byteArray, 8, (Array)this.Data4, 0, 8);
            }

            public System.Guid ToGuid() => new System.Guid(this.Data1, this.Data2, this.Data3, this.Data4);
        }

        /// <summary>
        /// Managed mirror of the native adapter record that Marshal.PtrToStructure reads. Field
        /// order, types and SizeConst values must match the native layout, because Marshal.SizeOf
        /// of this struct sizes the first buffer and each record is read at the pointer that Next
        /// holds.
        /// </summary>
        public struct IP_ADAPTER_INFO
        {
            public IntPtr Next;
            public int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string Description;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
            public int Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            /// <summary>
            /// The IP_ADDR_STRING records are embedded inline, not held as pointers, so their full
            /// size is part of this struct.
            /// </summary>
            public MACAddress.IP_ADDR_STRING IpAddressList;
            public MACAddress.IP_ADDR_STRING GatewayList;
            public MACAddress.IP_ADDR_STRING DhcpServer;
            public bool HaveWins;
            public MACAddress.IP_ADDR_STRING PrimaryWinsServer;
            public MACAddress.IP_ADDR_STRING SecondaryWinsServer;
            public int LeaseObtained;
            public int LeaseExpires;
        }

        public struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }

        /// <summary>
        /// Inline list node; its Next field links further addresses, which this class does not
        /// follow.
        /// </summary>
        public struct IP_ADDR_STRING
        {
            public IntPtr Next;
            public MACAddress.IP_ADDRESS_STRING IpAddress;
            public MACAddress.IP_ADDRESS_STRING IpMask;
            public int Context;
        }

        /// <summary>
        /// Only NERR_Success is ever compared against; the other members name further status codes.
        /// </summary>
        public enum NET_API_STATUS : uint
        {
            NERR_Success = 0,
            NERR_InvalidComputer = 2351, // 0x0000092F
            NERR_NotPrimary = 2226, // 0x000008B2
            NERR_SpeGroupOp = 2234, // 0x000008BA
            NERR_LastAdmin = 2452, // 0x00000994
            NERR_BadPassword = 2203, // 0x0000089B
            NERR_PasswordTooShort = 2245, // 0x000008C5
            NERR_UserNotFound = 2221, // 0x000008AD
            ERROR_ACCESS_DENIED = 5,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_INVALID_PARAMETER = 87, // 0x00000057
            ERROR_INVALID_NAME = 123, // 0x0000007B
            ERROR_INVALID_LEVEL = 124, // 0x0000007C
            ERROR_MORE_DATA = 234, // 0x000000EA
            ERROR_SESSION_CREDENTIAL_CONFLICT = 1219, // 0x000004C3
            RPC_S_SERVER_UNAVAILABLE = 2147944122, // 0x800706BA
            RPC_E_REMOTE_DISABLED = 2147549468, // 0x8001011C
        }

        /// <summary>
        /// Uses sequential layout with CharSet.Auto, so the two string fields are read as pointers
        /// to native strings; Marshal.SizeOf of this struct is the step used in
        /// GetTransportMacAddresses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WKSTA_TRANSPORT_INFO_0
        {
            public int QualityOfService;
            public int NumberOfVcs;
            public string TransportName;
            public string TransportAddress;
            public int WanIsh;
        }
    }
}

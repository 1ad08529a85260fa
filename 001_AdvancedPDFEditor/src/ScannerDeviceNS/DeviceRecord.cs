namespace ScannerDeviceNS
{
    public class DeviceRecord
    {
        public uint Id { get; set; }
        public string Manufacturer { get; set; }
        public string ProductFamily { get; set; }
        public string ProductName { get; set; }

        public string TwainVersion { get; set; }
        public string DriverVersion { get;  set; }
        public bool IsWIA { get; set; }
        public bool IsTwain2Compatible { get; set; }
        public bool IsDefaultDevice { get; set; }
        public bool Is32BitDevice { get; set; }

        public bool Is32BitProcess { get; set; }
        public bool Is32BitDeviceon64bitProcess { get; set; }

        public DeviceRecord()
        {
            Id = 0;
            Is32BitDeviceon64bitProcess = false;
            Is32BitProcess = false;
            Is32BitDevice = false;
            IsDefaultDevice = false;
            IsTwain2Compatible = false;
            IsWIA = false;
            
        }


        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (this != obj)
                {
                    if (obj is DeviceRecord)
                    {
                        DeviceRecord other = obj as DeviceRecord;
                        if (this.ProductName != other.ProductName || this.ProductFamily != other.ProductFamily
                            || this.TwainVersion != other.TwainVersion || this.DriverVersion != other.DriverVersion
                            || this.Manufacturer != other.Manufacturer || this.IsTwain2Compatible != other.IsTwain2Compatible
                            || this.IsWIA != other.IsWIA)
                            return false;
                    }
                    else
                        return false;
                }
            }
            else
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return (ProductName + ProductFamily
                    + TwainVersion + DriverVersion
                    + Manufacturer + IsTwain2Compatible.ToString()
                    + IsWIA.ToString()).ToLower().GetHashCode();
        }
    }
}

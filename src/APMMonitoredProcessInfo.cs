using System;
using System.Text;
using Thrift.Protocol;
using System.Threading.Tasks;
using System.Threading;
using Thrift;
using Thrift.Protocol.Entities;
using Thrift.Protocol.Utilities;

namespace SolneZo
{
    public class APMMonitoredProcessInfo : TBase, TUnionBase
    {
        private int _pid;
        private int _MainUIThreadId;
        private string _full_exe_path;
        private int _hCheckUIDelayWnd;
        private string _productName;
        private string _processName;
        private string _productBuild;
        private string _productVersion;

        public Isset __isset;

        public int Pid
        {
            get => _pid;
            set
            {
                __isset.pid = true;
                _pid = value;
            }
        }

        public int MainUIThreadId
        {
            get => _MainUIThreadId;
            set
            {
                __isset.MainUIThreadId = true;
                _MainUIThreadId = value;
            }
        }

        public string Full_exe_path
        {
            get => _full_exe_path;
            set
            {
                __isset.full_exe_path = true;
                _full_exe_path = value;
            }
        }

        public int HCheckUIDelayWnd
        {
            get => _hCheckUIDelayWnd;
            set
            {
                __isset.hCheckUIDelayWnd = true;
                _hCheckUIDelayWnd = value;
            }
        }

        public string ProductName
        {
            get => _productName;
            set
            {
                __isset.productName = true;
                _productName = value;
            }
        }

        public string ProcessName
        {
            get => _processName;
            set
            {
                __isset.processName = true;
                _processName = value;
            }
        }

        public string ProductBuild
        {
            get => _productBuild;
            set
            {
                __isset.productBuild = true;
                _productBuild = value;
            }
        }

        public string ProductVersion
        {
            get => _productVersion;
            set
            {
                __isset.productVersion = true;
                _productVersion = value;
            }
        }

        public APMMonitoredProcessInfo()
        {
        }

        public APMMonitoredProcessInfo DeepCopy()
        {
            var tmp770 = new APMMonitoredProcessInfo();
            if (__isset.pid)
                tmp770.Pid = Pid;
            tmp770.__isset.pid = __isset.pid;
            if (__isset.MainUIThreadId)
                tmp770.MainUIThreadId = MainUIThreadId;
            tmp770.__isset.MainUIThreadId = __isset.MainUIThreadId;
            if (Full_exe_path != null && __isset.full_exe_path)
                tmp770.Full_exe_path = Full_exe_path;
            tmp770.__isset.full_exe_path = __isset.full_exe_path;
            if (__isset.hCheckUIDelayWnd)
                tmp770.HCheckUIDelayWnd = HCheckUIDelayWnd;
            tmp770.__isset.hCheckUIDelayWnd = __isset.hCheckUIDelayWnd;
            if (ProductName != null && __isset.productName)
                tmp770.ProductName = ProductName;
            tmp770.__isset.productName = __isset.productName;
            if (ProcessName != null && __isset.processName)
                tmp770.ProcessName = ProcessName;
            tmp770.__isset.processName = __isset.processName;
            if (ProductBuild != null && __isset.productBuild)
                tmp770.ProductBuild = ProductBuild;
            tmp770.__isset.productBuild = __isset.productBuild;
            if (ProductVersion != null && __isset.productVersion)
                tmp770.ProductVersion = ProductVersion;
            tmp770.__isset.productVersion = __isset.productVersion;
            return tmp770;
        }

        public async Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
        {
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                await iprot.ReadStructBeginAsync(cancellationToken);
                while (true)
                {
                    field = await iprot.ReadFieldBeginAsync(cancellationToken);
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }

                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.I32)
                            {
                                var tmp771 = await iprot.ReadI32Async(cancellationToken);
                                Pid = tmp771;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.I32)
                            {
                                var tmp772 = await iprot.ReadI32Async(cancellationToken);
                                MainUIThreadId = tmp772;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 3:
                            if (field.Type == TType.String)
                            {
                                var tmp773 = await iprot.ReadStringAsync(cancellationToken);
                                Full_exe_path = tmp773;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 4:
                            if (field.Type == TType.I32)
                            {
                                var tmp774 = await iprot.ReadI32Async(cancellationToken);
                                HCheckUIDelayWnd = tmp774;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.String)
                            {
                                var tmp775 = await iprot.ReadStringAsync(cancellationToken);
                                ProductName = tmp775;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.String)
                            {
                                var tmp776 = await iprot.ReadStringAsync(cancellationToken);
                                ProcessName = tmp776;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 8:
                            if (field.Type == TType.String)
                            {
                                var tmp777 = await iprot.ReadStringAsync(cancellationToken);
                                ProductBuild = tmp777;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 9:
                            if (field.Type == TType.String)
                            {
                                var tmp778 = await iprot.ReadStringAsync(cancellationToken);
                                ProductVersion = tmp778;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        default: 
                            await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            break;
                    }

                    await iprot.ReadFieldEndAsync(cancellationToken);
                }

                await iprot.ReadStructEndAsync(cancellationToken);
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        public async Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
        {
            oprot.IncrementRecursionDepth();
            try
            {
                var tmp779 = new TStruct("APMMonitoredProcessInfo");
                await oprot.WriteStructBeginAsync(tmp779, cancellationToken);
                var tmp780 = new TField();
                if (__isset.pid)
                {
                    tmp780.Name = "pid";
                    tmp780.Type = TType.I32;
                    tmp780.ID = 1;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteI32Async(Pid, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.MainUIThreadId)
                {
                    tmp780.Name = "MainUIThreadId";
                    tmp780.Type = TType.I32;
                    tmp780.ID = 2;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteI32Async(MainUIThreadId, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (Full_exe_path != null && __isset.full_exe_path)
                {
                    tmp780.Name = "full_exe_path";
                    tmp780.Type = TType.String;
                    tmp780.ID = 3;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteStringAsync(Full_exe_path, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.hCheckUIDelayWnd)
                {
                    tmp780.Name = "hCheckUIDelayWnd";
                    tmp780.Type = TType.I32;
                    tmp780.ID = 4;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteI32Async(HCheckUIDelayWnd, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductName != null && __isset.productName)
                {
                    tmp780.Name = "productName";
                    tmp780.Type = TType.String;
                    tmp780.ID = 6;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteStringAsync(ProductName, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProcessName != null && __isset.processName)
                {
                    tmp780.Name = "processName";
                    tmp780.Type = TType.String;
                    tmp780.ID = 7;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteStringAsync(ProcessName, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductBuild != null && __isset.productBuild)
                {
                    tmp780.Name = "productBuild";
                    tmp780.Type = TType.String;
                    tmp780.ID = 8;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteStringAsync(ProductBuild, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductVersion != null && __isset.productVersion)
                {
                    tmp780.Name = "productVersion";
                    tmp780.Type = TType.String;
                    tmp780.ID = 9;
                    await oprot.WriteFieldBeginAsync(tmp780, cancellationToken);
                    await oprot.WriteStringAsync(ProductVersion, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                await oprot.WriteFieldStopAsync(cancellationToken);
                await oprot.WriteStructEndAsync(cancellationToken);
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        public override bool Equals(object that)
        {
            if (that is not APMMonitoredProcessInfo other) return false;
            if (ReferenceEquals(this, other)) return true;
            return ((__isset.pid == other.__isset.pid) && ((!__isset.pid) || (System.Object.Equals(Pid, other.Pid))))
                && ((__isset.MainUIThreadId == other.__isset.MainUIThreadId) && ((!__isset.MainUIThreadId) || (System.Object.Equals(MainUIThreadId, other.MainUIThreadId))))
                && ((__isset.full_exe_path == other.__isset.full_exe_path) && ((!__isset.full_exe_path) || (System.Object.Equals(Full_exe_path, other.Full_exe_path))))
                && ((__isset.hCheckUIDelayWnd == other.__isset.hCheckUIDelayWnd) && ((!__isset.hCheckUIDelayWnd) || (System.Object.Equals(HCheckUIDelayWnd, other.HCheckUIDelayWnd))))
                && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (System.Object.Equals(ProductName, other.ProductName))))
                && ((__isset.processName == other.__isset.processName) && ((!__isset.processName) || (System.Object.Equals(ProcessName, other.ProcessName))))
                && ((__isset.productBuild == other.__isset.productBuild) && ((!__isset.productBuild) || (System.Object.Equals(ProductBuild, other.ProductBuild))))
                && ((__isset.productVersion == other.__isset.productVersion) && ((!__isset.productVersion) || (System.Object.Equals(ProductVersion, other.ProductVersion))));
        }

        public override int GetHashCode() {
            int hashcode = 157;
            unchecked {
                if (__isset.pid)
                {
                    hashcode = (hashcode * 397) + Pid.GetHashCode();
                }
                if (__isset.MainUIThreadId)
                {
                    hashcode = (hashcode * 397) + MainUIThreadId.GetHashCode();
                }
                if (Full_exe_path != null && __isset.full_exe_path)
                {
                    hashcode = (hashcode * 397) + Full_exe_path.GetHashCode();
                }
                if (__isset.hCheckUIDelayWnd)
                {
                    hashcode = (hashcode * 397) + HCheckUIDelayWnd.GetHashCode();
                }
                if (ProductName != null && __isset.productName)
                {
                    hashcode = (hashcode * 397) + ProductName.GetHashCode();
                }
                if (ProcessName != null && __isset.processName)
                {
                    hashcode = (hashcode * 397) + ProcessName.GetHashCode();
                }
                if (ProductBuild != null && __isset.productBuild)
                {
                    hashcode = (hashcode * 397) + ProductBuild.GetHashCode();
                }
                if (ProductVersion != null && __isset.productVersion)
                {
                    hashcode = (hashcode * 397) + ProductVersion.GetHashCode();
                }
            }
            return hashcode;
        }

        public override string ToString()
        {
            var tmp781 = new StringBuilder("APMMonitoredProcessInfo(");
            int tmp782 = 0;
            if (__isset.pid)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("Pid: ");
                Pid.ToString(tmp781);
            }
            if (__isset.MainUIThreadId)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("MainUIThreadId: ");
                MainUIThreadId.ToString(tmp781);
            }
            if (Full_exe_path != null && __isset.full_exe_path)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("Full_exe_path: ");
                Full_exe_path.ToString(tmp781);
            }
            if (__isset.hCheckUIDelayWnd)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("HCheckUIDelayWnd: ");
                HCheckUIDelayWnd.ToString(tmp781);
            }
            if (ProductName != null && __isset.productName)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("ProductName: ");
                ProductName.ToString(tmp781);
            }
            if (ProcessName != null && __isset.processName)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("ProcessName: ");
                ProcessName.ToString(tmp781);
            }
            if (ProductBuild != null && __isset.productBuild)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("ProductBuild: ");
                ProductBuild.ToString(tmp781);
            }
            if (ProductVersion != null && __isset.productVersion)
            {
                if(0 < tmp782++) { tmp781.Append(", "); }
                tmp781.Append("ProductVersion: ");
                ProductVersion.ToString(tmp781);
            }
            tmp781.Append(')');
            return tmp781.ToString();
        }
        public struct Isset
        {
            public bool pid;
            public bool MainUIThreadId;
            public bool full_exe_path;
            public bool hCheckUIDelayWnd;
            public bool productName;
            public bool processName;
            public bool productBuild;
            public bool productVersion;
        }
    }
}

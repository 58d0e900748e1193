/*
 * Describes a monitored process and moves it to and from a Thrift protocol stream. Its fields are
 * integer identifiers, a flag, a count, several strings and two nested config structs. As in
 * DefaultMonitorConfig, each setter raises a flag in the public __isset struct, and the other
 * members use those flags to decide which of the fourteen fields exist. Reference-typed fields add
 * a null test: a string or nested struct flagged as set but holding null is not copied, written,
 * hashed or printed, though its flag is still copied and compared. Nested fields are read, written
 * and copied through the nested types' own methods.
 */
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
    /// <summary>
    /// Reading and writing treat the fields independently, so any combination of the fourteen, from
    /// none to all, can be set and written together.
    /// </summary>
    public class MonitoredProcessInfo : TBase, TUnionBase
    {
        private int _pid;
        private int _MainUIThreadId;
        private string _full_exe_path;
        private int _hCheckUIDelayWnd;
        private bool _showFloatWindow;
        private string _productName;
        private string _processName;
        private string _productBuild;
        private string _productVersion;
        private int _maxLocalCachedReportCount;
        private string _reportUploadUrl;
        private DefaultMonitorConfig _defaultMonitorConfig;
        private AbnormalStatConfig _abnormalPerformanceStat;
        private int _cpid;

        public Isset __isset;

        /// <summary>
        /// Any int, including zero or a negative number, is accepted and written unchanged. Only
        /// the flag marks it as present.
        /// </summary>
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

        /// <summary>
        /// The setter accepts null and still raises the flag. A null value is then skipped when
        /// written, so whoever reads that stream sees the field as absent.
        /// </summary>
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

        public bool ShowFloatWindow
        {
            get => _showFloatWindow;
            set
            {
                __isset.showFloatWindow = true;
                _showFloatWindow = value;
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

        /// <summary>
        /// The count is stored and written as given. Nothing here checks its range.
        /// </summary>
        public int MaxLocalCachedReportCount
        {
            get => _maxLocalCachedReportCount;
            set
            {
                __isset.maxLocalCachedReportCount = true;
                _maxLocalCachedReportCount = value;
            }
        }

        /// <summary>
        /// Stored and written exactly as assigned. Nothing in this class checks its format.
        /// </summary>
        public string ReportUploadUrl
        {
            get => _reportUploadUrl;
            set
            {
                __isset.reportUploadUrl = true;
                _reportUploadUrl = value;
            }
        }

      
        /// <summary>
        /// The property and its type share a name. Inside this class, DefaultMonitorConfig used as
        /// a value means this property, while the cast (DefaultMonitorConfig) and new
        /// DefaultMonitorConfig() refer to the type.
        /// </summary>
        public DefaultMonitorConfig DefaultMonitorConfig
        {
            get => _defaultMonitorConfig;
            set
            {
                __isset.defaultMonitorConfig = true;
                _defaultMonitorConfig = value;
            }
        }
        
        /// <summary>
        /// AbnormalStatConfig is read, written, copied, compared, hashed and printed only through
        /// its own methods.
        /// </summary>
        public AbnormalStatConfig AbnormalPerformanceStat
        {
            get => _abnormalPerformanceStat;
            set
            {
                __isset.abnormalPerformanceStat = true;
                _abnormalPerformanceStat = value;
            }
        }

        public int Cpid
        {
            get => _cpid;
            set
            {
                __isset.cpid = true;
                _cpid = value;
            }
        }

        public MonitoredProcessInfo()
        {
        }

        /// <summary>
        /// Builds a new instance field by field, copying the flag for every field. Value fields are
        /// copied when flagged. Strings are copied when flagged and non-null, and since strings are
        /// immutable, sharing the reference is enough. The two nested structs are replaced by their
        /// DeepCopy results, so later edits to the original's nested objects do not reach the copy.
        /// </summary>
        public MonitoredProcessInfo DeepCopy()
        {
            var tmp741 = new MonitoredProcessInfo();
            if (__isset.pid)
                tmp741.Pid = Pid;
            tmp741.__isset.pid = __isset.pid;
            if (__isset.MainUIThreadId)
                tmp741.MainUIThreadId = MainUIThreadId;
            tmp741.__isset.MainUIThreadId = __isset.MainUIThreadId;
            // Both tests are needed: a null value with its flag set skips the assignment, and the
            // flag line below still marks the copy's field as set.
            if (Full_exe_path != null && __isset.full_exe_path)
                tmp741.Full_exe_path = Full_exe_path;
            // This flag copy matters for reference fields. For a flagged null string the setter
            // above was skipped, so without this line the copy would be unset and would compare
            // unequal to the source.
            tmp741.__isset.full_exe_path = __isset.full_exe_path;
            if (__isset.hCheckUIDelayWnd)
                tmp741.HCheckUIDelayWnd = HCheckUIDelayWnd;
            tmp741.__isset.hCheckUIDelayWnd = __isset.hCheckUIDelayWnd;
            if (__isset.showFloatWindow)
                tmp741.ShowFloatWindow = ShowFloatWindow;
            tmp741.__isset.showFloatWindow = __isset.showFloatWindow;
            if (ProductName != null && __isset.productName)
                tmp741.ProductName = ProductName;
            tmp741.__isset.productName = __isset.productName;
            if (ProcessName != null && __isset.processName)
                tmp741.ProcessName = ProcessName;
            tmp741.__isset.processName = __isset.processName;
            if (ProductBuild != null && __isset.productBuild)
                tmp741.ProductBuild = ProductBuild;
            tmp741.__isset.productBuild = __isset.productBuild;
            if (ProductVersion != null && __isset.productVersion)
                tmp741.ProductVersion = ProductVersion;
            tmp741.__isset.productVersion = __isset.productVersion;
            if (__isset.maxLocalCachedReportCount)
                tmp741.MaxLocalCachedReportCount = MaxLocalCachedReportCount;
            tmp741.__isset.maxLocalCachedReportCount = __isset.maxLocalCachedReportCount;
            if (ReportUploadUrl != null && __isset.reportUploadUrl)
                tmp741.ReportUploadUrl = ReportUploadUrl;
            tmp741.__isset.reportUploadUrl = __isset.reportUploadUrl;
            // DefaultMonitorConfig.DeepCopy already returns that type, so the nested copy carries
            // the same values and flags as the source's nested config but is a separate instance.
            if ((DefaultMonitorConfig != null) && __isset.defaultMonitorConfig)
                tmp741.DefaultMonitorConfig = (DefaultMonitorConfig)this.DefaultMonitorConfig.DeepCopy();
            tmp741.__isset.defaultMonitorConfig = __isset.defaultMonitorConfig;
            // Uses AbnormalStatConfig's own DeepCopy and casts the result back to
            // AbnormalStatConfig before assigning it through the setter.
            if ((AbnormalPerformanceStat != null) && __isset.abnormalPerformanceStat)
                tmp741.AbnormalPerformanceStat = (AbnormalStatConfig) AbnormalPerformanceStat.DeepCopy();
            tmp741.__isset.abnormalPerformanceStat = __isset.abnormalPerformanceStat;
            if (__isset.cpid)
                tmp741.Cpid = Cpid;
            tmp741.__isset.cpid = __isset.cpid;
            return tmp741;
        }

        /// <summary>
        /// Reads one struct from iprot, dispatching on field IDs 1–14 and checking each wire type
        /// before reading. Mismatched and unknown fields are skipped. Every accepted field goes
        /// through its setter and so raises its flag. Fields absent from the stream keep this
        /// instance's prior values, so reading into a reused object merges with what was already
        /// there.
        /// </summary>
        public async Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
        {
            // Adds a nesting level before the nested ReadAsync calls for fields 12 and 13 add
            // their own. The finally block removes it on every exit path, including exceptions
            // from the nested reads.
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

                    // Expected wire types by ID: 1, 2, 4, 10 and 14 are 32-bit integers; 3, 6, 7,
                    // 8, 9 and 11 are strings; 5 is a bool; 12 and 13 are structs. These must
                    // match the IDs and types used in WriteAsync, or round trips silently drop
                    // fields.
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.I32)
                            {
                                var tmp742 = await iprot.ReadI32Async(cancellationToken);
                                Pid = tmp742;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.I32)
                            {
                                var tmp743 = await iprot.ReadI32Async(cancellationToken);
                                MainUIThreadId = tmp743;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 3:
                            // A zero-length string read here still raises the flag and is written
                            // back later, because only null is skipped on output.
                            if (field.Type == TType.String)
                            {
                                var tmp744 = await iprot.ReadStringAsync(cancellationToken);
                                Full_exe_path = tmp744;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 4:
                            if (field.Type == TType.I32)
                            {
                                var tmp745 = await iprot.ReadI32Async(cancellationToken);
                                HCheckUIDelayWnd = tmp745;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.Bool)
                            {
                                var tmp746 = await iprot.ReadBoolAsync(cancellationToken);
                                ShowFloatWindow = tmp746;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.String)
                            {
                                var tmp747 = await iprot.ReadStringAsync(cancellationToken);
                                ProductName = tmp747;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.String)
                            {
                                var tmp748 = await iprot.ReadStringAsync(cancellationToken);
                                ProcessName = tmp748;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 8:
                            if (field.Type == TType.String)
                            {
                                var tmp749 = await iprot.ReadStringAsync(cancellationToken);
                                ProductBuild = tmp749;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 9:
                            if (field.Type == TType.String)
                            {
                                var tmp750 = await iprot.ReadStringAsync(cancellationToken);
                                ProductVersion = tmp750;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.I32)
                            {
                                var tmp751 = await iprot.ReadI32Async(cancellationToken);
                                MaxLocalCachedReportCount = tmp751;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 11:
                            if (field.Type == TType.String)
                            {
                                var tmp752 = await iprot.ReadStringAsync(cancellationToken);
                                ReportUploadUrl = tmp752;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 12:
                            // A struct field replaces any existing nested config instead of
                            // reading into it, so values from an earlier read do not carry into
                            // the new one.
                            if (field.Type == TType.Struct)
                            {
                                // The setter raises the flag before the nested read runs. If that
                                // read throws, the property keeps the partly filled instance.
                                DefaultMonitorConfig = new DefaultMonitorConfig();
                                await DefaultMonitorConfig.ReadAsync(iprot, cancellationToken);
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 13:
                            // The nested AbnormalStatConfig follows the same order: replace the
                            // instance first, then read into it with that type's own ReadAsync.
                            if (field.Type == TType.Struct)
                            {
                                AbnormalPerformanceStat = new AbnormalStatConfig();
                                await AbnormalPerformanceStat.ReadAsync(iprot, cancellationToken);
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 14:
                            if (field.Type == TType.I32)
                            {
                                var tmp753 = await iprot.ReadI32Async(cancellationToken);
                                Cpid = tmp753;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        // IDs outside 1–14 are skipped by their wire type, so parsing continues at
                        // the next header.
                        default: 
                            await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            break;
                    }

                    // Ends every field, read or skipped, before the next header is read.
                    await iprot.ReadFieldEndAsync(cancellationToken);
                }

                await iprot.ReadStructEndAsync(cancellationToken);
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Writes the set fields in ID order under the struct name MonitoredProcessInfo and closes
        /// with a Stop marker. Strings and nested structs are written only when flagged and
        /// non-null, so a flagged null field is left out of the output. Each nested struct is
        /// written between its own field begin and field end calls by its WriteAsync.
        /// </summary>
        public async Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
        {
            oprot.IncrementRecursionDepth();
            try
            {
                var tmp754 = new TStruct("MonitoredProcessInfo");
                await oprot.WriteStructBeginAsync(tmp754, cancellationToken);
                // A single header object is reused for all fields. Every block must set Name, Type
                // and ID because values from the previous field remain otherwise.
                var tmp755 = new TField();
                if (__isset.pid)
                {
                    tmp755.Name = "pid";
                    tmp755.Type = TType.I32;
                    tmp755.ID = 1;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteI32Async(Pid, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.MainUIThreadId)
                {
                    tmp755.Name = "MainUIThreadId";
                    tmp755.Type = TType.I32;
                    tmp755.ID = 2;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteI32Async(MainUIThreadId, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                // The null test keeps null away from WriteStringAsync. The field is simply
                // omitted, and a reader of this output leaves Full_exe_path unset.
                if (Full_exe_path != null && __isset.full_exe_path)
                {
                    tmp755.Name = "full_exe_path";
                    tmp755.Type = TType.String;
                    tmp755.ID = 3;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(Full_exe_path, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.hCheckUIDelayWnd)
                {
                    tmp755.Name = "hCheckUIDelayWnd";
                    tmp755.Type = TType.I32;
                    tmp755.ID = 4;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteI32Async(HCheckUIDelayWnd, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.showFloatWindow)
                {
                    tmp755.Name = "showFloatWindow";
                    tmp755.Type = TType.Bool;
                    tmp755.ID = 5;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteBoolAsync(ShowFloatWindow, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductName != null && __isset.productName)
                {
                    tmp755.Name = "productName";
                    tmp755.Type = TType.String;
                    tmp755.ID = 6;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(ProductName, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProcessName != null && __isset.processName)
                {
                    tmp755.Name = "processName";
                    tmp755.Type = TType.String;
                    tmp755.ID = 7;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(ProcessName, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductBuild != null && __isset.productBuild)
                {
                    tmp755.Name = "productBuild";
                    tmp755.Type = TType.String;
                    tmp755.ID = 8;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(ProductBuild, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ProductVersion != null && __isset.productVersion)
                {
                    tmp755.Name = "productVersion";
                    tmp755.Type = TType.String;
                    tmp755.ID = 9;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(ProductVersion, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.maxLocalCachedReportCount)
                {
                    tmp755.Name = "maxLocalCachedReportCount";
                    tmp755.Type = TType.I32;
                    tmp755.ID = 10;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteI32Async(MaxLocalCachedReportCount, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (ReportUploadUrl != null && __isset.reportUploadUrl)
                {
                    tmp755.Name = "reportUploadUrl";
                    tmp755.Type = TType.String;
                    tmp755.ID = 11;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteStringAsync(ReportUploadUrl, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                // Field 12 goes out as a complete nested struct with its own begin, fields, Stop
                // and end. ReadAsync's case 12 reads it back through
                // DefaultMonitorConfig.ReadAsync.
                if ((DefaultMonitorConfig != null) && __isset.defaultMonitorConfig)
                {
                    tmp755.Name = "defaultMonitorConfig";
                    tmp755.Type = TType.Struct;
                    tmp755.ID = 12;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    // Only the nested fields whose flags are set are written inside this field, so
                    // an empty nested config still appears as field 12 with no inner fields.
                    await this.DefaultMonitorConfig.WriteAsync(oprot, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                // AbnormalStatConfig decides its own content. This method only frames it as field
                // 13 with the Struct type.
                if ((AbnormalPerformanceStat != null) && __isset.abnormalPerformanceStat)
                {
                    tmp755.Name = "abnormalPerformanceStat";
                    tmp755.Type = TType.Struct;
                    tmp755.ID = 13;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await this.AbnormalPerformanceStat.WriteAsync(oprot, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.cpid)
                {
                    tmp755.Name = "cpid";
                    tmp755.Type = TType.I32;
                    tmp755.ID = 14;
                    await oprot.WriteFieldBeginAsync(tmp755, cancellationToken);
                    await oprot.WriteI32Async(Cpid, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                // A nested struct has already written its own Stop inside its field, so this Stop
                // is the one that ends the reader's loop at this level.
                await oprot.WriteFieldStopAsync(cancellationToken);
                await oprot.WriteStructEndAsync(cancellationToken);
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Compares the flags field by field and, where set, the values with Object.Equals, which
        /// calls the nested types' Equals overrides for fields 12 and 13. Unlike the other members,
        /// Equals has no separate null test. Two instances whose Full_exe_path is flagged and null
        /// are equal, but a flagged null and an unflagged field are not.
        /// </summary>
        public override bool Equals(object that)
        {
            if (that is not MonitoredProcessInfo other) return false;
            if (ReferenceEquals(this, other)) return true;
            // For value fields, Object.Equals boxes both sides and compares the numbers, so Pid 42
            // equals Pid 42. Strings compare by content, ordinally.
            return ((__isset.pid == other.__isset.pid) && ((!__isset.pid) || (System.Object.Equals(Pid, other.Pid))))
                && ((__isset.MainUIThreadId == other.__isset.MainUIThreadId) && ((!__isset.MainUIThreadId) || (System.Object.Equals(MainUIThreadId, other.MainUIThreadId))))
                && ((__isset.full_exe_path == other.__isset.full_exe_path) && ((!__isset.full_exe_path) || (System.Object.Equals(Full_exe_path, other.Full_exe_path))))
                && ((__isset.hCheckUIDelayWnd == other.__isset.hCheckUIDelayWnd) && ((!__isset.hCheckUIDelayWnd) || (System.Object.Equals(HCheckUIDelayWnd, other.HCheckUIDelayWnd))))
                && ((__isset.showFloatWindow == other.__isset.showFloatWindow) && ((!__isset.showFloatWindow) || (System.Object.Equals(ShowFloatWindow, other.ShowFloatWindow))))
                && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (System.Object.Equals(ProductName, other.ProductName))))
                && ((__isset.processName == other.__isset.processName) && ((!__isset.processName) || (System.Object.Equals(ProcessName, other.ProcessName))))
                && ((__isset.productBuild == other.__isset.productBuild) && ((!__isset.productBuild) || (System.Object.Equals(ProductBuild, other.ProductBuild))))
                && ((__isset.productVersion == other.__isset.productVersion) && ((!__isset.productVersion) || (System.Object.Equals(ProductVersion, other.ProductVersion))))
                && ((__isset.maxLocalCachedReportCount == other.__isset.maxLocalCachedReportCount) && ((!__isset.maxLocalCachedReportCount) || (System.Object.Equals(MaxLocalCachedReportCount, other.MaxLocalCachedReportCount))))
                && ((__isset.reportUploadUrl == other.__isset.reportUploadUrl) && ((!__isset.reportUploadUrl) || (System.Object.Equals(ReportUploadUrl, other.ReportUploadUrl))))
                && ((__isset.defaultMonitorConfig == other.__isset.defaultMonitorConfig) && ((!__isset.defaultMonitorConfig) || (System.Object.Equals(DefaultMonitorConfig, other.DefaultMonitorConfig))))
                && ((__isset.abnormalPerformanceStat == other.__isset.abnormalPerformanceStat) && ((!__isset.abnormalPerformanceStat) || (System.Object.Equals(AbnormalPerformanceStat, other.AbnormalPerformanceStat))))
                && ((__isset.cpid == other.__isset.cpid) && ((!__isset.cpid) || (System.Object.Equals(Cpid, other.Cpid))));
        }

        /// <summary>
        /// Uses the same 157 and 397 mixing as DefaultMonitorConfig over the flagged, non-null
        /// fields in ID order. With only Pid = 42 and Cpid = 7 set: 157 * 397 + 42 = 62371, then
        /// 62371 * 397 + 7 = 24761294. String hashes, and so results that include strings, can
        /// differ between process runs on .NET Core.
        /// </summary>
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
                // A flagged null string is skipped here. Two flagged nulls are equal under Equals,
                // so they still hash alike.
                if (Full_exe_path != null && __isset.full_exe_path)
                {
                    hashcode = (hashcode * 397) + Full_exe_path.GetHashCode();
                }
                if (__isset.hCheckUIDelayWnd)
                {
                    hashcode = (hashcode * 397) + HCheckUIDelayWnd.GetHashCode();
                }
                if (__isset.showFloatWindow)
                {
                    hashcode = (hashcode * 397) + ShowFloatWindow.GetHashCode();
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
                if (__isset.maxLocalCachedReportCount)
                {
                    hashcode = (hashcode * 397) + MaxLocalCachedReportCount.GetHashCode();
                }
                if (ReportUploadUrl != null && __isset.reportUploadUrl)
                {
                    hashcode = (hashcode * 397) + ReportUploadUrl.GetHashCode();
                }
                // Uses the nested DefaultMonitorConfig's content-based hash, so two holders of
                // equal but distinct nested configs hash alike.
                if ((DefaultMonitorConfig != null) && __isset.defaultMonitorConfig)
                {
                    hashcode = (hashcode * 397) + DefaultMonitorConfig.GetHashCode();
                }
                if ((AbnormalPerformanceStat != null) && __isset.abnormalPerformanceStat)
                {
                    hashcode = (hashcode * 397) + AbnormalPerformanceStat.GetHashCode();
                }
                if (__isset.cpid)
                {
                    hashcode = (hashcode * 397) + Cpid.GetHashCode();
                }
            }
            return hashcode;
        }

        /// <summary>
        /// Lists the flagged, non-null fields as "Name: value" pairs in ID order inside
        /// MonitoredProcessInfo(...). With only Pid = 42 and Cpid = 7 set, the text is
        /// MonitoredProcessInfo(Pid: 42, Cpid: 7).
        /// </summary>
        public override string ToString()
        {
            var tmp756 = new StringBuilder("MonitoredProcessInfo(");
            int tmp757 = 0;
            if (__isset.pid)
            {
                // The counter puts ", " before every emitted pair except the first, wherever that
                // first pair falls among the fourteen fields.
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("Pid: ");
                Pid.ToString(tmp756);
            }
            if (__isset.MainUIThreadId)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("MainUIThreadId: ");
                MainUIThreadId.ToString(tmp756);
            }
            if (Full_exe_path != null && __isset.full_exe_path)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("Full_exe_path: ");
                Full_exe_path.ToString(tmp756);
            }
            if (__isset.hCheckUIDelayWnd)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("HCheckUIDelayWnd: ");
                HCheckUIDelayWnd.ToString(tmp756);
            }
            if (__isset.showFloatWindow)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ShowFloatWindow: ");
                ShowFloatWindow.ToString(tmp756);
            }
            if (ProductName != null && __isset.productName)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ProductName: ");
                ProductName.ToString(tmp756);
            }
            if (ProcessName != null && __isset.processName)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ProcessName: ");
                ProcessName.ToString(tmp756);
            }
            if (ProductBuild != null && __isset.productBuild)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ProductBuild: ");
                ProductBuild.ToString(tmp756);
            }
            if (ProductVersion != null && __isset.productVersion)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ProductVersion: ");
                ProductVersion.ToString(tmp756);
            }
            if (__isset.maxLocalCachedReportCount)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("MaxLocalCachedReportCount: ");
                MaxLocalCachedReportCount.ToString(tmp756);
            }
            if (ReportUploadUrl != null && __isset.reportUploadUrl)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("ReportUploadUrl: ");
                ReportUploadUrl.ToString(tmp756);
            }
            // Nested structs are appended through the same builder overload as the simple values,
            // after their "Name: " label.
            if ((DefaultMonitorConfig != null) && __isset.defaultMonitorConfig)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("DefaultMonitorConfig: ");
                DefaultMonitorConfig.ToString(tmp756);
            }
            if ((AbnormalPerformanceStat != null) && __isset.abnormalPerformanceStat)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("AbnormalPerformanceStat: ");
                AbnormalPerformanceStat.ToString(tmp756);
            }
            if (__isset.cpid)
            {
                if(0 < tmp757++) { tmp756.Append(", "); }
                tmp756.Append("Cpid: ");
                Cpid.ToString(tmp756);
            }
            // Closes the parenthesis. An instance with no printable field yields
            // MonitoredProcessInfo().
            tmp756.Append(')');
            return tmp756.ToString();
        }
        /// <summary>
        /// Fourteen flags, one per property, all false in a new instance. The MainUIThreadId flag
        /// keeps the capital letter of its property name, unlike the other flags.
        /// </summary>
        public struct Isset
        {
            public bool pid;
            public bool MainUIThreadId;
            public bool full_exe_path;
            public bool hCheckUIDelayWnd;
            public bool showFloatWindow;
            public bool productName;
            public bool processName;
            public bool productBuild;
            public bool productVersion;
            public bool maxLocalCachedReportCount;
            public bool reportUploadUrl;
            public bool defaultMonitorConfig;
            public bool abnormalPerformanceStat;
            public bool cpid;
        }
    }
}

/*
 * Holds up to seven optional monitoring settings, three flags and four integer thresholds, and
 * moves them to and from a Thrift protocol stream. Each property setter raises a matching flag in
 * the public __isset struct. DeepCopy, ReadAsync, WriteAsync, Equals, GetHashCode and ToString all
 * consult those flags, so an unset field is copied as unset, left off the wire, ignored in
 * comparisons and omitted from text. ReadAsync fills an instance field by field from whatever the
 * stream holds. WriteAsync emits only the flagged fields, so writing an instance and reading the
 * bytes into a fresh one gives an object that compares equal to the source.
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
    /// Each field has a value and a presence flag. A field reads as its type's default (false or 0)
    /// until it is set, and only the flag tells a field that was never assigned apart from one
    /// assigned zero.
    /// </summary>
    public class DefaultMonitorConfig : TBase
    {
        /// <summary>
        /// Backing stores for the seven properties. Code in this class that writes them directly
        /// skips the presence flags, so such values are neither serialized nor compared until the
        /// matching __isset entry is true.
        /// </summary>
        private bool _has_stuck_detect_config;
        private bool _collectMemoryInfo;
        private bool _gatherImageLog;
        private int _heavyCpuUsage;
        private int _heavyMemusage;
        private int _heavyGdiCount;
        private int _heavyHandleCount;

        /// <summary>
        /// This is a public mutable field, not a property, so callers can change a flag in place.
        /// For example, clearing __isset.heavyCpuUsage drops that value from writes, equality,
        /// hashing and text while the stored number stays.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Each setter raises the matching flag before storing the value, so assigning the default
        /// (false here) still counts as set and is written to the stream.
        /// </summary>
        public bool Has_stuck_detect_config
        {
            get => _has_stuck_detect_config;
            set
            {
                __isset.has_stuck_detect_config = true;
                _has_stuck_detect_config = value;
            }
        }

        public bool CollectMemoryInfo
        {
            get => _collectMemoryInfo;
            set
            {
                __isset.collectMemoryInfo = true;
                _collectMemoryInfo = value;
            }
        }

        public bool GatherImageLog
        {
            get => _gatherImageLog;
            set
            {
                __isset.gatherImageLog = true;
                _gatherImageLog = value;
            }
        }

        public int HeavyCpuUsage
        {
            get => _heavyCpuUsage;
            set
            {
                __isset.heavyCpuUsage = true;
                _heavyCpuUsage = value;
            }
        }

        public int HeavyMemusage
        {
            get => _heavyMemusage;
            set
            {
                __isset.heavyMemusage = true;
                _heavyMemusage = value;
            }
        }

        public int HeavyGdiCount
        {
            get => _heavyGdiCount;
            set
            {
                __isset.heavyGdiCount = true;
                _heavyGdiCount = value;
            }
        }

        public int HeavyHandleCount
        {
            get => _heavyHandleCount;
            set
            {
                __isset.heavyHandleCount = true;
                _heavyHandleCount = value;
            }
        }

        public DefaultMonitorConfig()
        {
        }

        /// <summary>
        /// Builds a new instance and copies each field through its setter, but only when the source
        /// has that field set. All fields are value types, so the copy shares nothing with the
        /// original.
        /// </summary>
        public DefaultMonitorConfig DeepCopy()
        {
            var tmp710 = new DefaultMonitorConfig();
            if (__isset.has_stuck_detect_config)
                tmp710.Has_stuck_detect_config = Has_stuck_detect_config;
            // When the source flag is unset, the setter above is skipped and this line leaves the
            // copy's flag false. When it is set, the flag is already true, so the copy ends with
            // the same presence pattern as the source.
            tmp710.__isset.has_stuck_detect_config = __isset.has_stuck_detect_config;
            if (__isset.collectMemoryInfo)
                tmp710.CollectMemoryInfo = CollectMemoryInfo;
            tmp710.__isset.collectMemoryInfo = __isset.collectMemoryInfo;
            if (__isset.gatherImageLog)
                tmp710.GatherImageLog = GatherImageLog;
            tmp710.__isset.gatherImageLog = __isset.gatherImageLog;
            if (__isset.heavyCpuUsage)
                tmp710.HeavyCpuUsage = HeavyCpuUsage;
            tmp710.__isset.heavyCpuUsage = __isset.heavyCpuUsage;
            if (__isset.heavyMemusage)
                tmp710.HeavyMemusage = HeavyMemusage;
            tmp710.__isset.heavyMemusage = __isset.heavyMemusage;
            if (__isset.heavyGdiCount)
                tmp710.HeavyGdiCount = HeavyGdiCount;
            tmp710.__isset.heavyGdiCount = __isset.heavyGdiCount;
            if (__isset.heavyHandleCount)
                tmp710.HeavyHandleCount = HeavyHandleCount;
            tmp710.__isset.heavyHandleCount = __isset.heavyHandleCount;
            return tmp710;
        }

        /// <summary>
        /// Reads one struct from iprot into this instance, looping over field headers until the
        /// Stop marker. Fields are matched by ID 1–7 and by expected wire type, and a match goes
        /// through the property setter, which also raises its flag. Fields missing from the stream
        /// keep whatever this instance already held, so reading into a reused object merges rather
        /// than replaces. A repeated ID overwrites the earlier value.
        /// </summary>
        public async Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
        {
            // Counts one level of struct nesting on the protocol. The finally block undoes it even
            // if a read throws or is cancelled, keeping the count balanced for whatever the caller
            // reads next.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                await iprot.ReadStructBeginAsync(cancellationToken);
                while (true)
                {
                    field = await iprot.ReadFieldBeginAsync(cancellationToken);
                    // Stop marks the end of the struct and is written by WriteFieldStopAsync.
                    // Without this break the loop would go on reading past the struct.
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }

                    switch (field.ID)
                    {
                        case 1:
                            // Type guard: a field with ID 1 but a non-bool wire type is skipped
                            // whole and its flag stays as it was, so its bytes are never misread
                            // as a bool.
                            if (field.Type == TType.Bool)
                            {
                                var tmp711 = await iprot.ReadBoolAsync(cancellationToken);
                                Has_stuck_detect_config = tmp711;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.Bool)
                            {
                                var tmp712 = await iprot.ReadBoolAsync(cancellationToken);
                                CollectMemoryInfo = tmp712;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 3:
                            if (field.Type == TType.Bool)
                            {
                                var tmp713 = await iprot.ReadBoolAsync(cancellationToken);
                                GatherImageLog = tmp713;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 4:
                            // IDs 4 to 7 must arrive as 32-bit integers. Any other wire type is
                            // skipped the same way and leaves the previous value and flag
                            // untouched.
                            if (field.Type == TType.I32)
                            {
                                var tmp718 = await iprot.ReadI32Async(cancellationToken);
                                HeavyCpuUsage = tmp718;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.I32)
                            {
                                var tmp719 = await iprot.ReadI32Async(cancellationToken);
                                HeavyMemusage = tmp719;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.I32)
                            {
                                var tmp720 = await iprot.ReadI32Async(cancellationToken);
                                HeavyGdiCount = tmp720;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.I32)
                            {
                                var tmp721 = await iprot.ReadI32Async(cancellationToken);
                                HeavyHandleCount = tmp721;
                            }
                            else
                            {
                                await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            }
                            break;
                        // Unknown IDs are consumed by SkipAsync according to their wire type, so
                        // the stream stays aligned on the next field header.
                        default: 
                            await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                            break;
                    }

                    // Closes every field, read or skipped, before the next header is read. The
                    // Stop header never reaches this line because the loop exits first.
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
        /// Writes this instance as a struct named DefaultMonitorConfig, followed by a Stop marker.
        /// Only fields whose flag is set are emitted, each under its fixed ID and type, in ID
        /// order. An instance with no flags set produces only the struct begin, Stop and end.
        /// </summary>
        public async Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
        {
            oprot.IncrementRecursionDepth();
            try
            {
                var tmp714 = new TStruct("DefaultMonitorConfig");
                await oprot.WriteStructBeginAsync(tmp714, cancellationToken);
                // One TField header object is reused for every field. Each block overwrites Name,
                // Type and ID before writing, so any new block must assign all three or it
                // inherits the previous field's values.
                var tmp715 = new TField();
                if (__isset.has_stuck_detect_config)
                {
                    tmp715.Name = "has_stuck_detect_config";
                    tmp715.Type = TType.Bool;
                    tmp715.ID = 1;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteBoolAsync(Has_stuck_detect_config, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.collectMemoryInfo)
                {
                    tmp715.Name = "collectMemoryInfo";
                    tmp715.Type = TType.Bool;
                    tmp715.ID = 2;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteBoolAsync(CollectMemoryInfo, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.gatherImageLog)
                {
                    tmp715.Name = "gatherImageLog";
                    tmp715.Type = TType.Bool;
                    tmp715.ID = 3;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteBoolAsync(GatherImageLog, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.heavyCpuUsage)
                {
                    tmp715.Name = "heavyCpuUsage";
                    tmp715.Type = TType.I32;
                    tmp715.ID = 4;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteI32Async(HeavyCpuUsage, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.heavyMemusage)
                {
                    tmp715.Name = "heavyMemusage";
                    tmp715.Type = TType.I32;
                    tmp715.ID = 5;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteI32Async(HeavyMemusage, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.heavyGdiCount)
                {
                    tmp715.Name = "heavyGdiCount";
                    tmp715.Type = TType.I32;
                    tmp715.ID = 6;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteI32Async(HeavyGdiCount, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                if (__isset.heavyHandleCount)
                {
                    tmp715.Name = "heavyHandleCount";
                    tmp715.Type = TType.I32;
                    tmp715.ID = 7;
                    await oprot.WriteFieldBeginAsync(tmp715, cancellationToken);
                    await oprot.WriteI32Async(HeavyHandleCount, cancellationToken);
                    await oprot.WriteFieldEndAsync(cancellationToken);
                }
                // ReadAsync waits for this Stop marker to end its loop. Without it, a reader would
                // run on into whatever bytes follow.
                await oprot.WriteFieldStopAsync(cancellationToken);
                await oprot.WriteStructEndAsync(cancellationToken);
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Two instances are equal when, for every field, their presence flags agree and, where
        /// set, their values agree. Values behind a cleared flag are ignored. For example, an
        /// object that was set to 90 and then had its flag cleared equals one that was never set.
        /// </summary>
        public override bool Equals(object that)
        {
            // The pattern match fails for null as well as for any other type, so both return
            // false.
            if (!(that is DefaultMonitorConfig other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return ((__isset.has_stuck_detect_config == other.__isset.has_stuck_detect_config) && ((!__isset.has_stuck_detect_config) || (System.Object.Equals(Has_stuck_detect_config, other.Has_stuck_detect_config))))
                && ((__isset.collectMemoryInfo == other.__isset.collectMemoryInfo) && ((!__isset.collectMemoryInfo) || (System.Object.Equals(CollectMemoryInfo, other.CollectMemoryInfo))))
                && ((__isset.gatherImageLog == other.__isset.gatherImageLog) && ((!__isset.gatherImageLog) || (System.Object.Equals(GatherImageLog, other.GatherImageLog))))
                && ((__isset.heavyCpuUsage == other.__isset.heavyCpuUsage) && ((!__isset.heavyCpuUsage) || (System.Object.Equals(HeavyCpuUsage, other.HeavyCpuUsage))))
                && ((__isset.heavyMemusage == other.__isset.heavyMemusage) && ((!__isset.heavyMemusage) || (System.Object.Equals(HeavyMemusage, other.HeavyMemusage))))
                && ((__isset.heavyGdiCount == other.__isset.heavyGdiCount) && ((!__isset.heavyGdiCount) || (System.Object.Equals(HeavyGdiCount, other.HeavyGdiCount))))
                && ((__isset.heavyHandleCount == other.__isset.heavyHandleCount) && ((!__isset.heavyHandleCount) || (System.Object.Equals(HeavyHandleCount, other.HeavyHandleCount))));
        }

        /// <summary>
        /// Mixes each set field into a running value, multiplying by 397 before adding that field's
        /// hash, so field order matters and unset fields leave no trace. With only HeavyCpuUsage =
        /// 80 set: 157 * 397 + 80 = 62409. With only HeavyCpuUsage = 0 set: 62329. With nothing
        /// set: 157. Objects that are equal under Equals always hash the same.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 157;
            // unchecked lets the products wrap instead of throwing on overflow. With three fields
            // set, 157 * 397 * 397 * 397 already exceeds the int range.
            unchecked {
                if (__isset.has_stuck_detect_config)
                {
                    hashcode = (hashcode * 397) + Has_stuck_detect_config.GetHashCode();
                }
                if (__isset.collectMemoryInfo)
                {
                    hashcode = (hashcode * 397) + CollectMemoryInfo.GetHashCode();
                }
                if (__isset.gatherImageLog)
                {
                    hashcode = (hashcode * 397) + GatherImageLog.GetHashCode();
                }
                if (__isset.heavyCpuUsage)
                {
                    hashcode = (hashcode * 397) + HeavyCpuUsage.GetHashCode();
                }
                if (__isset.heavyMemusage)
                {
                    hashcode = (hashcode * 397) + HeavyMemusage.GetHashCode();
                }
                if (__isset.heavyGdiCount)
                {
                    hashcode = (hashcode * 397) + HeavyGdiCount.GetHashCode();
                }
                if (__isset.heavyHandleCount)
                {
                    hashcode = (hashcode * 397) + HeavyHandleCount.GetHashCode();
                }
            }
            return hashcode;
        }

        /// <summary>
        /// Renders the set fields as "Name: value" pairs inside DefaultMonitorConfig(...), in ID
        /// order, leaving unset fields out entirely. With only HeavyCpuUsage = 80 set, the result
        /// is DefaultMonitorConfig(HeavyCpuUsage: 80).
        /// </summary>
        public override string ToString()
        {
            var tmp716 = new StringBuilder("DefaultMonitorConfig(");
            // Counts the pairs emitted so far. The post-increment test is false only for the first
            // emitted pair, so ", " goes between pairs but never before the first.
            int tmp717 = 0;
            if (__isset.has_stuck_detect_config)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("Has_stuck_detect_config: ");
                // Appends the value straight into the builder through the ToString overload that
                // takes the StringBuilder, not the usual string-returning one.
                Has_stuck_detect_config.ToString(tmp716);
            }
            if (__isset.collectMemoryInfo)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("CollectMemoryInfo: ");
                CollectMemoryInfo.ToString(tmp716);
            }
            if (__isset.gatherImageLog)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("GatherImageLog: ");
                GatherImageLog.ToString(tmp716);
            }
            if (__isset.heavyCpuUsage)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("HeavyCpuUsage: ");
                HeavyCpuUsage.ToString(tmp716);
            }
            if (__isset.heavyMemusage)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("HeavyMemusage: ");
                HeavyMemusage.ToString(tmp716);
            }
            if (__isset.heavyGdiCount)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("HeavyGdiCount: ");
                HeavyGdiCount.ToString(tmp716);
            }
            if (__isset.heavyHandleCount)
            {
                if(0 < tmp717++) { tmp716.Append(", "); }
                tmp716.Append("HeavyHandleCount: ");
                HeavyHandleCount.ToString(tmp716);
            }
            // Closes the parenthesis. An instance with nothing set yields DefaultMonitorConfig().
            tmp716.Append(')');
            return tmp716.ToString();
        }
        /// <summary>
        /// One flag per property, all false in a new instance because a struct's bools default to
        /// false. Isset is a value type, so assigning __isset from another instance copies all
        /// seven flags at once.
        /// </summary>
        public struct Isset
        {
            public bool has_stuck_detect_config;
            public bool collectMemoryInfo;
            public bool gatherImageLog;
            public bool heavyCpuUsage;
            public bool heavyMemusage;
            public bool heavyGdiCount;
            public bool heavyHandleCount;
        }
    }
}

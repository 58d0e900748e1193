/*
 * Holds the argument record for the SetHttpProxy call and the asynchronous interface that declares
 * it along with the other monitor operations. The record keeps five optional fields, and each
 * property setter raises a matching flag in a shared Isset value. ReadAsync fills fields from a
 * Thrift protocol by field ID. WriteAsync emits only flagged fields, in ID order 1 to 5, followed
 * by a stop marker. Equals, GetHashCode and ToString consult the same flags, so a field that was
 * never assigned is ignored throughout.
 */
using System;
using System.Text;
using System.Linq;
using PInvoke;
using System.Threading.Tasks;
using System.Threading;
using Thrift.Protocol;

namespace SolneZo
{
    public partial class PerformanceMonitor
    {
        public partial class InternalStructs
        {
            public partial class SetHttpProxy_args:Thrift.Protocol.TBase, Thrift.Protocol.TUnionBase
            {
                /// <summary>
                /// One flag per field records whether a value was ever assigned, since an int left
                /// at its default of 0 cannot otherwise be told apart from a deliberately chosen 0.
                /// All flags start false.
                /// </summary>
                public struct Isset
                {
                    public bool iProxyType;

                    public bool strProxyIp;

                    public bool iProxyPort;

                    public bool strUserName;

                    public bool strPassword;
                }

                /// <summary>
                /// Public and mutable: clearing a flag here removes that field from WriteAsync,
                /// Equals, GetHashCode and ToString without touching the stored value.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing values for the properties below; reading an unset field gives 0 for the
                /// ints and null for the strings.
                /// </summary>
                private int _iProxyType;
                private string _strProxyIp;
                private int _iProxyPort;
                private string _strUserName;
                private string _strPassword;

                public int IProxyType
                {
                    get
                    {
                        return _iProxyType;
                    }
                    set
                    {
                        // Any assignment marks the field as set, including 0; the same pattern in
                        // the string setters marks even a null assignment as set.
                        __isset.iProxyType = true;
                        this._iProxyType = value;
                    }
                }

                public string StrProxyIp
                {
                    get
                    {
                        return _strProxyIp;
                    }
                    set
                    {
                        __isset.strProxyIp = true;
                        this._strProxyIp = value;
                    }
                }

                public int IProxyPort
                {
                    get
                    {
                        return _iProxyPort;
                    }
                    set
                    {
                        __isset.iProxyPort = true;
                        this._iProxyPort = value;
                    }
                }

                public string StrUserName
                {
                    get
                    {
                        return _strUserName;
                    }
                    set
                    {
                        __isset.strUserName = true;
                        this._strUserName = value;
                    }
                }

                public string StrPassword
                {
                    get
                    {
                        return _strPassword;
                    }
                    set
                    {
                        __isset.strPassword = true;
                        this._strPassword = value;
                    }
                }

                /// <summary>
                /// All flags stay false, so writing a fresh instance produces an empty struct
                /// containing only the stop marker.
                /// </summary>
                public SetHttpProxy_args()
                {
                }

                /// <summary>
                /// Reads fields until the Stop marker, routing each one by its ID. A value is
                /// accepted only when its wire type matches the expected type; otherwise it is
                /// skipped. Unknown IDs are also skipped, so input carrying extra fields still
                /// parses. Fields absent from the input keep their earlier values and flags,
                /// because nothing is reset before the loop.
                /// </summary>
                public async Task ReadAsync(Thrift.Protocol.TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Raises the protocol's nesting counter, which the protocol checks against its
                    // depth limit. The finally block lowers it again, so the counter is restored
                    // even if a read throws or is cancelled.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            Thrift.Protocol.Entities.TField field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the struct, and no ReadFieldEndAsync call is made for it.
                            if (field.Type == Thrift.Protocol.Entities.TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // If field 1 arrives with a mismatched type, for example as a
                                    // String, its bytes are skipped and IProxyType stays unset.
                                    if (field.Type == Thrift.Protocol.Entities.TType.I32)
                                    {
                                        int tmp10 = await iprot.ReadI32Async(cancellationToken);
                                        // Assigning through the property rather than the backing
                                        // field is what raises the isset flag.
                                        IProxyType = tmp10;
                                    }
                                    else
                                    {
                                        await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == Thrift.Protocol.Entities.TType.String)
                                    {
                                        string tmp11 = await iprot.ReadStringAsync(cancellationToken);
                                        StrProxyIp = tmp11;
                                    }
                                    else
                                    {
                                        await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == Thrift.Protocol.Entities.TType.I32)
                                    {
                                        int tmp12 = await iprot.ReadI32Async(cancellationToken);
                                        IProxyPort = tmp12;
                                    }
                                    else
                                    {
                                        await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 4:
                                    if (field.Type == Thrift.Protocol.Entities.TType.String)
                                    {
                                        string tmp13 = await iprot.ReadStringAsync(cancellationToken);
                                        StrUserName = tmp13;
                                    }
                                    else
                                    {
                                        await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 5:
                                    if (field.Type == Thrift.Protocol.Entities.TType.String)
                                    {
                                        string tmp14 = await iprot.ReadStringAsync(cancellationToken);
                                        StrPassword = tmp14;
                                    }
                                    else
                                    {
                                        await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                default:
                                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Runs for every non-stop field, whether its value was stored or
                            // skipped.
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
                /// Writes the struct header, then each included field in ID order, then the stop
                /// marker and struct end. A single TField instance is reused, with its name, type
                /// and ID overwritten before each field.
                /// </summary>
                public async Task WriteAsync(Thrift.Protocol.TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var struc = new Thrift.Protocol.Entities.TStruct("SetHttpProxy_args");
                        await oprot.WriteStructBeginAsync(struc, cancellationToken);
                        var field = new Thrift.Protocol.Entities.TField();
                        // Int fields depend only on their flag: IProxyPort assigned 0 is written
                        // as 0, while a port that was never assigned is omitted entirely.
                        if (__isset.iProxyType)
                        {
                            field.Name = "iProxyType";
                            field.Type = Thrift.Protocol.Entities.TType.I32;
                            field.ID = 1;
                            await oprot.WriteFieldBeginAsync(field, cancellationToken);
                            await oprot.WriteI32Async(IProxyType, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // String fields also need a non-null value, so a string set to null is not
                        // written. A reader of that output sees the flag as false, and per Equals
                        // it differs from the sender's instance.
                        if (StrProxyIp != null && __isset.strProxyIp)
                        {
                            field.Name = "strProxyIp";
                            field.Type = Thrift.Protocol.Entities.TType.String;
                            field.ID = 2;
                            await oprot.WriteFieldBeginAsync(field, cancellationToken);
                            await oprot.WriteStringAsync(StrProxyIp, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if (__isset.iProxyPort)
                        {
                            field.Name = "iProxyPort";
                            field.Type = Thrift.Protocol.Entities.TType.I32;
                            field.ID = 3;
                            await oprot.WriteFieldBeginAsync(field, cancellationToken);
                            await oprot.WriteI32Async(IProxyPort, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if (StrUserName != null && __isset.strUserName)
                        {
                            field.Name = "strUserName";
                            field.Type = Thrift.Protocol.Entities.TType.String;
                            field.ID = 4;
                            await oprot.WriteFieldBeginAsync(field, cancellationToken);
                            await oprot.WriteStringAsync(StrUserName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if (StrPassword != null && __isset.strPassword)
                        {
                            field.Name = "strPassword";
                            field.Type = Thrift.Protocol.Entities.TType.String;
                            field.ID = 5;
                            await oprot.WriteFieldBeginAsync(field, cancellationToken);
                            await oprot.WriteStringAsync(StrPassword, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // The stop marker is what ends the reader's field loop, so it must come
                        // after the last field and before the struct end.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Two instances are equal when, for every field, both flags match and, when set,
                /// both values match. Values behind unset flags are ignored: instances differing
                /// only in an unassigned _iProxyType compare equal.
                /// </summary>
                public override bool Equals(object that)
                {
                    // The as cast yields null for a null argument or one of another type, and
                    // either case returns false.
                    var other = that as SetHttpProxy_args;
                    if (other == null) return false;
                    if (ReferenceEquals(this, other)) return true;
                    // System.Object.Equals tolerates null on either side, so two strings both set
                    // to null compare equal.
                    return ((__isset.iProxyType == other.__isset.iProxyType) && ((!__isset.iProxyType) || (System.Object.Equals(IProxyType, other.IProxyType))))
                        && ((__isset.strProxyIp == other.__isset.strProxyIp) && ((!__isset.strProxyIp) || (System.Object.Equals(StrProxyIp, other.StrProxyIp))))
                        && ((__isset.iProxyPort == other.__isset.iProxyPort) && ((!__isset.iProxyPort) || (System.Object.Equals(IProxyPort, other.IProxyPort))))
                        && ((__isset.strUserName == other.__isset.strUserName) && ((!__isset.strUserName) || (System.Object.Equals(StrUserName, other.StrUserName))))
                        && ((__isset.strPassword == other.__isset.strPassword) && ((!__isset.strPassword) || (System.Object.Equals(StrPassword, other.StrPassword))));
                }

                /// <summary>
                /// Starts at 157 and, for each included field in ID order, multiplies by 397 and
                /// adds that field's hash. The unchecked block lets overflow wrap instead of
                /// throwing. Example: with only IProxyType set to 2, the result is 157*397 + 2 =
                /// 62331.
                /// </summary>
                public override int GetHashCode() {
                    int hashcode = 157;
                    unchecked {
                        // Fields are included under the same conditions WriteAsync uses, so unset
                        // fields, which Equals ignores, add nothing.
                        if(__isset.iProxyType)
                        {
                            hashcode = (hashcode * 397) + IProxyType.GetHashCode();
                        }
                        if(StrProxyIp != null && __isset.strProxyIp)
                        {
                            hashcode = (hashcode * 397) + StrProxyIp.GetHashCode();
                        }
                        if(__isset.iProxyPort)
                        {
                            hashcode = (hashcode * 397) + IProxyPort.GetHashCode();
                        }
                        if(StrUserName != null && __isset.strUserName)
                        {
                            hashcode = (hashcode * 397) + StrUserName.GetHashCode();
                        }
                        if(StrPassword != null && __isset.strPassword)
                        {
                            hashcode = (hashcode * 397) + StrPassword.GetHashCode();
                        }
                    }
                    return hashcode;
                }

                /// <summary>
                /// Lists the included fields in ID order. tmp15 counts the fields appended so far,
                /// so a separator goes only before the second and later entries. Example: with only
                /// StrProxyIp and IProxyPort 8080 set, the output is SetHttpProxy_args(StrProxyIp:
                /// …, IProxyPort: 8080).
                /// </summary>
                public override string ToString() {
                    var __sb = new StringBuilder("SetHttpProxy_args(");
                    int tmp15 = 0;
                    if(__isset.iProxyType)
                    {
                        // The post-increment compares the old count, so the first included field
                        // gets no leading ", ".
                        if(0 < tmp15++) { __sb.Append(", "); }
                        __sb.Append("IProxyType: ");
                        // This overload takes the builder and writes the value into it.
                        IProxyType.ToString(__sb);
                    }
                    if(StrProxyIp != null && __isset.strProxyIp)
                    {
                        if(0 < tmp15++) { __sb.Append(", "); }
                        __sb.Append("StrProxyIp: ");
                        StrProxyIp.ToString(__sb);
                    }
                    if(__isset.iProxyPort)
                    {
                        if(0 < tmp15++) { __sb.Append(", "); }
                        __sb.Append("IProxyPort: ");
                        IProxyPort.ToString(__sb);
                    }
                    if(StrUserName != null && __isset.strUserName)
                    {
                        if(0 < tmp15++) { __sb.Append(", "); }
                        __sb.Append("StrUserName: ");
                        StrUserName.ToString(__sb);
                    }
                    if(StrPassword != null && __isset.strPassword)
                    {
                        if(0 < tmp15++) { __sb.Append(", "); }
                        __sb.Append("StrPassword: ");
                        StrPassword.ToString(__sb);
                    }
                    // Closing parenthesis is appended even when no field was included, giving
                    // SetHttpProxy_args().
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }


        }

        /// <summary>
        /// Declares the monitor operations as Task-returning methods, each with an optional
        /// cancellation token that defaults to none. Each of the seven Pro variants repeats its
        /// base operation's parameters and adds a trailing productName.
        /// </summary>
        public interface IAsync
        {
            Task StartMonitor(MonitoredProcessInfo processInfo, CancellationToken cancellationToken = default(CancellationToken));
            Task StopMonitor(CancellationToken cancellationToken = default(CancellationToken));
            Task ShowMonitor(bool show, CancellationToken cancellationToken = default(CancellationToken));
            Task NotifyEvent(string eventName, int timeStamp, CancellationToken cancellationToken = default(CancellationToken));
            Task PostLog(string logRecord, int timeStamp, CancellationToken cancellationToken = default(CancellationToken));
            Task PostAction(string actionRecord, int timeStamp, CancellationToken cancellationToken = default(CancellationToken));
            Task AddAttachMent(string filePath, bool forceUpload, CancellationToken cancellationToken = default(CancellationToken));
            Task AddAdditionalData(string keyName, string value, CancellationToken cancellationToken = default(CancellationToken));
            Task UpdateStatus(string statusKey, string value, string context, CancellationToken cancellationToken = default(CancellationToken));
            Task StopMonitorPro(string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task NotifyEventPro(string eventName, int timeStamp, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task PostLogPro(string logRecord, int timeStamp, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task PostActionPro(string actionRecord, int timeStamp, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task AddAttachMentPro(string filePath, bool forceUpload, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task AddAdditionalDataPro(string keyName, string value, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task UpdateStatusPro(string statusKey, string value, string context, string productName, CancellationToken cancellationToken = default(CancellationToken));
            Task APMStartMonitor(APMMonitoredProcessInfo processInfo, CancellationToken cancellationToken = default(CancellationToken));
            Task ApmInit(string userInfo, CancellationToken cancellationToken = default(CancellationToken));
            Task ApmPostLog(string appId, string modulename, string logType, string bussiness, string subname, string errCode, string data, string extData, CancellationToken cancellationToken = default(CancellationToken));
            Task ApmPostTcpRequestCount(string appId, string modulename, string data, CancellationToken cancellationToken = default(CancellationToken));
            /// <summary>
            /// Parameters correspond one-to-one, in order, to fields 1 to 5 of SetHttpProxy_args.
            /// </summary>
            Task SetHttpProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword, CancellationToken cancellationToken = default(CancellationToken));
        }
    }
}

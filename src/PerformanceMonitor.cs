using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Protocol;
using Thrift.Protocol.Entities;
using Thrift.Protocol.Utilities;

namespace SolneZo
{
    public partial class PerformanceMonitor
    {
        #region Nested type: InternalStructs

        public partial class InternalStructs
        {
            #region Nested type: PostActionPro_args

            public partial class PostActionPro_args : TBase, TUnionBase
            {
                public struct Isset
                {
                    public bool actionRecord;
                    public bool timeStamp;
                    public bool productName;
                }

                public override bool Equals(object that)
                {
                    if (that is not PostActionPro_args other)
                    {
                        return false;
                    }
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.actionRecord == other.__isset.actionRecord) && ((!__isset.actionRecord) || (global::System.Object.Equals(ActionRecord, other.ActionRecord))))
                        && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (global::System.Object.Equals(TimeStamp, other.TimeStamp))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((ActionRecord != null) && __isset.actionRecord)
                        {
                            hashcode = (hashcode * 397) + ActionRecord.GetHashCode();
                        }
                        if (__isset.timeStamp)
                        {
                            hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                public override string ToString()
                {
                    var __sb = new StringBuilder("PostActionPro_args(");
                    int tmp140 = 0;
                    if ((ActionRecord != null) && __isset.actionRecord)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("ActionRecord: ");
                        ActionRecord.ToString(__sb);
                    }
                    if (__isset.timeStamp)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("TimeStamp: ");
                        TimeStamp.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: AddAttachMentPro_args

            public class AddAttachMentPro_args : TBase, TUnionBase
            {
                public struct Isset
                {
                    public bool filePath;
                    public bool forceUpload;
                    public bool productName;
                }

                public Isset __isset;

                private string _filePath;

                public string FilePath
                {
                    get
                    {
                        return _filePath;
                    }
                    set
                    {
                        __isset.filePath = true;
                        this._filePath = value;
                    }
                }

                private bool _forceUpload;

                public bool ForceUpload
                {
                    get
                    {
                        return _forceUpload;
                    }
                    set
                    {
                        __isset.forceUpload = true;
                        this._forceUpload = value;
                    }
                }

                private string _productName;

                public string ProductName
                {
                    get
                    {
                        return _productName;
                    }
                    set
                    {
                        __isset.productName = true;
                        this._productName = value;
                    }
                }

                public AddAttachMentPro_args()
                {
                }

                public AddAttachMentPro_args DeepCopy()
                {
                    var tmp141 = new AddAttachMentPro_args();
                    if ((FilePath != null) && __isset.filePath)
                    {
                        tmp141.FilePath = this.FilePath;
                    }
                    tmp141.__isset.filePath = this.__isset.filePath;
                    if (__isset.forceUpload)
                    {
                        tmp141.ForceUpload = this.ForceUpload;
                    }
                    tmp141.__isset.forceUpload = this.__isset.forceUpload;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp141.ProductName = this.ProductName;
                    }
                    tmp141.__isset.productName = this.__isset.productName;
                    return tmp141;
                }

                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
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
                                    if (field.Type == TType.String)
                                    {
                                        string tmp142 = await iprot.ReadStringAsync(cancellationToken);
                                        FilePath = tmp142;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.Bool)
                                    {
                                        bool tmp143 = await iprot.ReadBoolAsync(cancellationToken);
                                        ForceUpload = tmp143;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp144 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp144;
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

                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp145 = new TStruct("AddAttachMentPro_args");
                        await oprot.WriteStructBeginAsync(tmp145, cancellationToken);
                        var tmp146 = new TField();
                        if ((FilePath != null) && __isset.filePath)
                        {
                            tmp146.Name = "filePath";
                            tmp146.Type = TType.String;
                            tmp146.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteStringAsync(FilePath, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if (__isset.forceUpload)
                        {
                            tmp146.Name = "forceUpload";
                            tmp146.Type = TType.Bool;
                            tmp146.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteBoolAsync(ForceUpload, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp146.Name = "productName";
                            tmp146.Type = TType.String;
                            tmp146.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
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
                    if (that is not AddAttachMentPro_args other)
                    {
                        return false;
                    }
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.filePath == other.__isset.filePath) && ((!__isset.filePath) || (global::System.Object.Equals(FilePath, other.FilePath))))
                        && ((__isset.forceUpload == other.__isset.forceUpload) && ((!__isset.forceUpload) || (global::System.Object.Equals(ForceUpload, other.ForceUpload))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((FilePath != null) && __isset.filePath)
                        {
                            hashcode = (hashcode * 397) + FilePath.GetHashCode();
                        }
                        if (__isset.forceUpload)
                        {
                            hashcode = (hashcode * 397) + ForceUpload.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                public override string ToString()
                {
                    var __sb = new StringBuilder("AddAttachMentPro_args(");
                    int tmp147 = 0;
                    if ((FilePath != null) && __isset.filePath)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("FilePath: ");
                        FilePath.ToString(__sb);
                    }
                    if (__isset.forceUpload)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("ForceUpload: ");
                        ForceUpload.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: AddAdditionalDataPro_args

            public class AddAdditionalDataPro_args : TBase, TUnionBase
            {
                public struct Isset
                {
                    public bool keyName;
                    public bool value;
                    public bool productName;
                }

                public Isset __isset;

                private string _keyName;

                public string KeyName
                {
                    get
                    {
                        return _keyName;
                    }
                    set
                    {
                        __isset.keyName = true;
                        this._keyName = value;
                    }
                }

                private string _value;

                public string Value
                {
                    get
                    {
                        return _value;
                    }
                    set
                    {
                        __isset.value = true;
                        this._value = value;
                    }
                }

                private string _productName;

                public string ProductName
                {
                    get
                    {
                        return _productName;
                    }
                    set
                    {
                        __isset.productName = true;
                        this._productName = value;
                    }
                }

                public AddAdditionalDataPro_args()
                {
                }

                public AddAdditionalDataPro_args DeepCopy()
                {
                    var tmp148 = new AddAdditionalDataPro_args();
                    if ((KeyName != null) && __isset.keyName)
                    {
                        tmp148.KeyName = this.KeyName;
                    }
                    tmp148.__isset.keyName = this.__isset.keyName;
                    if ((Value != null) && __isset.value)
                    {
                        tmp148.Value = this.Value;
                    }
                    tmp148.__isset.value = this.__isset.value;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp148.ProductName = this.ProductName;
                    }
                    tmp148.__isset.productName = this.__isset.productName;
                    return tmp148;
                }

                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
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
                                    if (field.Type == TType.String)
                                    {
                                        string tmp149 = await iprot.ReadStringAsync(cancellationToken);
                                        KeyName = tmp149;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp150 = await iprot.ReadStringAsync(cancellationToken);
                                        Value = tmp150;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp151 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp151;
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

                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp152 = new TStruct("AddAdditionalDataPro_args");
                        await oprot.WriteStructBeginAsync(tmp152, cancellationToken);
                        var tmp153 = new TField();
                        if ((KeyName != null) && __isset.keyName)
                        {
                            tmp153.Name = "keyName";
                            tmp153.Type = TType.String;
                            tmp153.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(KeyName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Value != null) && __isset.value)
                        {
                            tmp153.Name = "value";
                            tmp153.Type = TType.String;
                            tmp153.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(Value, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp153.Name = "productName";
                            tmp153.Type = TType.String;
                            tmp153.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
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
                    if (that is not AddAdditionalDataPro_args other)
                    {
                        return false;
                    }
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.keyName == other.__isset.keyName) && ((!__isset.keyName) || (global::System.Object.Equals(KeyName, other.KeyName))))
                        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (global::System.Object.Equals(Value, other.Value))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((KeyName != null) && __isset.keyName)
                        {
                            hashcode = (hashcode * 397) + KeyName.GetHashCode();
                        }
                        if ((Value != null) && __isset.value)
                        {
                            hashcode = (hashcode * 397) + Value.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                public override string ToString()
                {
                    var __sb = new StringBuilder("AddAdditionalDataPro_args(");
                    int tmp154 = 0;
                    if ((KeyName != null) && __isset.keyName)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("KeyName: ");
                        KeyName.ToString(__sb);
                    }
                    if ((Value != null) && __isset.value)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("Value: ");
                        Value.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: UpdateStatusPro_args

            public class UpdateStatusPro_args : TBase, TUnionBase
            {
                public struct Isset
                {
                    public bool statusKey;
                    public bool value;
                    public bool context;
                    public bool productName;
                }

                public Isset __isset;

                private string _statusKey;

                public string StatusKey
                {
                    get
                    {
                        return _statusKey;
                    }
                    set
                    {
                        __isset.statusKey = true;
                        this._statusKey = value;
                    }
                }

                private string _value;

                public string Value
                {
                    get
                    {
                        return _value;
                    }
                    set
                    {
                        __isset.value = true;
                        this._value = value;
                    }
                }

                private string _context;

                public string Context
                {
                    get
                    {
                        return _context;
                    }
                    set
                    {
                        __isset.context = true;
                        this._context = value;
                    }
                }

                private string _productName;

                public string ProductName
                {
                    get
                    {
                        return _productName;
                    }
                    set
                    {
                        __isset.productName = true;
                        this._productName = value;
                    }
                }

                public UpdateStatusPro_args()
                {
                }

                public UpdateStatusPro_args DeepCopy()
                {
                    var tmp155 = new UpdateStatusPro_args();
                    if ((StatusKey != null) && __isset.statusKey)
                    {
                        tmp155.StatusKey = this.StatusKey;
                    }
                    tmp155.__isset.statusKey = this.__isset.statusKey;
                    if ((Value != null) && __isset.value)
                    {
                        tmp155.Value = this.Value;
                    }
                    tmp155.__isset.value = this.__isset.value;
                    if ((Context != null) && __isset.context)
                    {
                        tmp155.Context = this.Context;
                    }
                    tmp155.__isset.context = this.__isset.context;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp155.ProductName = this.ProductName;
                    }
                    tmp155.__isset.productName = this.__isset.productName;
                    return tmp155;
                }

                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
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
                                    if (field.Type == TType.String)
                                    {
                                        string tmp156 = await iprot.ReadStringAsync(cancellationToken);
                                        StatusKey = tmp156;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp157 = await iprot.ReadStringAsync(cancellationToken);
                                        Value = tmp157;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp158 = await iprot.ReadStringAsync(cancellationToken);
                                        Context = tmp158;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 4:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp159 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp159;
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

                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp160 = new TStruct("UpdateStatusPro_args");
                        await oprot.WriteStructBeginAsync(tmp160, cancellationToken);
                        var tmp161 = new TField();
                        if ((StatusKey != null) && __isset.statusKey)
                        {
                            tmp161.Name = "statusKey";
                            tmp161.Type = TType.String;
                            tmp161.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(StatusKey, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Value != null) && __isset.value)
                        {
                            tmp161.Name = "value";
                            tmp161.Type = TType.String;
                            tmp161.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(Value, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Context != null) && __isset.context)
                        {
                            tmp161.Name = "context";
                            tmp161.Type = TType.String;
                            tmp161.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(Context, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp161.Name = "productName";
                            tmp161.Type = TType.String;
                            tmp161.ID = 4;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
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
                    if (that is not UpdateStatusPro_args other)
                    {
                        return false;
                    }
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.statusKey == other.__isset.statusKey) && ((!__isset.statusKey) || (global::System.Object.Equals(StatusKey, other.StatusKey))))
                        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (global::System.Object.Equals(Value, other.Value))))
                        && ((__isset.context == other.__isset.context) && ((!__isset.context) || (global::System.Object.Equals(Context, other.Context))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((StatusKey != null) && __isset.statusKey)
                        {
                            hashcode = (hashcode * 397) + StatusKey.GetHashCode();
                        }
                        if ((Value != null) && __isset.value)
                        {
                            hashcode = (hashcode * 397) + Value.GetHashCode();
                        }
                        if ((Context != null) && __isset.context)
                        {
                            hashcode = (hashcode * 397) + Context.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                public override string ToString()
                {
                    var __sb = new StringBuilder("UpdateStatusPro_args(");
                    int tmp162 = 0;
                    if ((StatusKey != null) && __isset.statusKey)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("StatusKey: ");
                        StatusKey.ToString(__sb);
                    }
                    if ((Value != null) && __isset.value)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("Value: ");
                        Value.ToString(__sb);
                    }
                    if ((Context != null) && __isset.context)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("Context: ");
                        Context.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: APMStartMonitor_args

            public class APMStartMonitor_args : TBase, TUnionBase
            {
                public struct Isset
                {
                    public bool processInfo;
                }

                public Isset __isset;

                private APMMonitoredProcessInfo _processInfo;

                public APMMonitoredProcessInfo ProcessInfo
                {
                    get
                    {
                        return _processInfo;
                    }
                    set
                    {
                        __isset.processInfo = true;
                        this._processInfo = value;
                    }
                }

                public APMStartMonitor_args()
                {
                }

                public APMStartMonitor_args DeepCopy()
                {
                    var tmp163 = new APMStartMonitor_args();
                    if ((ProcessInfo != null) && __isset.processInfo)
                    {
                        tmp163.ProcessInfo = (APMMonitoredProcessInfo)this.ProcessInfo.DeepCopy();
                    }
                    tmp163.__isset.processInfo = this.__isset.processInfo;
                    return tmp163;
                }

                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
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
                                    if (field.Type == TType.Struct)
                                    {
                                        ProcessInfo = new APMMonitoredProcessInfo();
                                        await ProcessInfo.ReadAsync(iprot, cancellationToken);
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

                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp164 = new TStruct("APMStartMonitor_args");
                        await oprot.WriteStructBeginAsync(tmp164, cancellationToken);
                        var tmp165 = new TField();
                        if ((ProcessInfo != null) && __isset.processInfo)
                        {
                            tmp165.Name = "processInfo";
                            tmp165.Type = TType.Struct;
                            tmp165.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp165, cancellationToken);
                            await ProcessInfo.WriteAsync(oprot, cancellationToken);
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
                    if (that is not APMStartMonitor_args other)
                    {
                        return false;
                    }
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.processInfo == other.__isset.processInfo) && ((!__isset.processInfo) || (global::System.Object.Equals(ProcessInfo, other.ProcessInfo))));
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((ProcessInfo != null) && __isset.processInfo)
                        {
                            hashcode = (hashcode * 397) + ProcessInfo.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                public override string ToString()
                {
                    var __sb = new StringBuilder("APMStartMonitor_args(");
                    int tmp166 = 0;
                    if ((ProcessInfo != null) && __isset.processInfo)
                    {
                        if (0 < tmp166++) { __sb.Append(", "); }
                        __sb.Append("ProcessInfo: ");
                        ProcessInfo.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: ApmInit_args

            public partial class ApmInit_args : TBase, TUnionBase
            {
                public Isset __isset;

                private string _userInfo;

            }

            #endregion
        }

        #endregion


    }
}

/*
 * Defines four protobuf-net message contracts for expedition armory exchanges: a request with an
 * optional version, a reply with the current stage, a list of per-stage experience records and a
 * remaining time, the per-stage record type, and an item-use request with an id and a count. Each
 * class keeps its values in private fields and raises PropertyChanged from every setter. Each one
 * also keeps unknown wire fields in an extension object, so those fields survive a decode and
 * re-encode. The reply owns its stage list, so callers fill it in place rather than assigning a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
  /// <summary>
  /// One stage entry inside the reply's list. All four fields are required, so each is written even
  /// when it holds zero.
  /// </summary>
  [ProtoContract(Name = @"ExpeditionArmoryStage")]
  [Serializable]
  public class ExpeditionArmoryStage : IExtensible, INotifyPropertyChanged
  {
    private int _stage;
    private int _needExp;
    private int _curExp;
    private int _personalStageExp;
    private IExtension extensionObject;

    public ExpeditionArmoryStage()
    {
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint: small non-negative numbers take one or two
    /// bytes, while any negative number takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"stage", DataFormat = DataFormat.TwosComplement)]
    public int stage
    {
      get { return _stage; }
      // The setter notifies on every assignment, including one that stores the same value again.
      set { _stage = value; this.OnPropertyChanged("stage"); }
    }
    [ProtoMember(2, IsRequired = true, Name = @"needExp", DataFormat = DataFormat.TwosComplement)]
    public int needExp
    {
      get { return _needExp; }
      set { _needExp = value; this.OnPropertyChanged("needExp"); }
    }
    [ProtoMember(3, IsRequired = true, Name = @"curExp", DataFormat = DataFormat.TwosComplement)]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; this.OnPropertyChanged("curExp"); }
    }
    [ProtoMember(4, IsRequired = true, Name = @"personalStageExp", DataFormat = DataFormat.TwosComplement)]
    public int personalStageExp
    {
      get { return _personalStageExp; }
      set { _personalStageExp = value; this.OnPropertyChanged("personalStageExp"); }
    }

    /// <summary>
    /// Hands protobuf-net the holder for fields this contract does not define. It is created only
    /// when createIfMissing is true, so unknown data is kept only once the serializer asks for
    /// room.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Checks for subscribers first, so a message with no listeners can still be set without error.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
  [ProtoContract(Name = @"HPExpeditionArmoryInfo")]
  [Serializable]
  public class HPExpeditionArmoryInfo : IExtensible, INotifyPropertyChanged
  {
    /// <summary>
    /// Null means the version was never set or has been reset, and that is what decides whether
    /// field 1 is written.
    /// </summary>
    private int? _version;
    private IExtension extensionObject;

    public HPExpeditionArmoryInfo()
    {
    }

    [ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = DataFormat.TwosComplement)]
    public int version
    {
      // An unset version reads as 1, not 0, so code reading an empty request sees 1 while nothing
      // is sent on the wire.
      get { return _version != null ? _version.GetValueOrDefault() : 1; }
      set { _version = value; this.OnPropertyChanged("version"); }
    }
    [XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      // Acts only when the flag actually changes. Turning it on for an unset field stores the
      // current getter value, which is 1 on a fresh object, and turning it off clears the field.
      // This path raises no PropertyChanged.
      set { if (value == (_version == null)) _version = value ? this.version : null; }
    }
    /// <summary>
    /// protobuf-net finds the ShouldSerialize and Reset methods by name, so they must keep the
    /// exact property name to control whether version is emitted.
    /// </summary>
    private bool ShouldSerializeversion() => versionSpecified;
    private void Resetversion() => versionSpecified = false;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
  [ProtoContract(Name = @"HPExpeditionArmoryInfoRet")]
  [Serializable]
  public class HPExpeditionArmoryInfoRet : IExtensible, INotifyPropertyChanged
  {
    private int _curStage;
    private int _leftTime;
    private IExtension extensionObject;
    /// <summary>
    /// Readonly and created up front. The property has no setter, so the deserializer adds decoded
    /// stages to this same list, and an absent field leaves it empty rather than null.
    /// </summary>
    private readonly List<ExpeditionArmoryStage> _expeditionArmoryStage = new List<ExpeditionArmoryStage>();

    public HPExpeditionArmoryInfoRet()
    {
    }

    [ProtoMember(1, IsRequired = true, Name = @"curStage", DataFormat = DataFormat.TwosComplement)]
    public int curStage
    {
      get { return _curStage; }
      set { _curStage = value; this.OnPropertyChanged("curStage"); }
    }
    /// <summary>
    /// Repeated message field; each stage is written as its own length-delimited entry, in list
    /// order.
    /// </summary>
    [ProtoMember(2, Name = @"expeditionArmoryStage", DataFormat = DataFormat.Default)]
    public List<ExpeditionArmoryStage> expeditionArmoryStage
    {
      get { return _expeditionArmoryStage; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
    public int leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; this.OnPropertyChanged("leftTime"); }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
  [ProtoContract(Name = @"HPExpeditionArmoryItemUse")]
  [Serializable]
  public class HPExpeditionArmoryItemUse : IExtensible, INotifyPropertyChanged
  {
    private int _id;
    private int _count;
    private IExtension extensionObject;

    public HPExpeditionArmoryItemUse()
    {
    }

    /// <summary>
    /// Both id and count are required, so a zero count is still sent rather than dropped.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; this.OnPropertyChanged("id"); }
    }
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; this.OnPropertyChanged("count"); }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}

/*
 * A protobuf-net message with one required awardStatus integer. Its setter raises change
 * notification, and an extension slot holds fields the contract does not define.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPVipWelfareRewardRet")]
	[Serializable]
	public class HPVipWelfareRewardRet : IExtensible, INotifyPropertyChanged
	{
		private int _awardStatus;
		private IExtension extensionObject;

		public HPVipWelfareRewardRet()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;

		[ProtoMember(1, IsRequired = true, Name = @"awardStatus", DataFormat = DataFormat.TwosComplement)]
		public int awardStatus
		{
			get { return _awardStatus; }
			// The value is stored before notifying, so handlers that read awardStatus see the new
			// status.
			set { _awardStatus = value; this.OnPropertyChanged("awardStatus"); }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

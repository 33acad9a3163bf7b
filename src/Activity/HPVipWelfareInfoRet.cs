/*
 * Protobuf-net reply carrying one required awardStatus integer. PropertyChanged is raised on each
 * set, and an extension object keeps unknown fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPVipWelfareInfoRet")]
	[Serializable]
	public class HPVipWelfareInfoRet : IExtensible, INotifyPropertyChanged
	{
		private int _awardStatus;
		private IExtension extensionObject;

		public HPVipWelfareInfoRet()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;


		/// <summary>
		/// Required, so a status of 0 is still encoded rather than treated as absent. Negative
		/// values take ten bytes under TwosComplement.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"awardStatus", DataFormat = DataFormat.TwosComplement)]
		public int awardStatus
		{
			get { return _awardStatus; }
			set { _awardStatus = value; this.OnPropertyChanged("awardStatus"); }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

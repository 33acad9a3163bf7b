/*
 * Protobuf-net reply with two required integers, gotAwardCfgId and surplusTime, both written even
 * when zero. The setters notify listeners, and unrecognised fields are carried along in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPSingleRechargeAwardsRet")]
	public class HPSingleRechargeAwardsRet : IExtensible, INotifyPropertyChanged
	{
		private int _gotAwardCfgId;

		private int _surplusTime;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPSingleRechargeAwardsRet()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Field numbers 1 and 2 are what identify these values on the wire. Renaming a property
		/// does not affect encoding, but changing its number breaks compatibility with the other
		/// side.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "gotAwardCfgId", DataFormat = DataFormat.TwosComplement)]
		public int gotAwardCfgId
		{
			get
			{
				return _gotAwardCfgId;
			}
			set
			{
				_gotAwardCfgId = value;
				this.OnPropertyChanged("gotAwardCfgId");
			}
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "surplusTime", DataFormat = DataFormat.TwosComplement)]
		public int surplusTime
		{
			get
			{
				return _surplusTime;
			}
			set
			{
				_surplusTime = value;
				// Raised after every assignment, with no comparison to the old value.
				this.OnPropertyChanged("surplusTime");
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

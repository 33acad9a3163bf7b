/*
 * Protobuf-net reply with five required integers, one optional isNeedYestReward value and a
 * repeated list of product ids. The optional field uses a nullable backing field and reads 0 when
 * absent. isNeedYestRewardSpecified reports whether it is present, and protobuf-net uses the
 * ShouldSerialize and Reset methods to decide whether to write it. The product list is created
 * with the object and exposed read-only, so deserialization appends into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Activity
{
	[ProtoContract(Name = @"HPWeekCardInfoRet")]
	[Serializable]
	public class HPWeekCardInfoRet : IExtensible, INotifyPropertyChanged
	{
		private int _activeWeekCardId;
		private int _levelUpProductId;
		private int _leftDays;
		/// <summary>
		/// The only nullable field here; null keeps field 4 off the wire, while every other scalar
		/// is always written.
		/// </summary>
		private int? _isNeedYestReward;
		private int _isTodayReward;
		private int _leftSenconds;
		private IExtension extensionObject;
		/// <summary>
		/// Never null. It is not cleared on decode, so merging a second message into the same
		/// instance appends its ids after the existing ones.
		/// </summary>
		private readonly List<int> _productId = new List<int>();

		public HPWeekCardInfoRet()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public event PropertyChangedEventHandler PropertyChanged;


		[ProtoMember(1, IsRequired = true, Name = @"activeWeekCardId", DataFormat = DataFormat.TwosComplement)]
		public int activeWeekCardId
		{
			get { return _activeWeekCardId; }
			set { _activeWeekCardId = value; this.OnPropertyChanged("activeWeekCardId"); }
		}

		[ProtoMember(2, IsRequired = true, Name = @"levelUpProductId", DataFormat = DataFormat.TwosComplement)]
		public int levelUpProductId
		{
			get { return _levelUpProductId; }
			set { _levelUpProductId = value; this.OnPropertyChanged("levelUpProductId"); }
		}

		[ProtoMember(3, IsRequired = true, Name = @"leftDays", DataFormat = DataFormat.TwosComplement)]
		public int leftDays
		{
			get { return _leftDays; }
			set { _leftDays = value; this.OnPropertyChanged("leftDays"); }
		}

		[ProtoMember(4, IsRequired = false, Name = @"isNeedYestReward", DataFormat = DataFormat.TwosComplement)]
		public int isNeedYestReward
		{
			get { return _isNeedYestReward.HasValue ? _isNeedYestReward.GetValueOrDefault() : default(int); }
			set { _isNeedYestReward = value; this.OnPropertyChanged("isNeedYestReward"); }
		}

		[global::System.ComponentModel.Browsable(false), XmlIgnore]
		public bool isNeedYestRewardSpecified
		{
			get { return _isNeedYestReward != null; }
			// Enabling on an unset field stores 0 and disabling on a set one clears it. Any other
			// call leaves the field untouched and raises no event.
			set { if (value == (_isNeedYestReward == null)) _isNeedYestReward = value ? this.isNeedYestReward : null; }
		}

		private bool ShouldSerializeisNeedYestReward()
			=> isNeedYestRewardSpecified;

		private void ResetisNeedYestReward()
			=> isNeedYestRewardSpecified = false;

		[ProtoMember(5, IsRequired = true, Name = @"isTodayReward", DataFormat = DataFormat.TwosComplement)]
		public int isTodayReward
		{
			get { return _isTodayReward; }
			set { _isTodayReward = value; this.OnPropertyChanged("isTodayReward"); }
		}

		[ProtoMember(6, IsRequired = true, Name = @"leftSenconds", DataFormat = DataFormat.TwosComplement)]
		public int leftSenconds
		{
			get { return _leftSenconds; }
			set { _leftSenconds = value; this.OnPropertyChanged("leftSenconds"); }
		}

		/// <summary>
		/// Not marked IsPacked, so protobuf-net writes each id with its own field-7 key.
		/// </summary>
		[ProtoMember(7, Name = @"productId", DataFormat = DataFormat.TwosComplement)]
		public List<int> productId
		{
			get { return _productId; }
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

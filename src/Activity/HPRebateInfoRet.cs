/*
 * Describes a protobuf-net reply with three required integers and two optional ones, leftDays and
 * receiveAward. The optional pair use nullable backing fields, and their getters report 0 when
 * unset. The Specified flags tell whether a value was received or assigned. protobuf-net calls the
 * ShouldSerialize and Reset methods by name to decide whether to write each optional field, and
 * assigning either property, even with 0, marks it as present.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPRebateInfoRet")]
	public class HPRebateInfoRet : IExtensible, INotifyPropertyChanged
	{
		private int _surplusTime;

		private int _accRechargeDiamond;

		private int _canReceiveDiamond;

		/// <summary>
		/// Null means field 4 was absent. The getter still yields 0, so use leftDaysSpecified to
		/// tell an absent value from an explicit zero.
		/// </summary>
		private int? _leftDays;

		private int? _receiveAward;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPRebateInfoRet()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required, so surplusTime is always encoded, including a value of 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "surplusTime", DataFormat = DataFormat.TwosComplement)]
		public int surplusTime
		{
			get
			{
				return _surplusTime;
			}
			set
			{
				_surplusTime = value;
				this.OnPropertyChanged("surplusTime");
			}
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "accRechargeDiamond", DataFormat = DataFormat.TwosComplement)]
		public int accRechargeDiamond
		{
			get
			{
				return _accRechargeDiamond;
			}
			set
			{
				_accRechargeDiamond = value;
				this.OnPropertyChanged("accRechargeDiamond");
			}
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "canReceiveDiamond", DataFormat = DataFormat.TwosComplement)]
		public int canReceiveDiamond
		{
			get
			{
				return _canReceiveDiamond;
			}
			set
			{
				_canReceiveDiamond = value;
				this.OnPropertyChanged("canReceiveDiamond");
			}
		}

		[ProtoBuf.ProtoMember(4, IsRequired = false, Name = "leftDays", DataFormat = DataFormat.TwosComplement)]
		public int leftDays
		{
			get
      {
        if (!_leftDays.HasValue)
        {
          return 0;
				}
				else
				{
					return _leftDays.GetValueOrDefault();
				}
			}
			set
			{
				_leftDays = value;
				this.OnPropertyChanged("leftDays");
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool leftDaysSpecified
		{
			get
			{
				return _leftDays.HasValue;
			}
			set
			{
				// The test is true only when the request would change state, that is true on a
				// null field or false on a set one; otherwise the setter does nothing. Example: on
				// a fresh object, setting it to true stores 0, and leftDays is then written as 0.
				if (value == (_leftDays == null))
				{
					_leftDays = ((!value) ? null : new int?(leftDays));
				}
			}
		}

		private bool ShouldSerializeleftDays()
		{
			return leftDaysSpecified;
		}

		private void ResetleftDays()
		{
			leftDaysSpecified = false;
		}

		[ProtoBuf.ProtoMember(5, IsRequired = false, Name = "receiveAward", DataFormat = DataFormat.TwosComplement)]
		public int receiveAward
		{
			get
			{
				if (!_receiveAward.HasValue)
				{
					return 0;
				}
				else
				{
					return _receiveAward.GetValueOrDefault();
				}
			}
			set
			{
				_receiveAward = value;
				this.OnPropertyChanged("receiveAward");
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool receiveAwardSpecified
		{
			get
			{
				return _receiveAward.HasValue;
			}
			set
			{
				if (value == (_receiveAward == null))
				{
					// Clearing drops the value entirely, so a later read of receiveAward returns 0
					// and the field is left out of the next encode.
					_receiveAward = ((!value) ? null : new int?(receiveAward));
				}
			}
		}

		private bool ShouldSerializereceiveAward()
		{
			return receiveAwardSpecified;
		}

		private void ResetreceiveAward()
		{
			receiveAwardSpecified = false;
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

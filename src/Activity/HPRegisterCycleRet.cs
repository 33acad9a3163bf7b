/*
 * Protobuf-net reply with a required registerSpaceDays count and an optional ratio. It raises
 * PropertyChanged on each assignment and keeps unknown wire fields for re-encoding.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Activity
{
	[Serializable]
	[ProtoBuf.ProtoContract(Name = "HPRegisterCycleRet")]
	public class HPRegisterCycleRet : IExtensible, INotifyPropertyChanged
	{
		private int _registerSpaceDays;

		/// <summary>
		/// Null when ratio was not received or has been reset. The getter then reports 0, and
		/// ShouldSerializeratio keeps field 2 off the wire.
		/// </summary>
		private int? _ratio;

		private IExtension extensionObject;

		public event PropertyChangedEventHandler PropertyChanged;

		public HPRegisterCycleRet()
		{
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "registerSpaceDays", DataFormat = DataFormat.TwosComplement)]
		public int registerSpaceDays
		{
			get
			{
				return _registerSpaceDays;
			}
			set
			{
				_registerSpaceDays = value;
				this.OnPropertyChanged("registerSpaceDays");
			}
		}

		[ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ratio", DataFormat = DataFormat.TwosComplement)]
		public int ratio
		{
			get
			{
				if (!_ratio.HasValue)
				{
					return 0;
				}
				else
				{
					return _ratio.GetValueOrDefault();
				}
			}
			set
			{
				_ratio = value;
				this.OnPropertyChanged("ratio");
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool ratioSpecified
		{
			get
			{
				return _ratio.HasValue;
			}
			set
			{
				if (value == (_ratio == null))
				{
					// Enabling the flag on an unset ratio stores 0, the getter's fallback, so the
					// field is then sent as an explicit zero. This change raises no
					// PropertyChanged.
					_ratio = ((!value) ? null : new int?(ratio));
				}
			}
		}

		private bool ShouldSerializeratio()
		{
			return ratioSpecified;
		}

		/// <summary>
		/// Called through protobuf-net's Reset naming rule to return ratio to the unsent state.
		/// </summary>
		private void Resetratio()
		{
			ratioSpecified = false;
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
